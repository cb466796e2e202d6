/*
 * Four player slots, Player1 (0) through Player4 (3).
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum AssociatedPlayer
    {
        Player1,
        Player2,
        Player3,
        Player4
    }
}
