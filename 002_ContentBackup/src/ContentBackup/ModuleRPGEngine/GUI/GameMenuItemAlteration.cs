/*
 * Six values, Highlight (0) through Unselectable (5), with no aliases.
 */
using Microsoft.Xna.Framework;

namespace MRPG.GUI
{
    public enum GMIA
    {
        Highlight,
        Selection,
        IncreaseAlter,
        DecreaseAlter,
        Unhighlight,
        Unselectable
    }
}
