/*
 * Two states of a button, switch or toggle; On and OnDown both equal OnLeft (0).
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    public enum ButtonSwitchToggleState
    {
        OnLeft,
        OffRight,

        // OnLeft: pressed
        OnDown = OnLeft,
        On = OnLeft,
        // OffRight: released
        Off = OffRight,
    }
}
