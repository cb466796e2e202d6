/*
 * Names eight thumbstick directions: cardinals take values 0 to 3, diagonals 4 to 7.
 */
using Microsoft.Xna.Framework;

namespace MRPG.Input
{
    public enum ThumbstickDirection8
    {
        Up,
        Down,
        Left,
        Right,
        UpLeft,
        UpRight,
        DownLeft,
        DownRight,
    }
}
