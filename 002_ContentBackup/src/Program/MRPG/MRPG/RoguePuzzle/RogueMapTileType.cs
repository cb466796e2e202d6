using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    /// <summary>
    /// Wall is 0, so a freshly allocated tile array is all walls.
    /// </summary>
    public enum RogueMapTileType
    {
        Wall,
        Floor,
        Pit,
        Spike,
        Vine,
        Crumbling,
        Ice,
        Flame,
        FlamePillar,
        FlameIgnitionPoint,
        ColorChange,
        Fade,
        Exit,

        // Wall: no floor
        Null_Tile = Wall,
        // Floor: a plain floor; the false floor is the one a gate opens and closes
        FalseFloor = Floor,
        /// <summary>
        /// FalseFloor and Regular_Tile both equal Floor (1).
        /// </summary>
        Regular_Tile = Floor,
        // the level creator's names of the hazards
        Spikes = Spike,
        CrumblingFloor = Crumbling,
        FlameWall = Flame,
        FadingFloor = Fade,
    }
}
