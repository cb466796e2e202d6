/*
 * Static factory helpers that build the pieces of a puzzle level: moving actors (player, coloured
 * statues, flame pillar, monsters) as RoguePuzzleAvatar objects, and map cells as
 * RoguePuzzleMapTileData. Every sprite is described by a jagged frame table, where each row is one
 * animation sequence of cell indices into a sheet whose column and row counts are given by the
 * IVector2 beside the image path. Some tile methods return a new tile, some replace the entry in a
 * caller-owned grid indexed [x, y], and some edit fields of the entry already there. The editing
 * methods (button/switch/toggle, flame wall, ignition point, static flame pillar) therefore need
 * the grid filled first, for example by CreateBlankTileMapData.
 */
using System;
using Microsoft.Xna.Framework;
using MRPG;
using MRPG.RoguePuzzle;

namespace GameName
{
    public static partial class EnigmaDungeonsLevelCreator
    {
        #region agents and tiledata

        //The player

        public static RoguePuzzleAvatar CreatePlayer(Scene s, int posX, int posY, Vector2 position)
        {
            // Builds the hero's ten sequences on an 8x8 sheet; the row number is the animation
            // index other code plays, so reordering rows changes which motion each index shows.
            int[][] animation = new int[10][];

            // Rows 0 to 7 are four-frame loops that return to their first frame halfway through,
            // e.g. 0, 8, 0, 16.
            animation[0] = new int[] {0, 8, 0, 16};
            animation[1] = new int[] {2, 10, 2, 18};
            animation[2] = new int[] {4, 12, 4, 20};
            animation[3] = new int[] {6, 14, 6, 22};
            animation[4] = new int[] {24, 32, 24, 40};
            animation[5] = new int[] {26, 34, 26, 42};
            animation[6] = new int[] {28, 36, 28, 44};
            animation[7] = new int[] {30, 38, 30, 46};
            // Row 8 is the longest sequence at 17 frames and ends on frames 56 to 58 that no other
            // row uses.
            animation[8] = new int[] {0, 4, 2, 6, 0, 4, 2, 6, 0, 4, 2, 6, 56, 56, 57, 57, 58};
            animation[9] = new int[] {0, 1};

            // The grid cell (posX, posY) and the pixel position are passed separately, so the
            // caller must keep them consistent with each other.
            return new RoguePuzzleAvatar(s, RoguePuzzleAvatarType.Player, "Images\\Enigma Dungeons\\hero", new IVector2(8, 8), position, new IVector2(posX, posY), .75f, 1f, animation);
        }

        //The ice statues

        public static RoguePuzzleAvatar CreateBlock(Scene s, int posX, int posY, Vector2 position, RoguePuzzleColor color)
        {
            // A statue shows one still frame, so the table has one sequence of length one.
            int[][] animation = new int[1][];
            // A new int[1] starts as 0, so any colour not listed below shows frame 0, the same
            // frame as Red.
            animation[0] = new int[1];
            // Colours Red through Purple map in order to cells 0 to 5 of the 3x2 statue sheet.
            switch (color)
            {
                case RoguePuzzleColor.Red:
                    animation[0][0] = 0;
                    break;
                case RoguePuzzleColor.Orange:
                    animation[0][0] = 1;
                    break;
                case RoguePuzzleColor.Yellow:
                    animation[0][0] = 2;
                    break;
                case RoguePuzzleColor.Green:
                    animation[0][0] = 3;
                    break;
                case RoguePuzzleColor.Blue:
                    animation[0][0] = 4;
                    break;
                case RoguePuzzleColor.Purple:
                    animation[0][0] = 5;
                    break;
            }

            // Unlike the other avatars, the statue also passes its colour to the constructor,
            // beside the frame chosen above.
            return new RoguePuzzleAvatar(s, RoguePuzzleAvatarType.Block, color, "Images\\Enigma Dungeons\\statue", 
                new IVector2(3, 2), position, new IVector2(posX, posY), .75f, 1f, animation);
        }

        /// <summary>
        /// Creates the moving flame-pillar avatar with a single flickering sequence on a 4x2 sheet.
        /// </summary>
        public static RoguePuzzleAvatar CreateFlamePillar(Scene s, int posX, int posY, Vector2 position)
        {
            int[][] animation = new int[1][];
            // The sequence cycles cells 4 to 6 in an uneven order; it matches row 1 of the static
            // pillar in CreateStaticFlamePillar.
            animation[0] = new int[] {4, 5, 6, 4, 5, 6, 4, 5, 6, 5, 5, 6, 4, 5, 4, 6, 6, 4};

            var flamePillar =  new RoguePuzzleAvatar(s, RoguePuzzleAvatarType.FlamePillar, 
                "Images\\Enigma Dungeons\\flamePillarX", new IVector2(4, 2), position, new IVector2(posX, posY), .75f, 1f, animation);

            // Starting at a random point in the sequence keeps several pillars created together
            // from flickering in step.
            flamePillar.Animation.PlayRandomStart(0);

            return flamePillar;
        }

        /// <summary>
        /// Only UpDown and LeftRight are handled by CreateMonster; StartDirection is read as
        /// Up/Down or Left/Right depending on the monster type.
        /// </summary>
        public enum MonsterType { Stationary, Clockwise, CounterClockwise, UpDown, LeftRight }
        public enum StartDirection { Up, Down, Left, Right}
        /// <summary>
        /// Builds a patrolling monster from the shared 4x4 monsterUDLR sheet, choosing avatar type,
        /// frame table and facing from the two enum arguments.
        /// </summary>
        public static RoguePuzzleAvatar CreateMonster(Scene s, int posX, int posY, Vector2 position, MonsterType type, StartDirection direction)
        {
            // Vertical monster: sequence 0 faces up and sequence 1 faces down, and each alternates
            // a base cell with two stepping cells (0, 4, 0, 8).
            if (type == MonsterType.UpDown)
            {
                int[][] animation = new int[2][];    
                animation[0] = new int[] {0, 4, 0, 8};
                animation[1] = new int[] {1, 5, 1, 9};
                var monster = new RoguePuzzleAvatar(s, RoguePuzzleAvatarType.MonsterUD, 
                    "Images\\Enigma Dungeons\\monsterUDLR", new IVector2(4, 4), position, new IVector2(posX, posY), .75f, 1f, animation);

                // Any StartDirection other than Up, including Left or Right, gives a
                // downward-facing vertical monster.
                if (direction == StartDirection.Up)
                {
                    // The animation index and Direction are set together so the sprite drawn
                    // matches the way the avatar will move.
                    monster.Animation.ChangeAnimation(0, true);
                    monster.Direction = RoguePuzzleDirection.Up;
                }
                else
                {
                    monster.Animation.ChangeAnimation(1, true);
                    monster.Direction = RoguePuzzleDirection.Down;
                }

                // Stopping after the change leaves the monster standing still on its facing
                // sequence until other code plays it.
                monster.Animation.Stop();

                return monster;
            }
            else if (type == MonsterType.LeftRight)
            {
                // Horizontal monster uses columns 2 and 3 of the same sheet, in the same
                // four-frame pattern as the vertical one.
                int[][] animation = new int[2][];
                animation[0] = new int[] { 2, 6, 2, 10 };
                animation[1] = new int[] { 3, 7, 3, 11 };

                var monster = new RoguePuzzleAvatar(s, RoguePuzzleAvatarType.MonsterLR, 
                    "Images\\Enigma Dungeons\\monsterUDLR", new IVector2(4, 4), position, new IVector2(posX, posY), .75f, 1f, animation);

                // Any StartDirection other than Left, including Up or Down, gives a right-facing
                // horizontal monster.
                if (direction == StartDirection.Left)
                {
                    monster.Animation.ChangeAnimation(0, true);
                    monster.Direction = RoguePuzzleDirection.Left;
                }
                else
                {
                    monster.Animation.ChangeAnimation(1, true);
                    monster.Direction = RoguePuzzleDirection.Right;
                }

                monster.Animation.Stop();

                return monster;
            }

            return null;
        }

        #endregion

        #region tilemap

        /// <summary>
        /// Fills a width x height grid of sprite indices with 63 in every cell; the first index is
        /// x, matching the tile data grid.
        /// </summary>
        public static int[,] CreateBlankSpriteMap(int width, int height)
        {
            // For a width or height of 0 the array is empty and the loops do nothing.
            var sprites = new int[width, height];
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    sprites[x, y] = 63;

            return sprites;
        }

        /// <summary>
        /// Makes a grid in which every cell is a separate non-walkable Wall entry with no sprites;
        /// callers then overwrite or edit cells to carve out the level.
        /// </summary>
        public static RoguePuzzleMapTileData[,] CreateBlankTileMapData(int width, int height)
        {
            // Each cell gets its own constructor call, so later in-place edits to one cell do not
            // touch the others.
            var data = new RoguePuzzleMapTileData[width, height];
            for (int x = 0; x < width; x++)
                for (int y = 0; y < height; y++)
                    data[x, y] = new RoguePuzzleMapTileData(false, RogueMapTileType.Wall, ButtonSwitchToggle.NA,
                        ButtonSwitchToggleState.Off, RoguePuzzleColor.Red, false, false, 0, FlameType.None, false, ColorChangeTileColor.NA, null, null);

            return data;
        }

        /// <summary>
        /// A plain walkable floor: the first argument true marks it as floor, as opposed to the
        /// false of blank walls.
        /// </summary>
        public static RoguePuzzleMapTileData CreateFloor()
        {
            return new RoguePuzzleMapTileData(true, RogueMapTileType.Floor, ButtonSwitchToggle.NA,
                    ButtonSwitchToggleState.Off, RoguePuzzleColor.Red, false, false, 0, FlameType.None, false, ColorChangeTileColor.NA, null, null);
        }

        /// <summary>
        /// Same as CreateFloor but typed Ice; every other argument is the default set used by blank
        /// tiles.
        /// </summary>
        public static RoguePuzzleMapTileData CreateIce()
        {
            return new RoguePuzzleMapTileData(true, RogueMapTileType.Ice, ButtonSwitchToggle.NA,
                    ButtonSwitchToggleState.Off, RoguePuzzleColor.Red, false, false, 0, FlameType.None, false, ColorChangeTileColor.NA, null, null);
        }

        /// <summary>
        /// Walkable Exit tile with the default arguments and no sprites.
        /// </summary>
        public static RoguePuzzleMapTileData CreateExit()
        {
            return new RoguePuzzleMapTileData(true, RogueMapTileType.Exit, ButtonSwitchToggle.NA,
                    ButtonSwitchToggleState.Off, RoguePuzzleColor.Red, false, false, 0, FlameType.None, false, ColorChangeTileColor.NA, null, null);
        }

        /// <summary>
        /// Picks which of the four frame strips a false floor uses as it changes.
        /// </summary>
        public enum FalseFloorHideToType { Up, Down, Left, Right }
        /// <summary>
        /// Builds a walkable FalseFloor tile with its own sprite; the Dungeon number picks the
        /// sheet and frame numbers, and type picks the direction strip.
        /// </summary>
        public static RoguePuzzleMapTileData CreateFalseFloor(Scene s, int Dungeon, FalseFloorHideToType type, Vector2 position)
        {
            // Two sequences: row 0 runs one way between the two end frames and row 1 is the exact
            // reverse, so playing either one undoes the other.
            var animation = new int[2][];

            string image = "";
            IVector2 numFrames = new IVector2(0, 0);

            // Dungeons 1, 2, 4 and 6 use 8x8 sheets; dungeon 3 uses a 4x4 sheet, so its indices
            // stay below 16.
            switch (Dungeon)
            {
                case 1:
                    image = "Images\\Enigma Dungeons\\dungeon";
                    numFrames = new IVector2(8, 8);
                    switch (type)
                    {
                        case FalseFloorHideToType.Up:
                            // For dungeon 1, Up: row 0 shows 9, 53, 52, 51 and ends on 7; row 1
                            // starts at 7 and ends on 9.
                            animation[0] = new int[] {9, 53, 52, 51, 7};
                            animation[1] = new int[] {7, 51, 52, 53, 9};
                            break;
                        case FalseFloorHideToType.Down:
                            animation[0] = new int[] {9, 61, 60, 59, 7};
                            animation[1] = new int[] {7, 59, 60, 61, 9};
                            break;
                        case FalseFloorHideToType.Left:
                            animation[0] = new int[] {9, 37, 36, 35, 7};
                            animation[1] = new int[] {7, 35, 36, 37, 9};
                            break;
                        case FalseFloorHideToType.Right:
                            animation[0] = new int[] {9, 45, 44, 43, 7};
                            animation[1] = new int[] {7, 43, 44, 45, 9};
                            break;
                    }
                    break;
                case 2:
                    image = "Images\\Enigma Dungeons\\dungeonEarth";
                    numFrames = new IVector2(8, 8);
                    switch (type)
                    {
                        case FalseFloorHideToType.Up:
                            // Earth sheet: the start frame is still 9, but the end frame is 56
                            // instead of 7.
                            animation[0] = new int[] {9, 39, 38, 37, 56};
                            animation[1] = new int[] {56, 37, 38, 39, 9};
                            break;
                        case FalseFloorHideToType.Down:
                            animation[0] = new int[] {9, 47, 46, 45, 56};
                            animation[1] = new int[] {56, 45, 46, 47, 9};
                            break;
                        case FalseFloorHideToType.Left:
                            // Left on the earth sheet steps through 52, 44, 36, a column of the
                            // 8x8 sheet rather than a row as in the other cases.
                            animation[0] = new int[] {9, 52, 44, 36, 56};
                            animation[1] = new int[] {56, 36, 44, 52, 9};
                            break;
                        case FalseFloorHideToType.Right:
                            animation[0] = new int[] {9, 61, 60, 59, 56};
                            animation[1] = new int[] {56, 59, 60, 61, 9};
                            break;
                    }
                    break;
                case 3:
                    image = "Images\\Enigma Dungeons\\dungeonFalseFloorIce";
                    numFrames = new IVector2(4, 4);
                    switch (type)
                    {
                        case FalseFloorHideToType.Up:
                            // Ice sheet: start frame 15 and end frame 3 on the 4x4 grid, with
                            // three steps between them as in the other dungeons.
                            animation[0] = new int[] { 15, 10, 9, 8, 3 };
                            animation[1] = new int[] { 3, 8, 9, 10, 15 };
                            break;
                        case FalseFloorHideToType.Down:
                            animation[0] = new int[] { 15, 14, 13, 12, 3 };
                            animation[1] = new int[] { 3, 12, 13, 14, 15 };
                            break;
                        case FalseFloorHideToType.Left:
                            animation[0] = new int[] { 15, 2, 1, 0, 3 };
                            animation[1] = new int[] { 3, 0, 1, 2, 15 };
                            break;
                        case FalseFloorHideToType.Right:
                            animation[0] = new int[] { 15, 6, 5, 4, 3 };
                            animation[1] = new int[] { 3, 4, 5, 6, 15 };
                            break;
                    }
                    break;
                case 4:
                    image = "Images\\Enigma Dungeons\\dungeonFire";
                    numFrames = new IVector2(8, 8);
                    switch (type)
                    {
                        case FalseFloorHideToType.Up:
                            // Fire sheet: start 9, end 56, like the earth sheet but with different
                            // middle frames.
                            animation[0] = new int[] {9, 50, 49, 48, 56};
                            animation[1] = new int[] {56, 48, 49, 50, 9};
                            break;
                        case FalseFloorHideToType.Down:
                            animation[0] = new int[] {9, 53, 52, 51, 56};
                            animation[1] = new int[] {56, 51, 52, 53, 9};
                            break;
                        case FalseFloorHideToType.Left:
                            animation[0] = new int[] {9, 42, 41, 40, 56};
                            animation[1] = new int[] {56, 40, 41, 42, 9};
                            break;
                        case FalseFloorHideToType.Right:
                            animation[0] = new int[] {9, 45, 44, 43, 56};
                            animation[1] = new int[] {56, 43, 44, 45, 9};
                            break;
                    }
                    break;
                case 6:
                    image = "Images\\Enigma Dungeons\\dungeonTower";
                    numFrames = new IVector2(8, 8);
                    switch (type)
                    {
                        case FalseFloorHideToType.Up:
                            // Tower sheet: start 9, end 46.
                            animation[0] = new int[] {9, 50, 49, 48, 46};
                            animation[1] = new int[] {46, 48, 49, 50, 9};
                            break;
                        case FalseFloorHideToType.Down:
                            animation[0] = new int[] {9, 53, 52, 51, 46};
                            animation[1] = new int[] {46, 51, 52, 53, 9};
                            break;
                        case FalseFloorHideToType.Left:
                            animation[0] = new int[] {9, 42, 41, 40, 46};
                            animation[1] = new int[] {46, 40, 41, 42, 9};
                            break;
                        case FalseFloorHideToType.Right:
                            animation[0] = new int[] {9, 45, 44, 43, 46};
                            animation[1] = new int[] {46, 43, 44, 45, 9};
                            break;
                    }
                    break;
                default:
                    break;
            }

            // The sprite plays at 4 frames per step value given; the final true is passed to the
            // AnimatedImage constructor as its last argument.
            var sprite = new AnimatedImage(s, image, position, 0, Vector2.One, numFrames, animation, 4, true);
            // Pausing at the end makes the sprite rest on the last frame of a sequence instead of
            // looping back.
            sprite.Animation.PauseAtEndOfAnimation = true;
            // Playing row 0 at once means a new false floor runs to and rests on row 0's final
            // frame (7, 56, 3 or 46 depending on dungeon).
            sprite.Animation.Play(0, true);
            // The sprite goes in the first sprite slot of the tile data; the second slot stays
            // null.
            var tile = new RoguePuzzleMapTileData(true, RogueMapTileType.FalseFloor, ButtonSwitchToggle.NA, ButtonSwitchToggleState.Off,
                RoguePuzzleColor.Red, false, false, 0, FlameType.None, false, ColorChangeTileColor.NA, sprite, null);

            return tile;
        }

        /// <summary>
        /// Turns an existing grid cell into a button, toggle or switch of the given colour and
        /// on/off state; it edits data[posX, posY] in place, so the cell's Type and Floor stay as
        /// an earlier call left them.
        /// </summary>
        public static void CreateButtonSwitchToggle(Scene s, RoguePuzzleMapTileData[,] data, int posX, int posY, Vector2 position, 
            ButtonSwitchToggle type, RoguePuzzleColor col, bool on)
        {
            // The frame table holds one two-frame sequence: frame 0 of the pair is shown when off
            // and frame 1 when on.
            int[][] animationFrames = new int[1][];
            // Cells on the 6x6 sheet are laid out as Button 0 to 11, Toggle 12 to 23 and Switch 24
            // to 35, with two cells per colour in the order Red, Orange, Yellow, Green, Blue,
            // Purple; e.g. Toggle Blue is 12 + 2*4 = 20, giving 20 and 21.
            switch (type)
            {
                case ButtonSwitchToggle.Button:
                    switch (col)
                    {
                        case RoguePuzzleColor.Red:
                            animationFrames[0] = new int[] { 0, 1 };
                            break;
                        case RoguePuzzleColor.Orange:
                            animationFrames[0] = new int[] { 2, 3 };
                            break;
                        case RoguePuzzleColor.Yellow:
                            animationFrames[0] = new int[] { 4, 5 };
                            break;
                        case RoguePuzzleColor.Green:
                            animationFrames[0] = new int[] { 6, 7 };
                            break;
                        case RoguePuzzleColor.Blue:
                            animationFrames[0] = new int[] { 8, 9 };
                            break;
                        case RoguePuzzleColor.Purple:
                            animationFrames[0] = new int[] { 10, 11 };
                            break;
                    } break;
                case ButtonSwitchToggle.Toggle:
                    switch (col)
                    {
                        case RoguePuzzleColor.Red:
                            animationFrames[0] = new int[] { 12, 13 }; break;
                        case RoguePuzzleColor.Orange:
                            animationFrames[0] = new int[] { 14, 15 }; break;
                        case RoguePuzzleColor.Yellow:
                            animationFrames[0] = new int[] { 16, 17 }; break;
                        case RoguePuzzleColor.Green:
                            animationFrames[0] = new int[] { 18, 19 }; break;
                        case RoguePuzzleColor.Blue:
                            animationFrames[0] = new int[] { 20, 21 }; break;
                        case RoguePuzzleColor.Purple:
                            animationFrames[0] = new int[] { 22, 23 }; break;
                    } break;
                case ButtonSwitchToggle.Switch:
                    switch (col)
                    {
                        case RoguePuzzleColor.Red:
                            animationFrames[0] = new int[] { 24, 25 }; break;
                        case RoguePuzzleColor.Orange:
                            animationFrames[0] = new int[] { 26, 27 }; break;
                        case RoguePuzzleColor.Yellow:
                            animationFrames[0] = new int[] { 28, 29 }; break;
                        case RoguePuzzleColor.Green:
                            animationFrames[0] = new int[] { 30, 31 }; break;
                        case RoguePuzzleColor.Blue:
                            animationFrames[0] = new int[] { 32, 33 }; break;
                        case RoguePuzzleColor.Purple:
                            animationFrames[0] = new int[] { 34, 35 }; break;
                    } break;
            }

            // The logical state is written before the sprite is built, so the stored state and the
            // frame shown below always come from the same on flag.
            data[posX, posY].BST = type;
            if (on)
                data[posX, posY].BSTS = ButtonSwitchToggleState.On;
            else
                data[posX, posY].BSTS = ButtonSwitchToggleState.Off;
            data[posX, posY].TileColor = col;

            // Frame rate 1 here; the sprite is not played, only set to a fixed frame.
            data[posX, posY].Sprite1 = new AnimatedImage(s, "Images\\Enigma Dungeons\\buttonsSwitchesToggles",
                position, 0, Vector2.One, new IVector2(6, 6), animationFrames, 1);
            // ChangeCurrentFrame picks position 0 or 1 within the two-frame sequence, e.g. for an
            // on Red button it shows cell 1.
            if (on)
                data[posX, posY].Sprite1.Animation.ChangeCurrentFrame(1);
            else
                data[posX, posY].Sprite1.Animation.ChangeCurrentFrame(0);

            // Layer -99 places this sprite at a fixed layer below the row-based values used by
            // flame walls and pillars.
            data[posX, posY].Sprite1.Layer = -99;
        }

        /// <summary>
        /// Walkable Spikes tile; the deadly flag goes in the sixth constructor argument, which
        /// every other tile here sets to false.
        /// </summary>
        public static RoguePuzzleMapTileData CreateSpikes(bool deadly)
        {
            return new RoguePuzzleMapTileData(true, RogueMapTileType.Spikes, ButtonSwitchToggle.NA,
                ButtonSwitchToggleState.Off, RoguePuzzleColor.Red, deadly, false, 0, FlameType.None, false, ColorChangeTileColor.NA, null, null);
        }

        /// <summary>
        /// Replaces the cell with a walkable Vine tile holding two sprites from the 3x2 vines
        /// sheet: spriteA uses cells 0 to 2 and spriteS cells 3 to 5.
        /// </summary>
        public static void CreateVine(Scene s, RoguePuzzleMapTileData[,] data, int posX, int posY, Vector2 position, bool active)
        {
            // Each sprite gets a forward row and a reversed row, so playing row 1 after row 0 runs
            // the same frames back.
            var animationA = new int[2][];
            animationA[0] = new int[] {0, 1, 2};
            animationA[1] = new int[] {2, 1, 0};

            var animationS = new int[2][];
            animationS[0] = new int[] {3, 4, 5};
            animationS[1] = new int[] {5, 4, 3};

            var spriteA = new AnimatedImage(s, "Images\\Enigma Dungeons\\vines", position, 0, Vector2.One, new IVector2(3, 2), animationA, 8);
            // spriteS gets its own copy of the position so the two sprites do not share one
            // Vector2 value holder.
            var spriteS = new AnimatedImage(s, "Images\\Enigma Dungeons\\vines", new Vector2(position.X, position.Y), 0, Vector2.One, new IVector2(3, 2), animationS, 8);
            // Both pause at the end of a sequence, so a played sequence rests on its last frame
            // instead of looping.
            spriteA.Animation.PauseAtEndOfAnimation = true;
            spriteS.Animation.PauseAtEndOfAnimation = true;
            // spriteA is given layer -80 and spriteS -81, so the two vine sprites always get
            // adjacent layers with A one higher.
            spriteA.Layer = -80;
            spriteS.Layer = -81;
            // The active flag goes in the seventh constructor argument; spriteA is passed as the
            // first sprite and spriteS as the second.
            data[posX, posY] = new RoguePuzzleMapTileData(true, RogueMapTileType.Vine, ButtonSwitchToggle.NA, ButtonSwitchToggleState.Off,
                RoguePuzzleColor.Red, false, active, 0, FlameType.None, false, ColorChangeTileColor.NA, spriteA, spriteS);
        }

        /// <summary>
        /// Replaces the cell with a walkable CrumblingFloor tile whose crumbleLevel is stored in
        /// the tile's integer slot.
        /// </summary>
        public static void CreateCrumblingFloor(Scene s, RoguePuzzleMapTileData[,] data, int posX, int posY, Vector2 position, int crumbleLevel)
        {
            var animation = new int[2][];
            // Row 0 covers three crumbling stages (cells 24 to 26 of the earth sheet); row 1 is a
            // four-frame sequence ending on cell 56.
            animation[0] = new int[] { 24, 25, 26 };
            animation[1] = new int[] { 32, 33, 34, 56};
            var sprite = new AnimatedImage(s, "Images\\Enigma Dungeons\\dungeonEarth", position, 0, Vector2.One, new IVector2(8, 8), animation, 8);

            // For crumbleLevel 1 the sprite shows position 2 of its current sequence (cell 26 if
            // it is still on row 0); other levels keep the starting frame.
            if (crumbleLevel == 1)
                sprite.Animation.ChangeCurrentFrame(2);

            // The sprite is not played here, so it shows a fixed frame until other code animates
            // it.
            sprite.Layer = -98;
            data[posX, posY] = new RoguePuzzleMapTileData(true, RogueMapTileType.CrumblingFloor, ButtonSwitchToggle.NA, ButtonSwitchToggleState.Off,
                RoguePuzzleColor.Red, false, false, crumbleLevel, FlameType.None, false, ColorChangeTileColor.NA, sprite, null);
        }

        /// <summary>
        /// Edits an existing cell into a FlameWall: sets the spout flags, a rotated base sprite
        /// from the fire sheet and five flame sprites that start inactive.
        /// </summary>
        public static void CreateFlameWall(Scene s, RoguePuzzleMapTileData[,] data, int posX, int posY, Vector2 position, FlameType type)
        {
            data[posX, posY].Type = RogueMapTileType.FlameWall;
            // A single one-frame sequence; index picks that frame and rotation turns it to face
            // the requested directions.
            var indexAnimation = new int[1][];
            int index = 0;
            float rotation = 0f;

            // Five spout flags; the switch below sets slot 0 for Up, 1 for Right, 2 for Down and 3
            // for Left.
            data[posX, posY].FlameWallSpouts = new bool[5];
            for (int i = 0; i <= 4; i++)
                data[posX, posY].FlameWallSpouts[i] = false;

            // Slot 4 is set for every flame type, matching the centred flame sprite in slot 4.
            data[posX, posY].FlameWallSpouts[4] = true;

            // Base frame by number of spouts: 24 for one direction, 25 or 26 for two, 32 for three
            // and 33 for all four; rotations of 90, 180 and 270 reuse the same frame for other
            // directions.
            switch (type)
            {
                // Single up spout: frame 24 with no rotation, so only slot 0 is set beside the
                // centre.
                case FlameType.FlameToUp:
                    index = 24;
                    data[posX, posY].FlameWallSpouts[0] = true;
                    break;
                case FlameType.FlameToDown:
                    index = 24;
                    rotation = 90f;
                    data[posX, posY].FlameWallSpouts[2] = true;
                    break;
                case FlameType.FlameToLeft:
                    index = 24;
                    rotation = 180f;
                    data[posX, posY].FlameWallSpouts[3] = true;
                    break;
                case FlameType.FlameToRight:
                    index = 24;
                    rotation = 270f;
                    data[posX, posY].FlameWallSpouts[1] = true;
                    break;
                // Frame 25 covers the Up+Left and Right+Down pairs, the second drawn with rotation
                // 90.
                case FlameType.FlameToUpLeft:
                    index = 25;
                    data[posX, posY].FlameWallSpouts[0] = true;
	                data[posX, posY].FlameWallSpouts[3] = true; 
	                break;
                case FlameType.FlameToDownRight:
                    index = 25;
		            rotation = 90f;
                    data[posX, posY].FlameWallSpouts[1] = true;
                    data[posX, posY].FlameWallSpouts[2] = true; 
		            break;
                // Frame 26 serves four two-spout cases, each with its own rotation of 0, 90, 180
                // or 270.
                case FlameType.FlameToUpDown:
                    index = 26;
                    data[posX, posY].FlameWallSpouts[0] = true;
                    data[posX, posY].FlameWallSpouts[2] = true;
                    break;
                case FlameType.FlameToLeftDown:
                    index = 26;
		            rotation = 90f;
                    data[posX, posY].FlameWallSpouts[3] = true;
	                data[posX, posY].FlameWallSpouts[2] = true; 
		            break;
                case FlameType.FlameToRightLeft:
                    index = 26;
		            rotation = 180f;
                    data[posX, posY].FlameWallSpouts[3] = true;
	                data[posX, posY].FlameWallSpouts[1] = true; 
		            break;
                case FlameType.FlameToLeftUp:
                    index = 26;
		            rotation = 270f;
                    data[posX, posY].FlameWallSpouts[0] = true;
	                data[posX, posY].FlameWallSpouts[1] = true; 
		            break;
                // Frame 32 serves four three-spout cases at the four rotations; each sets three of
                // slots 0 to 3.
                case FlameType.FlameToUpLeftDown:
                    index = 32;
                    data[posX, posY].FlameWallSpouts[0] = true;
	                data[posX, posY].FlameWallSpouts[3] = true; 
        	        data[posX, posY].FlameWallSpouts[2] = true; 
		            break;
                case FlameType.FlameToUpDownLeft:
                    index = 32;
		            rotation = 90f;
                    data[posX, posY].FlameWallSpouts[3] = true;
	                data[posX, posY].FlameWallSpouts[1] = true; 
	                data[posX, posY].FlameWallSpouts[2] = true; 
		            break;
                case FlameType.FlameToDownUpRight:
                    index = 32;
		            rotation = 180f;
                    data[posX, posY].FlameWallSpouts[0] = true;
	                data[posX, posY].FlameWallSpouts[3] = true; 
                    data[posX, posY].FlameWallSpouts[1] = true;
		            break;
                case FlameType.FlameToRightLeftUp:
                    index = 32;
		            rotation = 270f;
                    data[posX, posY].FlameWallSpouts[0] = true;
	                data[posX, posY].FlameWallSpouts[1] = true; 
	                data[posX, posY].FlameWallSpouts[2] = true; 
		            break;
                // All four side slots are set, so with slot 4 every entry in the array is true.
                case FlameType.FlameToAllDirections:
                    index = 33;
                    data[posX, posY].FlameWallSpouts[0] = true;
                    data[posX, posY].FlameWallSpouts[1] = true;
                    data[posX, posY].FlameWallSpouts[2] = true;
                    data[posX, posY].FlameWallSpouts[3] = true;
                    break;
            }

            // A FlameType not listed above leaves index at 0 and rotation at 0, with only slot 4
            // set.
            indexAnimation[0] = new int[] {index};

            data[posX, posY].Type = RogueMapTileType.FlameWall;
            data[posX, posY].TypeOfFlameWall = type;
            // The wall starts unlit; the flame sprites are created below but FlameActive stays
            // false.
            data[posX, posY].FlameActive = false;
            // Frame rate 0 with a one-frame sequence keeps the base sprite on that frame.
            data[posX, posY].Sprite1 = new AnimatedImage(s, "Images\\Enigma Dungeons\\dungeonFire", position, rotation, 
                Vector2.One, new IVector2(8, 8), indexAnimation, 0);
            // Layer follows the grid row, e.g. posY 3 gives layer 2.
            data[posX, posY].Sprite1.Layer = posY - 1;

            data[posX, posY].FlameSprites = new AnimatedImage[5];
            // Shared flame sequences on the 4x2 flame sheet: row 0 is one still frame, row 1 runs
            // 0 to 3, row 2 flickers over 4 to 7 and row 3 runs 3 back to 0.
            var animation = new int[4][];
            animation[0] = new int[] {0};
            animation[1] = new int[] {0, 1, 2, 3};
            animation[2] = new int[] {4, 5, 5, 4, 6, 6, 4, 4, 5, 6, 4, 5, 4, 6, 7};
            animation[3] = new int[] { 3, 2, 1, 0 };
            // Flames sit 15 pixels above the tile's position; each directional sprite below is
            // further offset by 20 pixels on one axis.
            Vector2 flamePosition = Vector2.Zero + position;
            flamePosition.Y -= 15;

            //0
            data[posX, posY].FlameSprites[0] = new AnimatedImage(s, "Images\\Enigma Dungeons\\flame", flamePosition + new Vector2(0, -20), 0, Vector2.One,
                new IVector2(4, 2), animation, 8);

            //1
            data[posX, posY].FlameSprites[1] = new AnimatedImage(s, "Images\\Enigma Dungeons\\flame", flamePosition + new Vector2(-20, 0), 0, Vector2.One,
                new IVector2(4, 2), animation, 8);

            //4
            data[posX, posY].FlameSprites[4] = new AnimatedImage(s, "Images\\Enigma Dungeons\\flame", flamePosition, 0, Vector2.One,
                new IVector2(4, 2), animation, 8);

            // Slot 2 is offset 20 to the right along X and slot 3 20 down along Y, while slots 0
            // and 1 above use -20 on Y and X.
            data[posX, posY].FlameSprites[2] = new AnimatedImage(s, "Images\\Enigma Dungeons\\flame", flamePosition + new Vector2(20, 0), 0, Vector2.One,
                new IVector2(4, 2), animation, 8);

            data[posX, posY].FlameSprites[3] = new AnimatedImage(s, "Images\\Enigma Dungeons\\flame", flamePosition + new Vector2(0, 20), 0, Vector2.One,
                new IVector2(4, 2), animation, 8);

            // All five flame sprites are played and set to pause on their last frame, and all get
            // the same row-based layer, e.g. posY 3 gives 31.
            for (int i = 0; i <= 4; i++)
            {
                data[posX, posY].FlameSprites[i].Animation.Play();
                data[posX, posY].FlameSprites[i].Animation.PauseAtEndOfAnimation = true;
                data[posX, posY].FlameSprites[i].Layer = posY*10 + 1;
            }

            data[posX, posY].FlameSprites[0].Layer -= 1;
            data[posX, posY].FlameSprites[0].Layer += 1;
        }

        /// <summary>
        /// Edits an existing cell into a FlameIgnitionPoint with one still sprite, cell 34 of the
        /// fire sheet.
        /// </summary>
        public static void CreateFlameIgnitionPoint(Scene s, RoguePuzzleMapTileData[,] data, int posX, int posY, Vector2 position)
        {
            data[posX, posY].Type = RogueMapTileType.FlameIgnitionPoint;
            var animation = new int[1][];
            animation[0] = new int[] { 34 };

            data[posX, posY].Sprite1 = new AnimatedImage(s, "Images\\Enigma Dungeons\\dungeonFire", position, 0, Vector2.One,
                new IVector2(8, 8), animation, 1);
            // Uses the same row-based layer as the flame wall's base sprite, posY - 1.
            data[posX, posY].Sprite1.Layer = posY - 1;

        }

        /// <summary>
        /// Edits an existing cell into a FlamePillar that blocks movement, with one of three pillar
        /// sheets and an ignited or unlit animation state.
        /// </summary>
        public static void CreateStaticFlamePillar(Scene s, RoguePuzzleMapTileData[,] data, int posX, int posY,
            Vector2 position, FlamePillarType type, bool ignited)
        {
            // A GotoThird pillar is always created lit, whatever the ignited argument says.
            if (type == FlamePillarType.GotoThird)
                ignited = true;
            // Clearing Floor makes the cell not walkable, as the blank wall tiles are.
            data[posX, posY].Floor = false;
            data[posX, posY].Type = RogueMapTileType.FlamePillar;
            data[posX, posY].TypeOfFlamePillar = type;
            var animation = new int[3][];
            // Row 0 runs 0 to 3, row 1 is the flicker loop over 4 to 6 used by the moving flame
            // pillar, and row 2 runs 3 back to 0.
            animation[0] = new int[] {0, 1, 2, 3};
            animation[1] = new int[] {4, 5, 6, 4, 5, 6, 4, 5, 6, 5, 5, 6, 4, 5, 4, 6, 6, 4};
            animation[2] = new int[] {3, 2, 1, 0};

            string imageName = "";

            // The pillar type picks only the image; all three sheets share the same 4x2 layout and
            // frame table.
            switch (type)
            {
                case FlamePillarType.GotoThird:
                    imageName = "Images\\Enigma Dungeons\\flamePillarA";
                    break;
                case FlamePillarType.GotoThird2:
                    imageName = "Images\\Enigma Dungeons\\flamePillarB";
                    break;
                case FlamePillarType.NextLevel:
                    imageName = "Images\\Enigma Dungeons\\flamePillarC";
                    break;
            }

            // The sprite is drawn 32 pixels above the tile position.
            data[posX, posY].Sprite1 = new AnimatedImage(s, imageName, new Vector2(0, -32) + position, 0, 
                Vector2.One, new IVector2(4, 2), animation, 8, true);
            if (ignited)
            {
                // A lit pillar loops row 1 from a random point and has FlameActive set to true.
                data[posX, posY].Sprite1.Animation.PlayRandomStart(1);
                // Turning off pause-at-end keeps the loop cycling instead of stopping on its last
                // frame.
                data[posX, posY].Sprite1.Animation.PauseAtEndOfAnimation = false;
                data[posX, posY].FlameActive = true;
            }
            else
            {
                // An unlit pillar is put on row 0 and paused at once, so it stays still until
                // other code resumes it; pause-at-end then holds it on row 0's last frame.
                data[posX, posY].Sprite1.Animation.Play(0, true);
                data[posX, posY].Sprite1.Animation.PauseAtEndOfAnimation = true;
                data[posX, posY].Sprite1.Animation.Pause();
            }
            // Layer is ten times the row, e.g. posY 3 gives 30, one below the flame wall's flames
            // on the same row.
            data[posX, posY].Sprite1.Layer = posY*10;
        }

        /// <summary>
        /// Replaces the cell with a walkable ColorChange tile whose colour comes from the tile
        /// sheet number.
        /// </summary>
        public static void CreateColorChangeTile(Scene s, RoguePuzzleMapTileData[,] data, int posX, int posY, int tileSpriteNumber)
        {
            int newSpriteNumber = tileSpriteNumber;
            newSpriteNumber -= 39; //To scourge out the 39, where default is red
            // The offset number is cast directly to ColorChangeTileColor, e.g. 41 - 39 = 2 gives
            // the enum value whose underlying number is 2; no range check is made.
            data[posX, posY] = new RoguePuzzleMapTileData(true, RogueMapTileType.ColorChange, ButtonSwitchToggle.NA, ButtonSwitchToggleState.Off, 
                RoguePuzzleColor.Red, false, false, 0, FlameType.None, false, (ColorChangeTileColor) newSpriteNumber, null, null);
        }

        public static void CreateColorChangeTileTower(Scene s, RoguePuzzleMapTileData[,] data, int posX, int posY, int tileSpriteNumber)
        {
            int newSpriteNumber = tileSpriteNumber;
            // Same mapping as CreateColorChangeTile for the tower sheet, e.g. 57 - 55 = 2.
            newSpriteNumber -= 55; //To scourge out the 55, where default is red
            data[posX, posY] = new RoguePuzzleMapTileData(true, RogueMapTileType.ColorChange, ButtonSwitchToggle.NA, ButtonSwitchToggleState.Off,
                RoguePuzzleColor.Red, false, false, 0, FlameType.None, false, (ColorChangeTileColor)newSpriteNumber, null, null);
        }

        public static void CreateFadingFloor(Scene s, RoguePuzzleMapTileData[,] data, TileMap tiles, int posX, int posY, int FadeLevel)
        {
            // Converts the sheet number to a fade level as 37 - FadeLevel, e.g. 37 gives 0 and 34
            // gives 3.
            int newFade = FadeLevel;
            newFade -= 37;
            newFade *= -1;

            // The fade level goes in the same integer slot that CreateCrumblingFloor uses for
            // crumbleLevel; no sprite is attached.
            data[posX, posY] = new RoguePuzzleMapTileData(true, RogueMapTileType.FadingFloor, ButtonSwitchToggle.NA, ButtonSwitchToggleState.Off,
                RoguePuzzleColor.Red, false, false, newFade, FlameType.None, false, ColorChangeTileColor.NA, null, null);
        }

        public static void CreateFadingFloorTower(Scene s, RoguePuzzleMapTileData[,] data, TileMap tiles, int x, int y, Vector2 position, int FadeLevel)
        {
            // Five one-frame sequences, one per fade level 0 to 4, showing tower cells 31, 29, 28,
            // 27 and 26.
            int[][] indexAnimation = new int[5][];
            indexAnimation[0] = new int[] {31};
            indexAnimation[1] = new int[] {29};
            indexAnimation[2] = new int[] {28};
            indexAnimation[3] = new int[] {27};
            indexAnimation[4] = new int[] { 26 };

            var image = new AnimatedImage(s, "Images\\Enigma Dungeons\\dungeonTower", position, 0, Vector2.One,
                new IVector2(8), indexAnimation, 1);
            // Unlike CreateFadingFloor, the level is stored unchanged, so it must be 0 to 4 to
            // index the table above.
            data[x, y] = new RoguePuzzleMapTileData(true, RogueMapTileType.FadingFloor, ButtonSwitchToggle.NA, ButtonSwitchToggleState.Off,
                RoguePuzzleColor.Red, false, false, FadeLevel, FlameType.None, false, ColorChangeTileColor.NA, image, null);

            data[x, y].Sprite1.Layer = -50;
            // Playing sequence FadeLevel shows that level's frame, e.g. level 2 shows cell 28.
            data[x, y].Sprite1.Animation.Play(FadeLevel, true);
        }

        /// <summary>
        /// A visible false-fade floor becomes a plain walkable Floor; a hidden one becomes a
        /// FalseFloor with no sprite.
        /// </summary>
        public static void CreateFalseFadeFloor(Scene s, RoguePuzzleMapTileData[,] data, TileMap tiles, int posX, int posY, bool visible)
        {
            if (visible)
            {
                data[posX, posY] = new RoguePuzzleMapTileData(true, RogueMapTileType.Floor, ButtonSwitchToggle.NA, ButtonSwitchToggleState.Off,
                RoguePuzzleColor.Red, false, false, 0, FlameType.None, false, ColorChangeTileColor.NA, null, null);
            }
            else
            {
                data[posX, posY] = new RoguePuzzleMapTileData(true, RogueMapTileType.FalseFloor, ButtonSwitchToggle.NA, ButtonSwitchToggleState.Off,
                RoguePuzzleColor.Red, false, false, 0, FlameType.None, false, ColorChangeTileColor.NA, null, null);

                // With no tile sprite of its own, the hidden case relies on the TileMap to fade
                // the drawn map tile at the same cell.
                tiles.FadeTile(new IVector2(posX, posY), 0, .0075f);
            }
        }

        #endregion
    }
}
