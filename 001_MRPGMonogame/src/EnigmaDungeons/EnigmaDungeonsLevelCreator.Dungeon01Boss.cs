using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MRPG;
using MRPG.RoguePuzzle;

namespace GameName
{
    public static partial class EnigmaDungeonsLevelCreator
    {
        #region dungeon 1 boss

        //01-10: eight switches that fire the arrow traps (the controller's level-10 arrows), a statue beside each on a
        //side its arrows do not come from, the hydra's head at the top where the arrows of (8, 8) fly, and the false
        //floor at (6, 2) that the eight switches turn to floor with the closing dialogue, which replaces the exit

        static void LayRoom0110(Scene s, RoguePuzzleController controller, int dungeon, RoguePuzzleMapTileData[,] data,
            List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            controller.SetGameDungeonLevel(1, dungeon, 10);

            var gate = CreateFalseFloor(s, dungeon, FalseFloorHideToType.Up, TilePosition(6, 2, width, height));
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
