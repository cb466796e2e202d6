using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MRPG;
using MRPG.RoguePuzzle;

namespace GameName
{
    public static partial class EnigmaDungeonsLevelCreator
    {
        #region dungeon 01

        //01-02: a corridor to the exit where a goblin walks back and forth, and a niche below it where the hero
        //stands still until the goblin has passed

        static void LayRoom0102(Scene s, RoguePuzzleMapTileData[,] data, int[,] sprites, RoguePuzzleAvatar player,
            List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            data[2, 2] = CreateFloor();
            sprites[2, 2] = 9;
            PlaceAvatar(player, 2, 2, width, height);

            occupants.Add(CreateMonster(s, 4, 1, TilePosition(4, 1, width, height), MonsterType.LeftRight, StartDirection.Left));
        }

        //01-03: four buttons in a square, a statue of each button's colour beside it, and the exit a false floor
        //that stays a pit while a button is up

        static void LayRoom0103(Scene s, RoguePuzzleController controller, RoguePuzzleMapTileData[,] data,
            List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            controller.SetGameDungeonLevel(1, 1, 3);

            var colors = new RoguePuzzleColor[] { RoguePuzzleColor.Red, RoguePuzzleColor.Yellow, RoguePuzzleColor.Blue, RoguePuzzleColor.Green };
            var buttons = new IVector2[] { new IVector2(4, 2), new IVector2(5, 2), new IVector2(4, 3), new IVector2(5, 3) };
            var statues = new IVector2[] { new IVector2(3, 2), new IVector2(6, 2), new IVector2(3, 3), new IVector2(6, 3) };
            for (int i = 0; i < buttons.Length; i++)
            {
                CreateButtonSwitchToggle(s, data, buttons[i].X, buttons[i].Y, TilePosition(buttons[i].X, buttons[i].Y, width, height),
                    ButtonSwitchToggle.Button, colors[i], false);
                occupants.Add(CreateBlock(s, statues[i].X, statues[i].Y, TilePosition(statues[i].X, statues[i].Y, width, height), colors[i]));
            }

            var exit = data[9, 2].Event;
            data[9, 2] = CreateFalseFloor(s, 1, FalseFloorHideToType.Right, TilePosition(9, 2, width, height));
            data[9, 2].Event = exit;
        }

        //01-04: three switches under three statues, in a walled room of the size the engine's gate reads; the third
        //statue is pushed on over its switch, which stays down, to reach the exit

        static void LayRoom0104(Scene s, RoguePuzzleController controller, RoguePuzzleMapTileData[,] data, int[,] sprites,
            RoguePuzzleAvatar player, List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            controller.SetGameDungeonLevel(1, 1, 4);

            var exit = data[10, 8].Event;
            LayTiles(data, sprites, new string[]
            {
                "############",
                "############",
                "############",
                "############",
                "######....##",
                "######..#.##",
                "######..#.##",
                "#########..#",
                "#########..#",
                "############",
            });
            PlaceAvatar(player, 6, 4, width, height);

            var colors = new RoguePuzzleColor[] { RoguePuzzleColor.Red, RoguePuzzleColor.Yellow, RoguePuzzleColor.Blue };
            var switches = new int[] { 6, 7, 9 };
            for (int i = 0; i < switches.Length; i++)
            {
                CreateButtonSwitchToggle(s, data, switches[i], 6, TilePosition(switches[i], 6, width, height), ButtonSwitchToggle.Switch, colors[i], false);
                occupants.Add(CreateBlock(s, switches[i], 5, TilePosition(switches[i], 5, width, height), colors[i]));
            }

            data[10, 8] = CreateFalseFloor(s, 1, FalseFloorHideToType.Down, TilePosition(10, 8, width, height));
            data[10, 8].Event = exit;
        }

        //01-05: a button and its statue at the top, a step away from the hero (the exit's false floor closes on the
        //first step that leaves the button up), and the way down to the exit over two spike traps that strike in turn,
        //every other step

        static void LayRoom0105(Scene s, RoguePuzzleController controller, RoguePuzzleMapTileData[,] data, int[,] sprites,
            RoguePuzzleAvatar player, List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            controller.SetGameDungeonLevel(1, 1, 5);

            var exit = data[width - 2, 2].Event;
            LayTiles(data, sprites, new string[]
            {
                "#######",
                "#######",
                "##....#",
                "####.##",
                "####.##",
                "####.##",
                "####.##",
                "####.##",
                "####.##",
                "#######",
            });
            PlaceAvatar(player, 2, 2, width, height);

            CreateButtonSwitchToggle(s, data, 5, 2, TilePosition(5, 2, width, height), ButtonSwitchToggle.Button, RoguePuzzleColor.Red, false);
            occupants.Add(CreateBlock(s, 4, 2, TilePosition(4, 2, width, height), RoguePuzzleColor.Red));

            //the spikes' frame is one more while they are up (the engine turns it as they strike and go down)
            data[4, 4] = CreateSpikes(true);
            sprites[4, 4] = 11;
            data[4, 5] = CreateSpikes(false);
            sprites[4, 5] = 10;

            data[4, 8] = CreateFalseFloor(s, 1, FalseFloorHideToType.Down, TilePosition(4, 8, width, height));
            data[4, 8].Event = exit;
        }

        //01-10: eight switches that fire the arrow traps (the controller's level-10 arrows), a statue beside each on a
        //side its arrows do not come from, the hydra's head at the top where the arrows of (8, 8) fly, and the false
        //floor at (6, 2) that the eight switches turn to floor with the closing dialogue, which replaces the exit

        static void LayRoom0110(Scene s, RoguePuzzleController controller, RoguePuzzleMapTileData[,] data,
            List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            controller.SetGameDungeonLevel(1, 1, 10);

            var gate = CreateFalseFloor(s, 1, FalseFloorHideToType.Up, TilePosition(6, 2, width, height));
            gate.Event = data[width - 2, 6].Event;
            data[6, 2] = gate;
            data[width - 2, 6] = CreateFloor();

            var switches = new IVector2[] { new IVector2(3, 9), new IVector2(5, 7), new IVector2(5, 10), new IVector2(10, 11),
                new IVector2(8, 8), new IVector2(9, 6), new IVector2(2, 5), new IVector2(4, 4) };
            var statues = new IVector2[] { new IVector2(2, 9), new IVector2(4, 7), new IVector2(5, 9), new IVector2(9, 11),
                new IVector2(8, 9), new IVector2(8, 6), new IVector2(3, 5), new IVector2(4, 3) };
            for (int i = 0; i < switches.Length; i++)
            {
                CreateButtonSwitchToggle(s, data, switches[i].X, switches[i].Y, TilePosition(switches[i].X, switches[i].Y, width, height),
                    ButtonSwitchToggle.Switch, RoguePuzzleColor.Red, false);
                occupants.Add(CreateBlock(s, statues[i].X, statues[i].Y, TilePosition(statues[i].X, statues[i].Y, width, height), RoguePuzzleColor.Red));
            }

            //the hydra reaches over the top wall; its head eats the hero who walks into it
            var head = new RoguePuzzleAvatar(s, RoguePuzzleAvatarType.None, "Images\\Enigma Dungeons\\portraitHydra", new IVector2(1, 1),
                TilePosition(8, 1, width, height), new IVector2(8, 1), .75f, 1f, new int[][] { new int[] { 0 } });
            occupants.Add(head);
            new RoguePuzzleAvatarBoss01Neck(4, .5f, TilePosition(8, -1, width, height), head, Vector2.Zero);
        }

        #endregion
    }
}
