using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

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
        /// <summary>
        /// MonsterChaseWait is 8, so a member added above this one would also be 9.
        /// </summary>
        None = 9,
        Arrow = 10,
        Bolt = 11,
        Snake = 12,
        Echsaeheveyiiar = 13,

        // Hero: the player's avatar
        Player = Hero,
        // Bolt: flies left until it leaves the map
        BeamSparkle = Bolt,
    }
}
