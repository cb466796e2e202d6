using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    /// <summary>
    /// Values run 0 to 15 in order and are not bit flags: UpDown is 5, not Up | Down (3).
    /// </summary>
    public enum FlameType
    {
        None,
        Up,
        Down,
        Left,
        Right,
        UpDown,
        LeftRight,
        UpLeft,
        UpRight,
        DownLeft,
        DownRight,
        UpDownRight,
        UpDownLeft,
        UpLeftRight,
        DownLeftRight,
        UpDownLeftRight,

        // None: no flame wall
        Normal = None,
        // the level creator's flame walls, joined by the spouts they open (not by their names)
        // one spout (sprite 24)
        FlameToUp = Up,
        /// <summary>
        /// Equal to Right (4), so a switch cannot list both as case labels.
        /// </summary>
        FlameToDown = Right,
        FlameToLeft = Down,
        FlameToRight = Left,
        // two opposite spouts (sprite 25)
        FlameToUpLeft = UpDown,
        FlameToDownRight = LeftRight,
        // two spouts at a corner (sprite 26)
        FlameToUpDown = UpRight,
        FlameToLeftDown = DownRight,
        FlameToRightLeft = DownLeft,
        FlameToLeftUp = UpLeft,
        // three spouts (sprite 32)
        FlameToUpLeftDown = UpDownRight,
        FlameToUpDownLeft = DownLeftRight,
        FlameToDownUpRight = UpDownLeft,
        FlameToRightLeftUp = UpLeftRight,
        // four spouts (sprite 33)
        FlameToAllDirections = UpDownLeftRight,
    }
}
