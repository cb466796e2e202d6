using Microsoft.Xna.Framework;

namespace MRPG.GUI
{
    /// <summary>
    /// Unselected is 0, the default; Locked is another name for Unselectable, 3.
    /// </summary>
    public enum NodeItemState
    {
        Unselected,
        Selected,
        Activated,
        Unselectable,
        Hidden,

        // Unselectable: the cursor cannot reach the node
        Locked = Unselectable,
    }
}
