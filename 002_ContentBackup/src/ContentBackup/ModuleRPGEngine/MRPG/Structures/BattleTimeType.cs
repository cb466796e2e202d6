/*
 * Four timing modes, Turn (0) through ActiveDynamicTurn (3).
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum BattleTimeType
    {
        Turn,
        DynamicTurn,
        ActiveTurn,
        ActiveDynamicTurn
    }
}
