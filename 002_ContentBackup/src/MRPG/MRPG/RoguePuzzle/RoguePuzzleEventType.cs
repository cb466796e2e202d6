using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Utility;
using Sequence;

namespace MRPG.RoguePuzzle
{
    public enum RoguePuzzleEventType
    { 
        Dialogue,
        Exit,
    }
}
