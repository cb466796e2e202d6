using MRPG;
using MRPG.RoguePuzzle;

namespace GameName
{
    public static partial class EnigmaDungeonsLevelCreator
    {
        #region dungeon 06

        //06-10: the witch's room. The crystal slots (20,1) (14,1) (8,1) above the chasm and (5,12) (11,12) below it; a crystal
        //shows when the hero stands beside its slot, and with all five the way to the witch (2,3) leads to the closing
        //dialogue. The chasm (rows 3 to 10 but for (1..3,3)) is crossed on the floors that CreateLevel's generators drift
        //through it, a tile a turn, stepping onto each as it arrives: down, right, right, left along row 2 to (3,2), down
        //nine times, right to (11,11), left to (3,11), up eight times, left

        static void LayRoom0610(RoguePuzzleController controller, RoguePuzzleMapTileData[,] data, int[,] sprites)
        {
            controller.SetGameDungeonLevel(1, 6, 10);
            LayTiles(data, sprites, new string[]
            {
                "#######################",
                "#.......#.....#.....#.#",
                "#.....................#",
                "#...                  #",
                "#                     #",
                "#                     #",
                "#                     #",
                "#                     #",
                "#                     #",
                "#                     #",
                "#                     #",
                "#.....................#",
                "#....#.....#..........#",
                "#######################",
                "#######################",
            });
        }

        #endregion
    }
}
