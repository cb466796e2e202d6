/*
 * Nine alignments grouped by vertical position: top row 0 to 2, middle row 3 to 5, bottom row 6 to
 * 8.
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum TextAlignment
    {
        LeftTop,
        CenterTop,
        RightTop,
        LeftMiddle,
        CenterMiddle,
        RightMiddle,
        LeftBottom,
        CenterBottom,
        RightBottom
    }
}
