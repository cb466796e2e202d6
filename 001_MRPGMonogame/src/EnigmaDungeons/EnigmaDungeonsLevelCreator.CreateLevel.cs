using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MRPG;
using MRPG.RoguePuzzle;

namespace GameName
{
    public static partial class EnigmaDungeonsLevelCreator
    {
        #region levels

        //Builds and activates the scene "EnigmaDungeonsLevelDD-LL": one walled room, the player on the left,
        //the exit on the right and the dungeon's element on the way

        public static void CreateLevel(int dungeon, int level)
        {
            int width = 9;
            int height = 7;
            int row = 3;
            int lastFloorRow = 5;
            if (level == 10)
            {
                switch (dungeon)
                {
                    case 1:
                        //the arrow buttons are read up to tile (10, 11)
                        width = 13;
                        height = 13;
                        row = 6;
                        lastFloorRow = 11;
                        break;
                    case 2:
                        //the troll's shockwaves are placed for this size and sweep rows 2 to 10
                        width = 23;
                        height = 13;
                        row = 1;
                        lastFloorRow = 11;
                        break;
                    case 3:
                    case 4:
                        //the gate tables read the large switch up to (10, 7) and the way out at (11, 7)
                        width = dungeon == 3 ? 12 : 13;
                        height = 9;
                        row = 4;
                        lastFloorRow = 7;
                        break;
                    case 5:
                        //the djinn's bolts are placed for this size and fly on rows 1 to 9
                        width = 23;
                        height = 11;
                        row = 5;
                        lastFloorRow = 9;
                        break;
                    case 6:
                        //the moving floors are placed for this size and rows 3 to 10 turn to pits
                        width = 23;
                        height = 15;
                        row = 1;
                        lastFloorRow = 2;
                        break;
                }
            }
            else if (dungeon == 1)
            {
                switch (level)
                {
                    case 2:
                        //a corridor and a niche below it
                        width = 7;
                        height = 4;
                        row = 1;
                        lastFloorRow = 1;
                        break;
                    case 3:
                        //the engine's gate reads the buttons up to tile (5, 3) and opens tile (9, 2)
                        width = 11;
                        height = 5;
                        row = 2;
                        lastFloorRow = 3;
                        break;
                    case 4:
                        //the engine's gate reads the switches up to tile (9, 6) and opens tile (10, 8)
                        width = 12;
                        height = 10;
                        row = 8;
                        lastFloorRow = 8;
                        break;
                    case 5:
                        //the engine's gate reads the button at tile (5, 2) and opens tile (4, 8)
                        width = 7;
                        height = 10;
                        row = 2;
                        lastFloorRow = 8;
                        break;
                }
            }
            else if (dungeon == 5 && level == 1)
            {
                //a way over the sky: the colour tile, the hidden floor and the exit on row 3
                width = 7;
                height = 5;
                lastFloorRow = 3;
            }

            int playerX = 1;
            int exitX = width - 2;
            int exitY = row;
            //the hero of 06-10 starts between the crystal slots, the ball of light below him
            if (dungeon == 6 && level == 10)
                playerX = width - 5;

            var s = new Scene(ScenePlacementType.Game);
            s.Cameras.Add(new Camera2D(s, CameraScreenPosition.Full));
            s.Name = "EnigmaDungeonsLevel" + dungeon.ToString("00") + "-" + level.ToString("00");

            var controller = new RoguePuzzleController(s);
            controller.SetGameDungeonLevel(0, dungeon, level);

            string image = "Images\\Enigma Dungeons\\dungeon";
            switch (dungeon)
            {
                case 2:
                    image = "Images\\Enigma Dungeons\\dungeonEarth";
                    break;
                case 4:
                    image = "Images\\Enigma Dungeons\\dungeonFire";
                    break;
                case 6:
                    image = "Images\\Enigma Dungeons\\dungeonTower";
                    break;
            }

            var sprites = CreateBlankSpriteMap(width, height);
            var data = CreateBlankTileMapData(width, height);
            for (int x = 1; x < width - 1; x++)
                for (int y = 1; y <= lastFloorRow; y++)
                {
                    data[x, y] = CreateFloor();
                    sprites[x, y] = 9;
                }

            data[exitX, exitY] = CreateExit();
            if (level < 10)
                data[exitX, exitY].Event = new RoguePuzzleEvent(controller, RoguePuzzleEventType.Exit, "EnigmaDungeonsDungeon0" + dungeon);
            else if (dungeon <= 2)
                data[exitX, exitY].Event = new RoguePuzzleEvent(controller, RoguePuzzleEventType.Dialogue, "EnigmaDungeonsLevel0" + dungeon + "-10DialougeB");
            else
                data[exitX, exitY].Event = new RoguePuzzleEvent(controller, RoguePuzzleEventType.Dialogue, "EnigmaDungeonsLevel0" + dungeon + "-10DialogueB");

            //The first room's second dialogue, beside the statue
            if (dungeon == 1 && level == 1)
                data[width / 2 - 1, row].Event = new RoguePuzzleEvent(controller, RoguePuzzleEventType.Dialogue, "EnigmaDungeonsLevel01-01DialougeB");

            var player = CreatePlayer(s, playerX, row, TilePosition(playerX, row, width, height));
            player.Name = "PlayerAvatar";
            var occupants = new List<RoguePuzzleAvatar> { player };

            //The dungeon's element, beside the way or on it, unless the room is laid on the engine's gate table
            int elementX = width / 2;
            int elementY = row + 1;
            if (!LayRoom(s, controller, dungeon, level, data, sprites, player, occupants, width, height))
            switch (dungeon)
            {
                case 1:
                    occupants.Add(CreateBlock(s, elementX, elementY, TilePosition(elementX, elementY, width, height), RoguePuzzleColor.Red));
                    break;
                case 2:
                    CreateVine(s, data, elementX, elementY, TilePosition(elementX, elementY, width, height), false);
                    CreateCrumblingFloor(s, data, elementX, elementY + 1, TilePosition(elementX, elementY + 1, width, height), 2);
                    break;
                case 3:
                    data[elementX, row] = CreateIce();
                    break;
                case 4:
                    CreateStaticFlamePillar(s, data, elementX, elementY, TilePosition(elementX, elementY, width, height), FlamePillarType.GotoThird, true);
                    CreateFlameWall(s, data, elementX, elementY + 1, TilePosition(elementX, elementY + 1, width, height), FlameType.FlameToUp);
                    break;
                case 5:
                    CreateColorChangeTile(s, data, elementX, elementY, 40);
                    sprites[elementX, elementY] = 40;
                    break;
                case 6:
                    occupants.Add(CreateBlock(s, elementX, elementY, TilePosition(elementX, elementY, width, height), RoguePuzzleColor.Blue));
                    if (level < 10)
                    {
                        //the last dungeon holds the elements of all the others
                        CreateVine(s, data, 2, row + 1, TilePosition(2, row + 1, width, height), false);
                        CreateCrumblingFloor(s, data, 2, row + 2, TilePosition(2, row + 2, width, height), 2);
                        data[elementX, row] = CreateIce();
                        CreateStaticFlamePillar(s, data, width - 3, row - 2, TilePosition(width - 3, row - 2, width, height), FlamePillarType.GotoThird, true);
                        CreateFlameWall(s, data, width - 3, row - 1, TilePosition(width - 3, row - 1, width, height), FlameType.FlameToUp);
                        CreateColorChangeTileTower(s, data, width - 3, row + 2, 56);
                        sprites[width - 3, row + 2] = 56;
                    }
                    break;
            }

            var tiles = new TileMap(s, image, Vector2.Zero, new IVector2(8, 8), new IVector2(width, height), sprites);
            tiles.Layer = -100;
            var map = new RoguePuzzleMap(s, new IVector2(width, height), data, tiles);

            //The floor that fades in when the colour tile of 05-01 is purple
            if (dungeon == 5 && level == 1)
                CreateFalseFadeFloor(s, data, tiles, 3, 3, false);

            if (level == 10)
            {
                switch (dungeon)
                {
                    case 2:
                        new RoguePuzzleBoss02(s);
                        break;
                    case 3:
                        //the naga lies on the large switch, her head on (10, 6): what walks into her she eats
                        var naga = CreateNaga(s, 10, 6, TilePosition(10, 6, width, height));
                        occupants.Add(naga);
                        new RoguePuzzleBoss03Main(s, naga, map);
                        break;
                    case 5:
                        new RoguePuzzleBoss05(s, controller);
                        //the crystal's tile, hidden until every switch is on
                        tiles.FadeTile(new IVector2(20, 5), 0, 1);
                        break;
                    case 6:
                        var ballOfLight = new AnimatedImage(s, "Images\\Enigma Dungeons\\ballOfLight", TilePosition(playerX, row + 1, width, height), 0,
                            new Vector2(.5f, .5f), new IVector2(1, 1), new int[][] { new int[] { 0 } }, 1);
                        ballOfLight.Name = "BoL";
                        ballOfLight.Speed = 4;
                        ballOfLight.Layer = 100;

                        var ballOfLightPurple = new AnimatedImage(s, "Images\\Enigma Dungeons\\ballOfLightPurple", TilePosition(2, 2, width, height), 0,
                            new Vector2(.5f, .5f), new IVector2(1, 1), new int[][] { new int[] { 0 } }, 1);
                        ballOfLightPurple.Name = "BoLP";
                        ballOfLightPurple.Speed = 4;
                        ballOfLightPurple.Layer = 100;

                        //the crystal slots around the room, shown once a crystal is placed
                        var slots = new IVector2[] { new IVector2(20, 1), new IVector2(14, 1), new IVector2(8, 1), new IVector2(5, 12), new IVector2(11, 12) };
                        for (int i = 0; i < slots.Length; i++)
                        {
                            var crystal = new AnimatedImage(s, image, TilePosition(slots[i].X, slots[i].Y, width, height), 0, Vector2.One,
                                new IVector2(8, 8), new int[][] { new int[] { 0 } }, 1);
                            crystal.Name = "crystal0" + (i + 1);
                            crystal.Visible = false;
                        }

                        //the floors drift right through the chasm, one every other turn on each row, between those of the next row
                        controller.MovingFloor = new List<RoguePuzzleMovingFloor>();
                        for (int i = 0; i < 150; i++)
                            controller.MovingFloor.Add(new RoguePuzzleMovingFloor(s));
                        controller.MovingFloorGenerator = new List<RoguePuzzleMovingFloorGenerator>();
                        for (int y = 4; y <= 10; y++)
                            controller.MovingFloorGenerator.Add(new RoguePuzzleMovingFloorGenerator(controller, new bool[] { true, false }, y % 2,
                                TilePosition(0, y, width, height), TilePosition(1, y, width, height), Direction.Right));
                        break;
                }
            }

            controller.SetMap(map);
            controller.SetPlayerAvatar(player);
            controller.SetOccupants(occupants);
            controller.RealignRoguePuzzleOccupantLayer();
            if (dungeon == 4 || dungeon == 6)
                controller.RaiseFlameInitial();

            PlayerManager.PlayerAlpha.AddActiveScene(s);
            s.Process();
            s.ResetProcess();
        }

        //Tile (x, y) of a map centred on the origin, 64 pixels a tile

        static Vector2 TilePosition(int x, int y, int width, int height)
        {
            return new Vector2(64 * x - 32 * width + 32, 64 * y - 32 * height + 32);
        }

        #endregion
    }
}
