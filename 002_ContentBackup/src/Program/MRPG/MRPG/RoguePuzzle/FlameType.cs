using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    public enum FlameType
    {
        None,
        Up,
        Down,
        Left,
        Right,
        UpDown,
        LeftRight,
        UpLeft,
        UpRight,
        DownLeft,
        DownRight,
        UpDownRight,
        UpDownLeft,
        UpLeftRight,
        DownLeftRight,
        UpDownLeftRight,
    }
}
