/*
 * Builds the game's level data at startup by constructing one Contingent for each dungeon level.
 * There are six dungeons with ten levels each, sixty in all, each named "Dungeon NN - Level MM"
 * and given false as its second argument. Game.BeginGame creates a DataEnigmaDungeons and calls
 * CreateData once, after activating the first player and before loading the main menu scene. The
 * method keeps no reference to any object it creates, so whatever lasting effect a Contingent has
 * comes from its own constructor.
 */
using MRPG;

namespace GameName
{
    /// <summary>
    /// Creates the game's data: one contingent for each level of each dungeon.
    /// </summary>
    public class DataEnigmaDungeons
    {
        /// <summary>
        /// Runs in a fixed order, from dungeon 01 level 01 through dungeon 06 level 10. Calling it
        /// again builds a second set with the same sixty names, and nothing in this method checks
        /// for that.
        /// </summary>
        public void CreateData()
        {
            //Dungeon01
            new Contingent("Dungeon 01 - Level 01", false);
            new Contingent("Dungeon 01 - Level 02", false);
            new Contingent("Dungeon 01 - Level 03", false);
            new Contingent("Dungeon 01 - Level 04", false);
            new Contingent("Dungeon 01 - Level 05", false);
            new Contingent("Dungeon 01 - Level 06", false);
            new Contingent("Dungeon 01 - Level 07", false);
            new Contingent("Dungeon 01 - Level 08", false);
            new Contingent("Dungeon 01 - Level 09", false);
            new Contingent("Dungeon 01 - Level 10", false);

            //Dungeon02
            new Contingent("Dungeon 02 - Level 01", false);
            // Each dungeon block repeats the first one. Only the two-digit dungeon number in the
            // name changes. Level numbers are zero-padded, so level one is "Level 01" and level
            // ten is "Level 10".
            new Contingent("Dungeon 02 - Level 02", false);
            new Contingent("Dungeon 02 - Level 03", false);
            new Contingent("Dungeon 02 - Level 04", false);
            new Contingent("Dungeon 02 - Level 05", false);
            new Contingent("Dungeon 02 - Level 06", false);
            new Contingent("Dungeon 02 - Level 07", false);
            new Contingent("Dungeon 02 - Level 08", false);
            new Contingent("Dungeon 02 - Level 09", false);
            new Contingent("Dungeon 02 - Level 10", false);

            //Dungeon03
            new Contingent("Dungeon 03 - Level 01", false);
            new Contingent("Dungeon 03 - Level 02", false);
            new Contingent("Dungeon 03 - Level 03", false);
            new Contingent("Dungeon 03 - Level 04", false);
            new Contingent("Dungeon 03 - Level 05", false);
            new Contingent("Dungeon 03 - Level 06", false);
            new Contingent("Dungeon 03 - Level 07", false);
            new Contingent("Dungeon 03 - Level 08", false);
            new Contingent("Dungeon 03 - Level 09", false);
            new Contingent("Dungeon 03 - Level 10", false);

            //Dungeon04
            new Contingent("Dungeon 04 - Level 01", false);
            new Contingent("Dungeon 04 - Level 02", false);
            new Contingent("Dungeon 04 - Level 03", false);
            new Contingent("Dungeon 04 - Level 04", false);
            new Contingent("Dungeon 04 - Level 05", false);
            new Contingent("Dungeon 04 - Level 06", false);
            new Contingent("Dungeon 04 - Level 07", false);
            new Contingent("Dungeon 04 - Level 08", false);
            new Contingent("Dungeon 04 - Level 09", false);
            new Contingent("Dungeon 04 - Level 10", false);

            //Dungeon05
            new Contingent("Dungeon 05 - Level 01", false);
            // Dungeon 05 uses the same ten names with its own number, in the same level order as
            // the blocks above.
            new Contingent("Dungeon 05 - Level 02", false);
            new Contingent("Dungeon 05 - Level 03", false);
            new Contingent("Dungeon 05 - Level 04", false);
            new Contingent("Dungeon 05 - Level 05", false);
            new Contingent("Dungeon 05 - Level 06", false);
            new Contingent("Dungeon 05 - Level 07", false);
            new Contingent("Dungeon 05 - Level 08", false);
            new Contingent("Dungeon 05 - Level 09", false);
            new Contingent("Dungeon 05 - Level 10", false);

            //Dungeon06
            new Contingent("Dungeon 06 - Level 01", false);
            // This is the last block. A seventh dungeon would take another block of ten
            // constructions in the same naming format.
            new Contingent("Dungeon 06 - Level 02", false);
            new Contingent("Dungeon 06 - Level 03", false);
            new Contingent("Dungeon 06 - Level 04", false);
            new Contingent("Dungeon 06 - Level 05", false);
            new Contingent("Dungeon 06 - Level 06", false);
            new Contingent("Dungeon 06 - Level 07", false);
            new Contingent("Dungeon 06 - Level 08", false);
            new Contingent("Dungeon 06 - Level 09", false);
            new Contingent("Dungeon 06 - Level 10", false);
        }
    }
}
