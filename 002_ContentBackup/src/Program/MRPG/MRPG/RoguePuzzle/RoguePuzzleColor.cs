using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Utility;

namespace MRPG.RoguePuzzle
{
    public enum RoguePuzzleColor
    {
        Normal,
        Red,
        Blue,
        Green,
        Yellow,
        Purple
    }
}
