using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Utility;
using People;
using Sequence;

namespace MRPG.RoguePuzzle
{
    public enum ButtonSwitchToggle
    {
        None,
        Button,
        Switch,
        Toggle,
    }
}
