using Microsoft.Xna.Framework;

namespace MRPG.GUI
{
    public enum NodeItemState
    {
        Unselected,
        Selected,
        Activated,
        Unselectable,
        Hidden
    }
}
