using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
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
    }
}
