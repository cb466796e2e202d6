using Microsoft.Xna.Framework;

namespace MRPG.GUI
{
    public enum GameMenuDisplayHideType
    {
        Fade
    }
}
