using System.Collections.Generic;
using MRPG;
using MRPG.RoguePuzzle;

namespace GameName
{
    public static partial class EnigmaDungeonsLevelCreator
    {
        #region dungeon 05

        //05-01: a way over the sky on row 3; the colour tile (1,3), yellow, two steps from purple; the hero on a fading floor
        //(2,3) that holds for three turns on it; the hidden floor (3,3), laid by CreateLevel, fades in while the colour tile
        //is purple; the exit (5,3). Above, the purple tile floating by itself. Left, right, left, right, right, right, right

        static void LayRoom0501(Scene s, RoguePuzzleController controller, RoguePuzzleMapTileData[,] data, int[,] sprites,
            RoguePuzzleAvatar player, int width, int height)
        {
            controller.SetGameDungeonLevel(1, 5, 1);
            var exit = data[5, 3];
            LayTiles(data, sprites, new string[]
            {
                "#######",
                "#######",
                "#######",
                "#.....#",
                "#######",
            });
            data[5, 3] = exit;
            sprites[3, 1] = 45;

            CreateColorChangeTile(s, data, 1, 3, 43);
            sprites[1, 3] = 43;
            CreateFadingFloor(s, data, null, 2, 3, 34);
            sprites[2, 3] = 34;
            PlaceAvatar(player, 2, 3, width, height);
        }

        //05-10: the djinn shoots from column 15 on rows 1 to 9; the hero crosses the platform (13..16, 4..6) to the bridge on
        //row 5, then pushes the blue statues (19,4) and (19,6) onto the blue switches (19,3) and (19,7) out of the bolts' way;
        //the crystal's tile (20,5), hidden by CreateLevel, then opens. Up, right, right, right, down, right, right, right,
        //up, down, down, up, right

        static void LayRoom0510(Scene s, RoguePuzzleController controller, RoguePuzzleMapTileData[,] data, int[,] sprites,
            RoguePuzzleAvatar player, List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            controller.SetGameDungeonLevel(1, 5, 10);
            LayTiles(data, sprites, new string[]
            {
                "#######################",
                "#######################",
                "#######################",
                "###################.###",
                "#############....##.###",
                "#############.......###",
                "#############....##.###",
                "###################.###",
                "#######################",
                "#######################",
                "#######################",
            });

            CreateButtonSwitchToggle(s, data, 19, 3, TilePosition(19, 3, width, height), ButtonSwitchToggle.Switch, RoguePuzzleColor.Blue, false);
            CreateButtonSwitchToggle(s, data, 19, 7, TilePosition(19, 7, width, height), ButtonSwitchToggle.Switch, RoguePuzzleColor.Blue, false);
            occupants.Add(CreateBlock(s, 19, 4, TilePosition(19, 4, width, height), RoguePuzzleColor.Blue));
            occupants.Add(CreateBlock(s, 19, 6, TilePosition(19, 6, width, height), RoguePuzzleColor.Blue));

            data[20, 5].Type = RogueMapTileType.Pit;
            sprites[20, 5] = 9;
            PlaceAvatar(player, 13, 5, width, height);
        }

        #endregion
    }
}
