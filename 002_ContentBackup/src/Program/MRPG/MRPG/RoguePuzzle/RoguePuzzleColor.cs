/*
 * Avatar and tile colours; Normal is 0, the default, and Color_Attractor shares its value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    public enum RoguePuzzleColor
    {
        Normal,
        Red,
        Blue,
        Green,
        Yellow,
        Purple,
        Orange,

        // Normal: any avatar
        Color_Attractor = Normal,
    }
}
