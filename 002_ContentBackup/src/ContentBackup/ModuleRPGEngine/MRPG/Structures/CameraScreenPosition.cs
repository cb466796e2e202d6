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
        BottomRight
    }
}
