using Microsoft.Xna.Framework;

namespace MRPG.GUI
{
    /// <summary>
    /// Fade, 0, is the only value; both aliases equal it.
    /// </summary>
    public enum GameMenuDisplayHideType
    {
        Fade,

        // Fade: the menu fades in and out
        Opacity = Fade,
        Constant = Fade,
    }
}
