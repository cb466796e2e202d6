/*
 * Kinds of puzzle event: Dialogue is 0, the default, and Exit is 1.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    public enum RoguePuzzleEventType
    { 
        Dialogue,
        Exit,
    }
}
