using Microsoft.Xna.Framework;

namespace MRPG.GUI
{
    /// <summary>
    /// Animate is 0, the default; MoveCursorAtResetPosition equals CursorSelect, 1.
    /// </summary>
    public enum NodeSelectionType
    {
        Animate,
        CursorSelect,
        AnimateAndCursorSelect,

        // CursorSelect: the cursor selects the nodes
        MoveCursorAtResetPosition = CursorSelect,
    }
}
