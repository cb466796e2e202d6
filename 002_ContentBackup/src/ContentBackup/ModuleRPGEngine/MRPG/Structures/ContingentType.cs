/*
 * Three value kinds: Bool (0), Int (1) and Float (2).
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum ContingentType
    {
        Bool,
        Int,
        Float
    }
}
