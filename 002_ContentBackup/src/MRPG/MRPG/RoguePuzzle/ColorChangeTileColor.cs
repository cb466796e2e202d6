/*
 * Colours a colour-change tile can hold; None, NA and Red_To_Blue all equal 0, meaning no change.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    public enum ColorChangeTileColor
    {
        None,
        Green,
        Red,
        Blue,
        Yellow,
        Orange,
        Purple,

        // None: no colour change
        NA = None,
        Red_To_Blue = None,
    }
}
