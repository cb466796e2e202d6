/*
 * Holds a single member, Contingent, whose value is 0.
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum MRPGDataType
    {
        Contingent
    }
}
