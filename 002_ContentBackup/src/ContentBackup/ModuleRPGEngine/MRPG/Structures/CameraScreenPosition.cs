/*
 * Nine screen regions, from Full (0) to BottomRight (8). Every alias below equals Full, including
 * UpperLeft and LeftTop, which are not TopLeft (5).
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum CameraScreenPosition
    {
        Full,
        Left,
        Right,
        Top,
        Bottom,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,

        // Full: the whole screen
        Fullscreen = Full,
        Center = Full,
        FillScreen = Full,
        UpperLeft = Full,
        Upperleft = Full,
        LeftTop = Full,
        LowerLeftMain = Full,
    }
}
