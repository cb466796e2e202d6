using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MRPG;
using MRPG.RoguePuzzle;

namespace GameName
{
    public static partial class EnigmaDungeonsLevelCreator
    {
        #region dungeons 03 and 04

        //The ice naga's head: a snake, which stays where she lies; what walks into her dies and grows her a segment.
        //RoguePuzzleBoss03Main draws her

        static RoguePuzzleAvatar CreateNaga(Scene s, int posX, int posY, Vector2 position)
        {
            var naga = new RoguePuzzleAvatar(s, RoguePuzzleAvatarType.Snake, "Images\\Enigma Dungeons\\boss03NagaHeadBody",
                new IVector2(4, 2), position, new IVector2(posX, posY), .75f, 1f, new int[][] { new int[] { 4 } });
            naga.Direction = RoguePuzzleDirection.Stationary;
            naga.Visible = false;

            return naga;
        }

        //03-10: the large switch over (8..10, 5..7), the naga on it (CreateLevel lays her head on (10, 6), her body on (8, 6)
        //and (9, 6)), a monster below her for a meal, two statues frozen on the switch and three to push down onto it;
        //the way out at (2, 6) opens when the nine tiles hold nine

        static void LayRoom0310(Scene s, RoguePuzzleController controller, RoguePuzzleMapTileData[,] data, RoguePuzzleAvatar player,
            List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            var button = new AnimatedImage(s, "Images\\Enigma Dungeons\\buttonsSwitchesToggles", TilePosition(9, 6, width, height), 0,
                new Vector2(3, 3), new IVector2(6, 6), new int[][] { new int[] { 8 }, new int[] { 9 } }, 1);
            button.Name = "Boss03Button";
            button.Layer = -99;

            //her body covers the tiles under it, as RoguePuzzleBoss03Main.Move leaves them
            data[8, 6].Floor = false;
            data[9, 6].Floor = false;

            occupants.Add(CreateMonster(s, 10, 7, TilePosition(10, 7, width, height), MonsterType.UpDown, StartDirection.Up));
            occupants.Add(CreateBlock(s, 8, 7, TilePosition(8, 7, width, height), RoguePuzzleColor.Blue));
            occupants.Add(CreateBlock(s, 9, 7, TilePosition(9, 7, width, height), RoguePuzzleColor.Blue));
            for (int x = 8; x <= 10; x++)
                occupants.Add(CreateBlock(s, x, 4, TilePosition(x, 4, width, height), RoguePuzzleColor.Blue));

            data[2, 6] = CreateFalseFloor(s, 3, FalseFloorHideToType.Left, TilePosition(2, 6, width, height));
            data[2, 6].Type = RogueMapTileType.Pit;
            data[2, 6].Event = data[width - 2, 4].Event;
            data[width - 2, 4] = CreateFloor();

            PlaceAvatar(player, 8, 3, width, height);
            controller.SetGameDungeonLevel(1, 3, 10);
        }

        //04-01: pillars # (5, 3), + (3, 3) and - (5, 5), an x pillar above the ignition point (4, 3), the discs (4, 4) and (5, 4)
        //turned by the buttons (4, 5) and (6, 4), and a red statue for each button; the way out at (7, 4) opens when all three burn

        static void LayRoom0401(Scene s, RoguePuzzleController controller, RoguePuzzleMapTileData[,] data, RoguePuzzleAvatar player,
            List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            CreateStaticFlamePillar(s, data, 3, 3, TilePosition(3, 3, width, height), FlamePillarType.GotoThird2, false);
            CreateStaticFlamePillar(s, data, 5, 3, TilePosition(5, 3, width, height), FlamePillarType.GotoThird, true);
            CreateStaticFlamePillar(s, data, 5, 5, TilePosition(5, 5, width, height), FlamePillarType.NextLevel, false);
            CreateFlameIgnitionPoint(s, data, 4, 3, TilePosition(4, 3, width, height));
            occupants.Add(CreateFlamePillar(s, 4, 2, TilePosition(4, 2, width, height)));

            CreateFlameWall(s, data, 4, 4, TilePosition(4, 4, width, height), FlameType.FlameToUp);
            CreateFlameWall(s, data, 5, 4, TilePosition(5, 4, width, height), FlameType.FlameToDownRight);
            CreateButtonSwitchToggle(s, data, 4, 5, TilePosition(4, 5, width, height), ButtonSwitchToggle.Button, RoguePuzzleColor.Red, false);
            CreateButtonSwitchToggle(s, data, 6, 4, TilePosition(6, 4, width, height), ButtonSwitchToggle.Button, RoguePuzzleColor.Red, false);
            occupants.Add(CreateBlock(s, 3, 5, TilePosition(3, 5, width, height), RoguePuzzleColor.Red));
            occupants.Add(CreateBlock(s, 6, 3, TilePosition(6, 3, width, height), RoguePuzzleColor.Red));

            data[7, 4] = CreateFalseFloor(s, 4, FalseFloorHideToType.Left, TilePosition(7, 4, width, height));
            data[7, 4].Type = RogueMapTileType.Pit;
            data[7, 4].Event = data[7, 3].Event;
            data[7, 3] = CreateFloor();

            PlaceAvatar(player, 4, 1, width, height);
            controller.SetGameDungeonLevel(1, 4, 1);
        }

        //04-10: red switches on (8, 5) and (9, 6), a red statue beside each; when both are on, (11, 7) becomes floor and leads
        //to (11, 6), walled in, where the engine lays the ending's dialogue

        static void LayRoom0410(Scene s, RoguePuzzleController controller, RoguePuzzleMapTileData[,] data, int[,] sprites,
            RoguePuzzleAvatar player, List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            CreateButtonSwitchToggle(s, data, 8, 5, TilePosition(8, 5, width, height), ButtonSwitchToggle.Switch, RoguePuzzleColor.Red, false);
            CreateButtonSwitchToggle(s, data, 9, 6, TilePosition(9, 6, width, height), ButtonSwitchToggle.Switch, RoguePuzzleColor.Red, false);
            occupants.Add(CreateBlock(s, 7, 5, TilePosition(7, 5, width, height), RoguePuzzleColor.Red));
            occupants.Add(CreateBlock(s, 8, 6, TilePosition(8, 6, width, height), RoguePuzzleColor.Red));

            data[11, 4] = CreateFloor();
            data[10, 6].Floor = false;
            data[10, 6].Type = RogueMapTileType.Wall;
            sprites[10, 6] = 63;
            data[11, 5].Floor = false;
            data[11, 5].Type = RogueMapTileType.Wall;
            sprites[11, 5] = 63;
            data[11, 7] = CreateFalseFloor(s, 4, FalseFloorHideToType.Up, TilePosition(11, 7, width, height));
            data[11, 7].Type = RogueMapTileType.Pit;

            PlaceAvatar(player, 6, 5, width, height);
            controller.SetGameDungeonLevel(1, 4, 10);
        }

        #endregion
    }
}
