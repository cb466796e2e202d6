using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Utility;
using People;
using Sequence;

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
    }
}
