using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    /// <summary>
    /// None is 0, and the aliases below take 1 to 3.
    /// </summary>
    public enum FlamePillarType
    { 
        None,
        AlwaysOn,
        OnAfterLit,
        OnOnlyWhenLit,

        // the level creator's pillars A (always lit), B and C, in order
        GotoThird = AlwaysOn,
        GotoThird2 = OnAfterLit,
        NextLevel = OnOnlyWhenLit,
    }
}
