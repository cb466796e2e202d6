using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    public enum ButtonSwitchToggle
    {
        None,
        Button,
        Switch,
        Toggle,

        // None: no button, switch or toggle on the tile
        NotUsed = None,
        /// <summary>
        /// None is 0, and NotUsed and NA are the same value.
        /// </summary>
        NA = None,
    }
}
