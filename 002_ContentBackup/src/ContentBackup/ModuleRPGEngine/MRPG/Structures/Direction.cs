/*
 * Eight directions: the four straight ones first (Up to Right, 0 to 3), then the four diagonals (4
 * to 7).
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum Direction
    {
        Up,
        Down,
        Left,
        Right,
        UpLeft,
        UpRight,
        DownLeft,
        DownRight
    }
}
