/*
 * Per-turn puzzle inputs, in the same order and values 0 to 5 as RoguePuzzleDirection.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    public enum RoguePuzzleInput
    {
        None,
        Stationary,
        Up,
        Down,
        Left,
        Right,

        // None: no input this turn
        Nothing = None,
    }
}
