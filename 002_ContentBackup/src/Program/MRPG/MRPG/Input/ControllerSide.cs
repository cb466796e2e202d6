/*
 * Names the left or right side of a controller; Left is 0.
 */
using Microsoft.Xna.Framework;

namespace MRPG.Input
{
    public enum ControllerSide
    {
        Left,
        Right,
    }
}
