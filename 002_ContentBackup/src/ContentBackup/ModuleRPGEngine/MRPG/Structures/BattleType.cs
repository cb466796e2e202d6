/*
 * Nine battle styles, JRPG (0) through Faux3DActiveTime (8), with no aliases.
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum BattleType
    {
        JRPG,
        Tactics,
        Field3D,
        Platform2D,
        Platform3D,
        Duel,
        Rogue,
        Faux3DTurn,
        Faux3DActiveTime
    }
}
