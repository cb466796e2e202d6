using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Utility;

namespace MRPG.RoguePuzzle
{
    public enum RoguePuzzleAvatarType
    {
        Hero,
        Block,
        FlamePillar,
        MonsterSS,
        MonsterUD,
        MonsterLR,
        MonsterCW,
        MonsterCC,
        MonsterChaseWait,
        Arrow = 10,
        Bolt = 11,
        Snake = 12,
        Echsaeheveyiiar = 13,
    }
}
