/*
 * Names the four cardinal directions a thumbstick can be read as.
 */
using Microsoft.Xna.Framework;

namespace MRPG.Input
{
    public enum ThumbstickDirection4
    {
        Up,
        Down,
        Left,
        Right,
    }
}
