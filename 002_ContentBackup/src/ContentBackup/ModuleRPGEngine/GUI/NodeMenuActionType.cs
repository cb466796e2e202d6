using Microsoft.Xna.Framework;

namespace MRPG.GUI
{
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
        UnloadScene
    }
}
