using Microsoft.Xna.Framework;

namespace MRPG.GUI
{
    /// <summary>
    /// Values 0 to 8; the aliases add no new values.
    /// </summary>
    public enum NodeMenuActionType
    {
        MoveCursor,
        PlayAnimation,
        StopAnimation,
        ChangeAnimation,
        ChangeScale,
        ChangeVisible,
        ChangeVisibility,
        LoadScene,
        UnloadScene,

        // MoveCursor: the cursor moves to the node
        ModifyMenuCursorPosition = MoveCursor,
        // LoadScene: load the scene of code ActionDirectiveString
        SceneChange = LoadScene,
        // UnloadScene: unload the scene named ActionDirectiveString
        SceneClose = UnloadScene,
    }

    /// <summary>
    /// The slots of NodeMenuItem.Actions
    /// </summary>
    public enum NodeMenuItemActionCategory
    {
        /// <summary>
        /// Movement and Impact share slots 0 and 2, so an action stored under one replaces the
        /// other.
        /// </summary>
        StateHighlight = 0,
        Movement = StateHighlight,
        StateUnhighlight = 1,
        StateSelect = 2,
        Impact = StateSelect,
    }
}
