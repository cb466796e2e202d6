/*
 * Opens or closes a level's exit tile to match the current state of the puzzle map. The game,
 * dungeon and level fields pick one rule block, and the block reads one or more of these: button
 * and switch states, tile colours, how full a group of tiles is, or the player's position. For
 * most levels the block then moves one target tile between Pit and an open type. Opening sets Type
 * to Exit or Floor and either plays sprite animation 1 or fades the tile in through map.SpriteMap;
 * closing sets Pit and plays animation 0 or fades the tile out. Each change is guarded by the
 * target's current Type, so a repeat call with unchanged state does nothing. Some levels also
 * attach a dialogue event, set a boss object's Alive to false, play a named object's animation or
 * show crystal images, finding these objects by name through GameManager.
 */
using System;

using EasyStorage;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    public partial class RoguePuzzleController : MRPGObject
    {
        /// <summary>
        /// Takes no arguments and returns nothing; everything it reads and changes is controller
        /// state: game, dungeon, level, map, occupants and playerAvatar. The dungeon and level
        /// tests are separate if statements, not else-if, but level holds one value at a time, so
        /// at most one level block runs per call. A dungeon and level pair with no block below,
        /// such as dungeon 4 level 3 or dungeon 6 level 5, leaves the map as it is. Conditions are
        /// built fresh from the tiles on every call; nothing is carried over between calls except
        /// what is written into the map.
        /// </summary>
        private void ButtonSwitchToggleColorActions()
        {
            // Rules exist only for game 1. Any other value of game makes the whole call do
            // nothing.
            if (game == 1)
            {
                // Dungeon 1 has a block for levels 3 to 10. Each block names its button tiles and
                // its target tile by fixed coordinates, so these blocks are correct only for the
                // layout of that level's map.
                if (dungeon == 1)
                {
                    if (level == 3)
                    {
                        // Level 3 needs all four tiles of the 2×2 block at columns 4–5, rows 2–3
                        // in the OnDown state. The first index of map.Tile is the column, as the
                        // dungeon 4 scan shows by bounding it with TileCount.X. A tile in any
                        // other state, including None, fails the test, and the && chain stops
                        // reading at the first tile that fails.
                        if (map.Tile[4, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 3].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            // The Pit check makes the opening happen once. While all four tiles
                            // stay down, later calls find [9,2] already Exit, so they skip it and
                            // neither restart the animation nor replay the sound.
                            if (map.Tile[9, 2].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[9, 2].Type = RogueMapTileType.Exit;
                                // Throughout this method, animation 1 is played when a tile opens
                                // and animation 0 when it closes, and ChangeAnimation always gets
                                // true as its second argument. Play is called after the clip is
                                // chosen, and PauseAtEndOfAnimation is set after Play in every
                                // branch.
                                map.Tile[9, 2].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[9, 2].Sprite1.Animation.Play();
                                map.Tile[9, 2].Sprite1.Animation.PauseAtEndOfAnimation = true;
                                // This level is the only one here that plays a sound: the "Floor"
                                // effect plays once when the exit opens and once when it closes.
                                AudioManager.PlaySoundEffect("Floor");
                            }
                        }
                        else if (map.Tile[9, 2].Type != RogueMapTileType.Pit)
                        {
                            // Reached once any of the four tiles leaves OnDown. Because the test
                            // is != Pit, a tile of any other type at [9,2] is turned back into a
                            // Pit, not just an opened Exit. Example: three tiles down and [5,3] up
                            // on a call where [9,2] is Exit, so the tile becomes Pit, plays
                            // animation 0 and the sound plays.
                            map.Tile[9, 2].Type = RogueMapTileType.Pit;
                            map.Tile[9, 2].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[9, 2].Sprite1.Animation.Play();
                            map.Tile[9, 2].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            AudioManager.PlaySoundEffect("Floor");
                        }
                    }
                    // Level 4 opens [10,8] when [6,6], [7,6] and [9,6] are all OnDown. [8,6] lies
                    // between them in the same row but is not part of the test, so its state makes
                    // no difference. Unlike level 3, this block plays no sound on either change.
                    if (level == 4)
                    {
                        if (map.Tile[6, 6].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[7, 6].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 6].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[10, 8].Type == RogueMapTileType.Pit)
                            {
                                // With all three tiles down, the first call that finds [10,8] a
                                // Pit makes it Exit. Later calls see Exit and leave it alone until
                                // one of the three tiles goes up.
                                map.Tile[10, 8].Type = RogueMapTileType.Exit;
                                map.Tile[10, 8].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[10, 8].Sprite1.Animation.Play();
                                map.Tile[10, 8].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[10, 8].Type != RogueMapTileType.Pit)
                        {
                            // Releasing any one of the three tiles turns [10,8] back into a Pit on
                            // the next call, even while the other two stay down.
                            map.Tile[10, 8].Type = RogueMapTileType.Pit;
                            map.Tile[10, 8].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[10, 8].Sprite1.Animation.Play();
                            map.Tile[10, 8].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    // Level 5 depends on a single tile. [5,2] in OnDown opens [4,8], and any other
                    // state of [5,2] closes it again on the next call.
                    if (level == 5)
                    {
                        if (map.Tile[5, 2].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[4, 8].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[4, 8].Type = RogueMapTileType.Exit;
                                map.Tile[4, 8].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[4, 8].Sprite1.Animation.Play();
                                map.Tile[4, 8].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[4, 8].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[4, 8].Type = RogueMapTileType.Pit;
                            map.Tile[4, 8].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[4, 8].Sprite1.Animation.Play();
                            map.Tile[4, 8].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    // Level 6 needs four scattered tiles OnDown to open [2,7]: [9,2], [5,3], [4,7]
                    // and [9,9]. The test reads them in that order and stops at the first one that
                    // is not down.
                    if (level == 6)
                    {
                        if (map.Tile[9, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 7].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 9].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[2, 7].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[2, 7].Type = RogueMapTileType.Exit;
                                map.Tile[2, 7].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[2, 7].Sprite1.Animation.Play();
                                map.Tile[2, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[2, 7].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[2, 7].Type = RogueMapTileType.Pit;
                            map.Tile[2, 7].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[2, 7].Sprite1.Animation.Play();
                            map.Tile[2, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    // Level 7 opens [9,10] once both [12,2] and [4,5] are OnDown. Index 12 needs
                    // the map to be at least 13 columns wide, and row 10 needs at least 11 rows;
                    // otherwise the array access throws IndexOutOfRangeException.
                    if (level == 7)
                    {
                        if (map.Tile[12, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 5].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[9, 10].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[9, 10].Type = RogueMapTileType.Exit;
                                map.Tile[9, 10].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[9, 10].Sprite1.Animation.Play();
                                map.Tile[9, 10].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[9, 10].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[9, 10].Type = RogueMapTileType.Pit;
                            map.Tile[9, 10].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[9, 10].Sprite1.Animation.Play();
                            map.Tile[9, 10].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    // Level 8 opens [19,8] once both [7,8] and [12,8] are OnDown, all three tiles
                    // in row 8. Index 19 means this level's map must be at least 20 columns wide.
                    if (level == 8)
                    {
                        if (map.Tile[7, 8].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[12, 8].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[19, 8].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[19, 8].Type = RogueMapTileType.Exit;
                                map.Tile[19, 8].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[19, 8].Sprite1.Animation.Play();
                                map.Tile[19, 8].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[19, 8].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[19, 8].Type = RogueMapTileType.Pit;
                            map.Tile[19, 8].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[19, 8].Sprite1.Animation.Play();
                            map.Tile[19, 8].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    // Level 9 needs five tiles OnDown to open [12,3]: [7,1], [3,4], [10,4], [3,5]
                    // and [6,8]. Example: four of them down and [6,8] up fails the test, so an
                    // Exit at [12,3] is turned back into a Pit.
                    if (level == 9)
                    {
                        if (map.Tile[7, 1].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[3, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[10, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[3, 5].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[6, 8].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[12, 3].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[12, 3].Type = RogueMapTileType.Exit;
                                map.Tile[12, 3].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[12, 3].Sprite1.Animation.Play();
                                map.Tile[12, 3].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[12, 3].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[12, 3].Type = RogueMapTileType.Pit;
                            map.Tile[12, 3].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[12, 3].Sprite1.Animation.Play();
                            map.Tile[12, 3].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    // Level 10 has the longest fixed list in this dungeon: eight tiles from [4,4]
                    // to [10,11]. The highest row index, 11, means the map needs at least 12 rows.
                    if (level == 10)
                    {
                        if (map.Tile[4, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[2, 5].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 6].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 7].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[8, 8].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[3, 9].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 10].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[10, 11].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            // This level opens its target to Floor rather than Exit, so the tile
                            // becomes walkable and carries a dialogue event instead of acting as
                            // an exit.
                            if (map.Tile[6, 2].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[6, 2].Type = RogueMapTileType.Floor;
                                map.Tile[6, 2].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[6, 2].Sprite1.Animation.Play();
                                map.Tile[6, 2].Sprite1.Animation.PauseAtEndOfAnimation = true;
                                // A new RoguePuzzleEvent is built each time the tile opens, with
                                // this controller and a dialogue key. Closing and reopening the
                                // tile replaces the earlier event object with a fresh one.
                                map.Tile[6, 2].Event = new RoguePuzzleEvent(this, RoguePuzzleEventType.Dialogue, "EnigmaDungeonsLevel01-10DialougeB");
                            }
                        }
                        else if (map.Tile[6, 2].Type != RogueMapTileType.Pit)
                        {
                            // Closing sets Type and plays animation 0 but leaves the Event field
                            // alone. The dialogue event assigned on opening stays on [6,2] while
                            // it is a Pit.
                            map.Tile[6, 2].Type = RogueMapTileType.Pit;
                            map.Tile[6, 2].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[6, 2].Sprite1.Animation.Play();
                            map.Tile[6, 2].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                }

                // Dungeon 2 has a block for every level from 1 to 10. Levels 1 to 8 test fixed
                // tile lists, as dungeon 1 does, and levels 9 and 10 scan the whole map instead.
                if (dungeon == 2)
                {
                    if (level == 1)
                    {
                        // Level 1: a single OnDown tile at [1,7] opens [3,8], and any other state
                        // of [1,7] closes it.
                        if (map.Tile[1, 7].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[3, 8].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[3, 8].Type = RogueMapTileType.Exit;
                                map.Tile[3, 8].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[3, 8].Sprite1.Animation.Play();
                                map.Tile[3, 8].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[3, 8].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[3, 8].Type = RogueMapTileType.Pit;
                            map.Tile[3, 8].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[3, 8].Sprite1.Animation.Play();
                            map.Tile[3, 8].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 2)
                    {
                        // Level 2 needs the two adjacent row-1 tiles [6,1] and [7,1] both OnDown
                        // to open [2,9].
                        if (map.Tile[6, 1].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[7, 1].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[2, 9].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[2, 9].Type = RogueMapTileType.Exit;
                                map.Tile[2, 9].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[2, 9].Sprite1.Animation.Play();
                                map.Tile[2, 9].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[2, 9].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[2, 9].Type = RogueMapTileType.Pit;
                            map.Tile[2, 9].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[2, 9].Sprite1.Animation.Play();
                            map.Tile[2, 9].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 3)
                    {
                        // Level 3 opens [3,1] when [1,4], [8,6] and [3,9] are all OnDown. The
                        // target is in row 1 and the tiles are spread over rows 4 to 9.
                        if (map.Tile[1, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[8, 6].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[3, 9].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[3, 1].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[3, 1].Type = RogueMapTileType.Exit;
                                map.Tile[3, 1].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[3, 1].Sprite1.Animation.Play();
                                map.Tile[3, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[3, 1].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[3, 1].Type = RogueMapTileType.Pit;
                            map.Tile[3, 1].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[3, 1].Sprite1.Animation.Play();
                            map.Tile[3, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 4)
                    {
                        // Level 4 opens [1,5] when [2,1], [5,2], [8,7] and [9,7] are all OnDown.
                        // The last two are neighbours in row 7.
                        if (map.Tile[2, 1].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[8, 7].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 7].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[1, 5].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[1, 5].Type = RogueMapTileType.Exit;
                                map.Tile[1, 5].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[1, 5].Sprite1.Animation.Play();
                                map.Tile[1, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[1, 5].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[1, 5].Type = RogueMapTileType.Pit;
                            map.Tile[1, 5].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[1, 5].Sprite1.Animation.Play();
                            map.Tile[1, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 5)
                    {
                        // Level 5 opens [6,9] when [11,2], [8,3], [11,3] and [4,4] are all OnDown.
                        // [11,2] and [11,3] sit one above the other in column 11.
                        if (map.Tile[11, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[8, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[11, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 4].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[6, 9].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[6, 9].Type = RogueMapTileType.Exit;
                                map.Tile[6, 9].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[6, 9].Sprite1.Animation.Play();
                                map.Tile[6, 9].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[6, 9].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[6, 9].Type = RogueMapTileType.Pit;
                            map.Tile[6, 9].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[6, 9].Sprite1.Animation.Play();
                            map.Tile[6, 9].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 6)
                    {
                        // Level 6 opens [8,13] when [1,3], [1,6] and [7,11] are all OnDown. Row
                        // index 13 needs a map at least 14 rows tall.
                        if (map.Tile[1, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[1, 6].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[7, 11].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[8, 13].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[8, 13].Type = RogueMapTileType.Exit;
                                map.Tile[8, 13].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[8, 13].Sprite1.Animation.Play();
                                map.Tile[8, 13].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[8, 13].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[8, 13].Type = RogueMapTileType.Pit;
                            map.Tile[8, 13].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[8, 13].Sprite1.Animation.Play();
                            map.Tile[8, 13].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 7)
                    {
                        // Level 7 opens [1,13] when [9,7], [9,8] and [2,11] are all OnDown.
                        if (map.Tile[9, 7].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 8].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[2, 11].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[1, 13].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[1, 13].Type = RogueMapTileType.Exit;
                                map.Tile[1, 13].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[1, 13].Sprite1.Animation.Play();
                                map.Tile[1, 13].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[1, 13].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[1, 13].Type = RogueMapTileType.Pit;
                            map.Tile[1, 13].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[1, 13].Sprite1.Animation.Play();
                            map.Tile[1, 13].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 8)
                    {
                        // Level 8 needs six tiles OnDown to open [11,5]: [2,2], [4,2], [6,4],
                        // [3,9], [5,9] and [10,9]. Three of them share row 9.
                        if (map.Tile[2, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[6, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[3, 9].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 9].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[10, 9].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[11, 5].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[11, 5].Type = RogueMapTileType.Exit;
                                map.Tile[11, 5].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[11, 5].Sprite1.Animation.Play();
                                map.Tile[11, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[11, 5].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[11, 5].Type = RogueMapTileType.Pit;
                            map.Tile[11, 5].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[11, 5].Sprite1.Animation.Play();
                            map.Tile[11, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 9)
                    {
                        // Starts true and can only be cleared, so it stays true unless the scan
                        // finds a BST tile in OffRight. A map with no BST tiles leaves it true,
                        // and the exit opens on the first call for this level.
                        bool allSwitchesOn = true;

                        // foreach over the two-dimensional array visits every element in row-major
                        // order. Because RoguePuzzleMapTileData is a struct, Tile is a copy of
                        // each element, so this loop can read tiles but not change them in the
                        // map.
                        foreach (RoguePuzzleMapTileData Tile in map.Tile)
                        {
                            if (Tile.BST != ButtonSwitchToggle.None)
                            {
                                // Only OffRight counts as off here. A BST tile in OnDown, None or
                                // any other state passes. The loop has no break, so it still
                                // visits the rest of the map after finding an OffRight tile; the
                                // result is the same.
                                if (Tile.BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        if (allSwitchesOn)
                        {
                            // Example: three switches, none in OffRight, and [13,5] still a Pit,
                            // so it becomes Exit with animation 1. If one switch is later
                            // OffRight, the else branch turns it back into a Pit.
                            if (map.Tile[13, 5].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[13, 5].Type = RogueMapTileType.Exit;
                                map.Tile[13, 5].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[13, 5].Sprite1.Animation.Play();
                                map.Tile[13, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[13, 5].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[13, 5].Type = RogueMapTileType.Pit;
                            map.Tile[13, 5].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[13, 5].Sprite1.Animation.Play();
                            map.Tile[13, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 10)
                    {
                        // The same whole-map scan as level 9; Boolean and bool name the same type.
                        Boolean allSwitchesOn = true;

                        foreach (RoguePuzzleMapTileData Tile in map.Tile)
                        {
                            if (Tile.BST != ButtonSwitchToggle.None)
                            {
                                if (Tile.BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        if (allSwitchesOn)
                        {
                            if (map.Tile[18, 6].Type == RogueMapTileType.Pit)
                            {
                                // The boss lookup runs inside the Pit guard, so Alive is set to
                                // false once, on the call that opens [18,6]. The cast needs the
                                // object named Boss02 to be a RoguePuzzleBoss02, or the call
                                // throws InvalidCastException.
                                map.Tile[18, 6].Type = RogueMapTileType.Exit;
                                map.Tile[18, 6].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[18, 6].Sprite1.Animation.Play();
                                map.Tile[18, 6].Sprite1.Animation.PauseAtEndOfAnimation = true;
                                ((RoguePuzzleBoss02)GameManager.SearchForFirstObjectName("Boss02")).Alive = false;
                            }
                        }
                        else if (map.Tile[18, 6].Type != RogueMapTileType.Pit)
                        {
                            // Closing [18,6] changes only the tile and its animation. The boss
                            // object's Alive stays false.
                            map.Tile[18, 6].Type = RogueMapTileType.Pit;
                            map.Tile[18, 6].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[18, 6].Sprite1.Animation.Play();
                            map.Tile[18, 6].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                }

                // Dungeon 3 has a block for levels 1 to 10. Levels 1 to 9 use fixed OnDown lists.
                // Level 10 instead counts how many tiles in a 3×3 area are filled.
                if (dungeon == 3)
                {
                    if (level == 1)
                    {
                        // Level 1: [7,2] alone opens [7,5] in the same column, and any other state
                        // of [7,2] closes it.
                        if (map.Tile[7, 2].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[7, 5].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[7, 5].Type = RogueMapTileType.Exit;
                                map.Tile[7, 5].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[7, 5].Sprite1.Animation.Play();
                                map.Tile[7, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[7, 5].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[7, 5].Type = RogueMapTileType.Pit;
                            map.Tile[7, 5].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[7, 5].Sprite1.Animation.Play();
                            map.Tile[7, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 2)
                    {
                        // Level 2 opens [6,7] when five tiles in columns 4–5 are all OnDown:
                        // [5,1], [4,2], [5,2], [5,4] and [4,6].
                        if (map.Tile[5, 1].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 6].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[6, 7].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[6, 7].Type = RogueMapTileType.Exit;
                                map.Tile[6, 7].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[6, 7].Sprite1.Animation.Play();
                                map.Tile[6, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[6, 7].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[6, 7].Type = RogueMapTileType.Pit;
                            map.Tile[6, 7].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[6, 7].Sprite1.Animation.Play();
                            map.Tile[6, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 3)
                    {
                        // Level 3 needs five tiles OnDown to open [15,1]: [7,1], [13,3], [14,3],
                        // [13,4] and [4,7]. Three of them form a cluster around [13,3].
                        if (map.Tile[7, 1].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[13, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[14, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[13, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 7].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[15, 1].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[15, 1].Type = RogueMapTileType.Exit;
                                map.Tile[15, 1].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[15, 1].Sprite1.Animation.Play();
                                map.Tile[15, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[15, 1].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[15, 1].Type = RogueMapTileType.Pit;
                            map.Tile[15, 1].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[15, 1].Sprite1.Animation.Play();
                            map.Tile[15, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 4)
                    {
                        // Level 4 opens [14,5] when [2,2], [5,3], [11,3] and [6,7] are all OnDown.
                        if (map.Tile[2, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[11, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[6, 7].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[14, 5].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[14, 5].Type = RogueMapTileType.Exit;
                                map.Tile[14, 5].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[14, 5].Sprite1.Animation.Play();
                                map.Tile[14, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[14, 5].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[14, 5].Type = RogueMapTileType.Pit;
                            map.Tile[14, 5].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[14, 5].Sprite1.Animation.Play();
                            map.Tile[14, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 5)
                    {
                        // Level 5 needs six tiles OnDown to open [9,1]. [9,4] and [9,5] stack in
                        // column 9, and [1,2] and [1,8] share column 1.
                        if (map.Tile[1, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[3, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 5].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[1, 8].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[9, 1].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[9, 1].Type = RogueMapTileType.Exit;
                                map.Tile[9, 1].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[9, 1].Sprite1.Animation.Play();
                                map.Tile[9, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[9, 1].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[9, 1].Type = RogueMapTileType.Pit;
                            map.Tile[9, 1].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[9, 1].Sprite1.Animation.Play();
                            map.Tile[9, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 6)
                    {
                        // Level 6 needs six tiles OnDown to open [8,5]: [3,2], [4,4], [5,5],
                        // [3,6], [3,7] and [4,9].
                        if (map.Tile[3, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 5].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[3, 6].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[3, 7].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 9].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[8, 5].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[8, 5].Type = RogueMapTileType.Exit;
                                map.Tile[8, 5].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[8, 5].Sprite1.Animation.Play();
                                map.Tile[8, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[8, 5].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[8, 5].Type = RogueMapTileType.Pit;
                            map.Tile[8, 5].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[8, 5].Sprite1.Animation.Play();
                            map.Tile[8, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 7)
                    {
                        // Level 7 opens [14,5] when [7,3], [8,4], [10,4] and [8,5] are all OnDown.
                        if (map.Tile[7, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[8, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[10, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[8, 5].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[14, 5].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[14, 5].Type = RogueMapTileType.Exit;
                                map.Tile[14, 5].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[14, 5].Sprite1.Animation.Play();
                                map.Tile[14, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[14, 5].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[14, 5].Type = RogueMapTileType.Pit;
                            map.Tile[14, 5].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[14, 5].Sprite1.Animation.Play();
                            map.Tile[14, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 8)
                    {
                        // Level 8 has the longest fixed list in this dungeon: eight OnDown tiles
                        // open [5,1]. Four of them, [7,8], [7,9], [7,10] and [8,10], sit close
                        // together near the bottom.
                        if (map.Tile[4, 2].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 3].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[7, 8].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[12, 8].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[7, 9].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 9].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[7, 10].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[8, 10].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[5, 1].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[5, 1].Type = RogueMapTileType.Exit;
                                map.Tile[5, 1].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[5, 1].Sprite1.Animation.Play();
                                map.Tile[5, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[5, 1].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[5, 1].Type = RogueMapTileType.Pit;
                            map.Tile[5, 1].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[5, 1].Sprite1.Animation.Play();
                            map.Tile[5, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 9)
                    {
                        // Level 9 needs six tiles OnDown to open [1,1]. They pair up by column:
                        // [5,10] and [9,10] share row 10, and [6,7] and [10,7] share row 7.
                        if (map.Tile[3, 4].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 6].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[6, 7].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[10, 7].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[5, 10].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[9, 10].BSTS == ButtonSwitchToggleState.OnDown)
                        {
                            if (map.Tile[1, 1].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[1, 1].Type = RogueMapTileType.Exit;
                                map.Tile[1, 1].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[1, 1].Sprite1.Animation.Play();
                                map.Tile[1, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[1, 1].Type != RogueMapTileType.Pit)
                        {
                            map.Tile[1, 1].Type = RogueMapTileType.Pit;
                            map.Tile[1, 1].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[1, 1].Sprite1.Animation.Play();
                            map.Tile[1, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 10)
                    {
                        // Holds how many of the nine tiles at columns 8–10, rows 5–7 are filled,
                        // using both checks below. The exit opens at 9 or more.
                        int OccupantCount = 0;

                        // Each tile whose Floor flag is false adds one. The struct constructor
                        // sets Floor true only for tiles built as Floor type, so tiles built as
                        // Pit in this area count from the start unless something later sets their
                        // flag.
                        if (!map.Tile[8, 5].Floor) OccupantCount++;
                        if (!map.Tile[9, 5].Floor) OccupantCount++;
                        if (!map.Tile[10, 5].Floor) OccupantCount++;
                        if (!map.Tile[8, 6].Floor) OccupantCount++;
                        if (!map.Tile[9, 6].Floor) OccupantCount++;
                        if (!map.Tile[10, 6].Floor) OccupantCount++;
                        if (!map.Tile[8, 7].Floor) OccupantCount++;
                        if (!map.Tile[9, 7].Floor) OccupantCount++;
                        if (!map.Tile[10, 7].Floor) OccupantCount++;
                        // Each occupant standing on one of the nine tiles adds one. A position can
                        // match at most one of the nine tests, so each occupant adds at most one.
                        // The player avatar counts here only if it is in occupants.
                        foreach (RoguePuzzleAvatar Occupant in occupants)
                        {
                            if (IVector2.Equals(Occupant.MapPosition, new IVector2(8, 5))) OccupantCount++;
                            if (IVector2.Equals(Occupant.MapPosition, new IVector2(9, 5))) OccupantCount++;
                            if (IVector2.Equals(Occupant.MapPosition, new IVector2(10, 5))) OccupantCount++;
                            if (IVector2.Equals(Occupant.MapPosition, new IVector2(8, 6))) OccupantCount++;
                            if (IVector2.Equals(Occupant.MapPosition, new IVector2(9, 6))) OccupantCount++;
                            if (IVector2.Equals(Occupant.MapPosition, new IVector2(10, 6))) OccupantCount++;
                            if (IVector2.Equals(Occupant.MapPosition, new IVector2(8, 7))) OccupantCount++;
                            if (IVector2.Equals(Occupant.MapPosition, new IVector2(9, 7))) OccupantCount++;
                            if (IVector2.Equals(Occupant.MapPosition, new IVector2(10, 7))) OccupantCount++;
                        }

                        // The two counts add up, and a non-Floor tile with an occupant on it
                        // counts twice. Example: five non-Floor tiles plus occupants on the other
                        // four gives 9 and opens [2,6]; five non-Floor tiles plus four occupants
                        // on some of those same five also gives 9. No branch closes the tile, so
                        // once it is Exit it stays Exit.
                        if (OccupantCount >= 9 && map.Tile[2, 6].Type == RogueMapTileType.Pit)
                        {
                            // Opening also plays the animation of the scene object named
                            // Boss03Button with Play(1, true). The cast needs that object to be an
                            // AnimatedImage. The Pit test above keeps this from running again on
                            // later calls.
                            map.Tile[2, 6].Type = RogueMapTileType.Exit;
                            map.Tile[2, 6].Sprite1.Animation.ChangeAnimation(1, true);
                            map.Tile[2, 6].Sprite1.Animation.Play();
                            map.Tile[2, 6].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            ((AnimatedImage)GameManager.SearchForFirstObjectName("Boss03Button")).Animation.Play(1, true);
                        }
                    }
                }

                // Dungeon 4 has rules only for level 10. For its other levels this method does
                // nothing.
                if (dungeon == 4)
                {
                    if (level == 10)
                    {
                        Boolean allSwitchesOn = true;

                        // Walks columns up to TileCount.X and rows up to TileCount.Y. That is why
                        // the first index of map.Tile is the column everywhere in this method.
                        for (int TileX = 0; TileX < map.TileCount.X; TileX++)
                        {
                            for (int TileY = 0; TileY < map.TileCount.Y; TileY++)
                            {
                                // Unlike the foreach scans in other dungeons, this one checks only
                                // tiles whose BST is Switch. A tile with some other non-None BST
                                // is ignored even when it is OffRight.
                                if (map.Tile[TileX, TileY].BST == ButtonSwitchToggle.Switch && map.Tile[TileX, TileY].BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        if (allSwitchesOn)
                        {
                            if (map.Tile[11, 7].Type == RogueMapTileType.Pit)
                            {
                                // Opens to Floor rather than Exit and places a new dialogue event
                                // on [11,6], the tile one row above the opened [11,7], not on
                                // [11,7] itself.
                                map.Tile[11, 7].Type = RogueMapTileType.Floor;
                                map.Tile[11, 7].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[11, 7].Sprite1.Animation.Play();
                                map.Tile[11, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
                                map.Tile[11, 6].Event = new RoguePuzzleEvent(this, RoguePuzzleEventType.Dialogue, "EnigmaDungeonsLevel04-10DialogueB");
                            }
                        }
                        else if (map.Tile[11, 7].Type != RogueMapTileType.Pit)
                        {
                            // Closing [11,7] does not touch [11,6], so the dialogue event stays
                            // there while [11,7] is a Pit again.
                            map.Tile[11, 7].Type = RogueMapTileType.Pit;
                            map.Tile[11, 7].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[11, 7].Sprite1.Animation.Play();
                            map.Tile[11, 7].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                }

                // Dungeon 5 tests ColorChangeColor on sets of tiles and shows each change with
                // map.SpriteMap.FadeTile instead of sprite animations. Its targets open to Floor.
                // Levels 1 to 9 can also close again; level 10 uses a switch scan and only opens.
                if (dungeon == 5)
                {
                    if (level == 1)
                    {
                        // Level 1: [1,3] in Purple opens [3,3], and any other colour closes it.
                        // The struct constructor starts every tile as Blue, so a tile whose colour
                        // was never changed compares as Blue in these tests.
                        if (map.Tile[1, 3].ColorChangeColor == ColorChangeTileColor.Purple)
                        {
                            if (map.Tile[3, 3].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[3, 3].Type = RogueMapTileType.Floor;
                                // FadeTile gets 1.0f when the tile becomes Floor and 0.0f when it
                                // goes back to Pit. The third argument is 0.0075f in every call in
                                // this method.
                                map.SpriteMap.FadeTile(new IVector2(3, 3), 1.0f, 0.0075f);
                            }
                        }
                        else
                        {
                            // The closing test is == Floor, not != Pit, so only a Floor tile at
                            // [3,3] is turned back into a Pit. A tile of any other type there is
                            // left alone.
                            if (map.Tile[3, 3].Type == RogueMapTileType.Floor)
                            {
                                map.Tile[3, 3].Type = RogueMapTileType.Pit;
                                map.SpriteMap.FadeTile(new IVector2(3, 3), 0.0f, 0.0075f);
                            }
                        }
                    }
                    if (level == 2)
                    {
                        // Level 2 opens [3,3] when [4,4], [4,5], [3,6] and [4,7] are all Yellow.
                        // Changing any one of them to another colour closes it again on the next
                        // call.
                        if (map.Tile[4, 4].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[4, 5].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[3, 6].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[4, 7].ColorChangeColor == ColorChangeTileColor.Yellow)
                        {
                            if (map.Tile[3, 3].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[3, 3].Type = RogueMapTileType.Floor;
                                map.SpriteMap.FadeTile(new IVector2(3, 3), 1.0f, 0.0075f);
                            }
                        }
                        else
                        {
                            if (map.Tile[3, 3].Type == RogueMapTileType.Floor)
                            {
                                map.Tile[3, 3].Type = RogueMapTileType.Pit;
                                map.SpriteMap.FadeTile(new IVector2(3, 3), 0.0f, 0.0075f);
                            }
                        }
                    }
                    if (level == 3)
                    {
                        // Level 3 needs all 18 tiles of the block at columns 3–8, rows 1–3 to be
                        // Purple to open [9,2], the tile just right of the block's middle row.
                        if (map.Tile[3, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[4, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[5, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[6, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[7, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[8, 1].ColorChangeColor == ColorChangeTileColor.Purple
                         && map.Tile[3, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[4, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[5, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[6, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[7, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[8, 2].ColorChangeColor == ColorChangeTileColor.Purple
                         && map.Tile[3, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[4, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[5, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[6, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[7, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[8, 3].ColorChangeColor == ColorChangeTileColor.Purple)
                        {
                            if (map.Tile[9, 2].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[9, 2].Type = RogueMapTileType.Floor;
                                map.SpriteMap.FadeTile(new IVector2(9, 2), 1.0f, 0.0075f);
                            }
                        }
                        else
                        {
                            if (map.Tile[9, 2].Type == RogueMapTileType.Floor)
                            {
                                map.Tile[9, 2].Type = RogueMapTileType.Pit;
                                map.SpriteMap.FadeTile(new IVector2(9, 2), 0.0f, 0.0075f);
                            }
                        }
                    }
                    if (level == 4)
                    {
                        // Level 4 needs 18 Green tiles to open [10,3]. They form a band that
                        // shifts left as the rows go down, from [8,1] and [9,1] in row 1 to [2,7]
                        // and [3,7] in row 7. The && chain reads them row by row and stops at the
                        // first tile of another colour.
                        if (map.Tile[8, 1].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[9, 1].ColorChangeColor == ColorChangeTileColor.Green &&
                            map.Tile[7, 2].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[8, 2].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[9, 2].ColorChangeColor == ColorChangeTileColor.Green &&
                            map.Tile[6, 3].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[7, 3].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[8, 3].ColorChangeColor == ColorChangeTileColor.Green &&
                            map.Tile[5, 4].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[6, 4].ColorChangeColor == ColorChangeTileColor.Green &&
                            map.Tile[3, 5].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[4, 5].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[5, 5].ColorChangeColor == ColorChangeTileColor.Green &&
                            map.Tile[2, 6].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[3, 6].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[4, 6].ColorChangeColor == ColorChangeTileColor.Green &&
                            map.Tile[2, 7].ColorChangeColor == ColorChangeTileColor.Green && map.Tile[3, 7].ColorChangeColor == ColorChangeTileColor.Green)
                        {
                            if (map.Tile[10, 3].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[10, 3].Type = RogueMapTileType.Floor;
                                map.SpriteMap.FadeTile(new IVector2(10, 3), 1.0f, 0.0075f);
                            }
                        }
                        else
                        {
                            if (map.Tile[10, 3].Type == RogueMapTileType.Floor)
                            {
                                map.Tile[10, 3].Type = RogueMapTileType.Pit;
                                map.SpriteMap.FadeTile(new IVector2(10, 3), 0.0f, 0.0075f);
                            }
                        }
                    }
                    if (level == 5)
                    {
                        // Level 5 needs 13 specific tiles to be Yellow to open [4,8]. They run
                        // from [5,1] at the top to [5,7], spread around column 5 and out to [2,3]
                        // and [8,6].
                        if (map.Tile[5, 1].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[4, 2].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[6, 2].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[2, 3].ColorChangeColor == ColorChangeTileColor.Yellow &&
                            map.Tile[5, 3].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[4, 4].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[6, 4].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[5, 5].ColorChangeColor == ColorChangeTileColor.Yellow &&
                            map.Tile[3, 5].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[7, 5].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[4, 6].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[8, 6].ColorChangeColor == ColorChangeTileColor.Yellow && map.Tile[5, 7].ColorChangeColor == ColorChangeTileColor.Yellow)
                        {
                            if (map.Tile[4, 8].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[4, 8].Type = RogueMapTileType.Floor;
                                map.SpriteMap.FadeTile(new IVector2(4, 8), 1.0f, 0.0075f);
                            }
                        }
                        else
                        {
                            if (map.Tile[4, 8].Type == RogueMapTileType.Floor)
                            {
                                map.Tile[4, 8].Type = RogueMapTileType.Pit;
                                map.SpriteMap.FadeTile(new IVector2(4, 8), 0.0f, 0.0075f);
                            }
                        }
                    }
                    if (level == 6)
                    {
                        // Level 6 needs 31 tiles to be Blue to open [9,7]. Because the constructor
                        // starts each tile as Blue, any of these tiles whose colour is never
                        // changed already meets its part of the test.
                        if (map.Tile[3, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[5, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[7, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[9, 2].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[3, 3].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 3].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[5, 3].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[7, 3].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 3].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[9, 3].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[1, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[2, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[7, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[9, 4].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[6, 5].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[7, 5].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[6, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[7, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 6].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[6, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[7, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[6, 8].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[7, 8].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 8].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[6, 9].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[7, 9].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 9].ColorChangeColor == ColorChangeTileColor.Blue)
                        {
                            if (map.Tile[9, 7].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[9, 7].Type = RogueMapTileType.Floor;
                                map.SpriteMap.FadeTile(new IVector2(9, 7), 1.0f, 0.0075f);
                            }
                        }
                        else
                        {
                            if (map.Tile[9, 7].Type == RogueMapTileType.Floor)
                            {
                                map.Tile[9, 7].Type = RogueMapTileType.Pit;
                                map.SpriteMap.FadeTile(new IVector2(9, 7), 0.0f, 0.0075f);
                            }
                        }
                    }
                    if (level == 7)
                    {
                        // Level 7 needs 34 Red tiles in four groups to open [11,5]: columns 5–8 of
                        // rows 1–2, columns 3–5 of rows 4–6, columns 8–10 of rows 4–6, and columns
                        // 5–8 of rows 8–9. The target lies right of the group at columns 8–10.
                        if (map.Tile[5, 1].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[6, 1].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[7, 1].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[8, 1].ColorChangeColor == ColorChangeTileColor.Red &&
                            map.Tile[5, 2].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[6, 2].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[7, 2].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[8, 2].ColorChangeColor == ColorChangeTileColor.Red &&
                            map.Tile[3, 4].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[4, 4].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[5, 4].ColorChangeColor == ColorChangeTileColor.Red &&
                            map.Tile[8, 4].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[9, 4].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[10, 4].ColorChangeColor == ColorChangeTileColor.Red &&
                            map.Tile[3, 5].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[4, 5].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[5, 5].ColorChangeColor == ColorChangeTileColor.Red &&
                            map.Tile[8, 5].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[9, 5].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[10, 5].ColorChangeColor == ColorChangeTileColor.Red &&
                            map.Tile[3, 6].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[4, 6].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[5, 6].ColorChangeColor == ColorChangeTileColor.Red &&
                            map.Tile[8, 6].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[9, 6].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[10, 6].ColorChangeColor == ColorChangeTileColor.Red &&
                            map.Tile[5, 8].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[6, 8].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[7, 8].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[8, 8].ColorChangeColor == ColorChangeTileColor.Red &&
                            map.Tile[5, 9].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[6, 9].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[7, 9].ColorChangeColor == ColorChangeTileColor.Red && map.Tile[8, 9].ColorChangeColor == ColorChangeTileColor.Red)
                        {
                            if (map.Tile[11, 5].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[11, 5].Type = RogueMapTileType.Floor;
                                map.SpriteMap.FadeTile(new IVector2(11, 5), 1.0f, 0.0075f);
                            }
                        }
                        else
                        {
                            if (map.Tile[11, 5].Type == RogueMapTileType.Floor)
                            {
                                map.Tile[11, 5].Type = RogueMapTileType.Pit;
                                map.SpriteMap.FadeTile(new IVector2(11, 5), 0.0f, 0.0075f);
                            }
                        }
                    }
                    if (level == 8)
                    {
                        // Level 8 needs 50 listed tiles to be Orange to open [9,2]. They are
                        // mostly in columns 2–4 and 6–10 across rows 3 to 11.
                        if (map.Tile[2, 3].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[3, 3].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[4, 3].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[6, 3].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[8, 3].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[9, 3].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[10, 3].ColorChangeColor == ColorChangeTileColor.Orange &&
                            map.Tile[2, 4].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[3, 4].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[4, 4].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[6, 4].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[8, 4].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[9, 4].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[10, 4].ColorChangeColor == ColorChangeTileColor.Orange &&
                            map.Tile[2, 5].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[3, 5].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[4, 5].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[6, 5].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[8, 5].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[9, 5].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[10, 5].ColorChangeColor == ColorChangeTileColor.Orange &&
                            map.Tile[2, 6].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[3, 6].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[4, 6].ColorChangeColor == ColorChangeTileColor.Orange &&
                            map.Tile[2, 7].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[3, 7].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[4, 7].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[8, 7].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[9, 7].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[10, 7].ColorChangeColor == ColorChangeTileColor.Orange &&
                            map.Tile[2, 9].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[3, 9].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[4, 9].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[6, 9].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[7, 9].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[8, 9].ColorChangeColor == ColorChangeTileColor.Orange &&
                            map.Tile[2, 10].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[3, 10].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[4, 10].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[6, 10].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[7, 10].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[8, 10].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[9, 10].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[10, 10].ColorChangeColor == ColorChangeTileColor.Orange &&
                            map.Tile[2, 11].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[3, 11].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[4, 11].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[8, 11].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[9, 11].ColorChangeColor == ColorChangeTileColor.Orange && map.Tile[10, 11].ColorChangeColor == ColorChangeTileColor.Orange)
                        {
                            if (map.Tile[9, 2].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[9, 2].Type = RogueMapTileType.Floor;
                                map.SpriteMap.FadeTile(new IVector2(9, 2), 1.0f, 0.0075f);
                            }
                        }
                        else
                        {
                            if (map.Tile[9, 2].Type == RogueMapTileType.Floor)
                            {
                                map.Tile[9, 2].Type = RogueMapTileType.Pit;
                                map.SpriteMap.FadeTile(new IVector2(9, 2), 0.0f, 0.0075f);
                            }
                        }
                    }
                    if (level == 9)
                    {
                        // Level 9 needs 53 different tiles to be Blue to open [12,4]. They cover
                        // rows 1 to 7, and columns 1–4 of rows 3–5 are tested in full. The target
                        // [12,4] is not itself in the list.
                        if (map.Tile[3, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[5, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[6, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[7, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[9, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[10, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[11, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[12, 1].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[13, 1].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[3, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[6, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[9, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[10, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[11, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[12, 2].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[13, 2].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[1, 3].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[2, 3].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[3, 3].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 3].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[1, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[2, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[3, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 4].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[1, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[2, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[3, 4].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 4].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[1, 5].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[2, 5].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[3, 5].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 5].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[1, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[2, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[3, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[6, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[9, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[10, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[11, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[12, 6].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[13, 6].ColorChangeColor == ColorChangeTileColor.Blue &&
                            map.Tile[1, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[2, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[3, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[4, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[8, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[9, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[10, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[11, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[12, 7].ColorChangeColor == ColorChangeTileColor.Blue && map.Tile[13, 7].ColorChangeColor == ColorChangeTileColor.Blue)
                        {
                            if (map.Tile[12, 4].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[12, 4].Type = RogueMapTileType.Floor;
                                map.SpriteMap.FadeTile(new IVector2(12, 4), 1.0f, 0.0075f);
                            }
                        }
                        else
                        {
                            if (map.Tile[12, 4].Type == RogueMapTileType.Floor)
                            {
                                map.Tile[12, 4].Type = RogueMapTileType.Pit;
                                map.SpriteMap.FadeTile(new IVector2(12, 4), 0.0f, 0.0075f);
                            }
                        }
                    }
                    // Level 10 checks switches rather than colours, with the same OffRight scan as
                    // dungeon 2, and opens [20,5]. No branch closes it.
                    if (level == 10)
                    {
                        Boolean allSwitchesOn = true;

                        foreach (RoguePuzzleMapTileData Tile in map.Tile)
                        {
                            if (Tile.BST != ButtonSwitchToggle.None)
                            {
                                if (Tile.BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        // The opening happens once. After [20,5] becomes Floor, the Pit test fails
                        // and this block does nothing more, even if a switch later goes back to
                        // OffRight.
                        if (allSwitchesOn && map.Tile[20, 5].Type == RogueMapTileType.Pit)
                        {
                            // The fade starts before the fields change. This level also sets the
                            // Floor flag to true along with Type, so the tile also passes
                            // Floor-flag checks such as the one in dungeon 3 level 10.
                            map.SpriteMap.FadeTile(new IVector2(20, 5), 1.0f, 0.0075f);
                            map.Tile[20, 5].Floor = true;
                            map.Tile[20, 5].Type = RogueMapTileType.Floor;
                            // A new dialogue event is placed on the opened tile. In the same call
                            // the object named Boss05 has Alive set to false, and the cast needs
                            // that object to be a RoguePuzzleBoss05.
                            map.Tile[20, 5].Event = new RoguePuzzleEvent(this, RoguePuzzleEventType.Dialogue, "EnigmaDungeonsLevel05-10DialogueB");
                            ((RoguePuzzleBoss05)GameManager.SearchForFirstObjectName("Boss05")).Alive = false;
                        }
                    }
                }

                // Dungeon 6 mixes three kinds of rule: whole-map switch scans on levels 1, 2, 4,
                // 7, 8 and 9; one switch plus a colour pattern on level 3; and crystal tracking on
                // level 10. Levels 5 and 6 have no block.
                if (dungeon == 6)
                {
                    if (level == 1)
                    {
                        Boolean allSwitchesOn = true;

                        foreach (RoguePuzzleMapTileData Tile in map.Tile)
                        {
                            if (Tile.BST != ButtonSwitchToggle.None)
                            {
                                if (Tile.BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        if (allSwitchesOn)
                        {
                            // Level 1 opens [5,1] to Exit when no BST tile on the map is OffRight,
                            // and plays animation 1.
                            if (map.Tile[5, 1].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[5, 1].Type = RogueMapTileType.Exit;
                                map.Tile[5, 1].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[5, 1].Sprite1.Animation.Play();
                                map.Tile[5, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[5, 1].Type == RogueMapTileType.Floor)
                        {
                            map.Tile[5, 1].Type = RogueMapTileType.Pit;
                            map.Tile[5, 1].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[5, 1].Sprite1.Animation.Play();
                            map.Tile[5, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 2)
                    {
                        Boolean allSwitchesOn = true;

                        foreach (RoguePuzzleMapTileData Tile in map.Tile)
                        {
                            if (Tile.BST != ButtonSwitchToggle.None)
                            {
                                if (Tile.BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        if (allSwitchesOn)
                        {
                            // Level 2 uses the same all-switches rule as level 1 to open [7,1].
                            if (map.Tile[7, 1].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[7, 1].Type = RogueMapTileType.Exit;
                                map.Tile[7, 1].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[7, 1].Sprite1.Animation.Play();
                                map.Tile[7, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[7, 1].Type == RogueMapTileType.Floor)
                        {
                            map.Tile[7, 1].Type = RogueMapTileType.Pit;
                            map.Tile[7, 1].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[7, 1].Sprite1.Animation.Play();
                            map.Tile[7, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 3)
                    {
                        // Level 3 needs [10,6] in OnDown and also 34 listed tiles in Purple to
                        // open [11,4]. The switch is tested first, so while it is not down, none
                        // of the colours are read.
                        if (map.Tile[10, 6].BSTS == ButtonSwitchToggleState.OnDown && map.Tile[4, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[5, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[6, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[7, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[8, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[9, 1].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[10, 1].ColorChangeColor == ColorChangeTileColor.Purple
                         && map.Tile[4, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[5, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[6, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[7, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[8, 2].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[10, 2].ColorChangeColor == ColorChangeTileColor.Purple
                         && map.Tile[5, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[6, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[7, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[8, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[9, 3].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[10, 3].ColorChangeColor == ColorChangeTileColor.Purple
                         && map.Tile[5, 4].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[9, 4].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[10, 4].ColorChangeColor == ColorChangeTileColor.Purple
                         && map.Tile[4, 5].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[5, 5].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[9, 5].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[10, 5].ColorChangeColor == ColorChangeTileColor.Purple
                         && map.Tile[4, 6].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[5, 6].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[6, 6].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[8, 6].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[9, 6].ColorChangeColor == ColorChangeTileColor.Purple
                         && map.Tile[4, 7].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[5, 7].ColorChangeColor == ColorChangeTileColor.Purple && map.Tile[6, 7].ColorChangeColor == ColorChangeTileColor.Purple)
                        {
                            if (map.Tile[11, 4].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[11, 4].Type = RogueMapTileType.Exit;
                                map.Tile[11, 4].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[11, 4].Sprite1.Animation.Play();
                                map.Tile[11, 4].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[11, 4].Type == RogueMapTileType.Floor)
                        {
                            map.Tile[11, 4].Type = RogueMapTileType.Pit;
                            map.Tile[11, 4].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[11, 4].Sprite1.Animation.Play();
                            map.Tile[11, 4].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 4)
                    {
                        Boolean allSwitchesOn = true;

                        foreach (RoguePuzzleMapTileData Tile in map.Tile)
                        {
                            if (Tile.BST != ButtonSwitchToggle.None)
                            {
                                if (Tile.BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        if (allSwitchesOn)
                        {
                            // Level 4 opens [23,5] when no BST tile is OffRight. Index 23 means
                            // this map must be at least 24 columns wide.
                            if (map.Tile[23, 5].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[23, 5].Type = RogueMapTileType.Exit;
                                map.Tile[23, 5].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[23, 5].Sprite1.Animation.Play();
                                map.Tile[23, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[23, 5].Type == RogueMapTileType.Floor)
                        {
                            map.Tile[23, 5].Type = RogueMapTileType.Pit;
                            map.Tile[23, 5].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[23, 5].Sprite1.Animation.Play();
                            map.Tile[23, 5].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 7)
                    {
                        Boolean allSwitchesOn = true;

                        foreach (RoguePuzzleMapTileData Tile in map.Tile)
                        {
                            if (Tile.BST != ButtonSwitchToggle.None)
                            {
                                if (Tile.BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        if (allSwitchesOn)
                        {
                            // Level 7 opens [5,12] under the all-switches rule. Row 12 means the
                            // map needs at least 13 rows.
                            if (map.Tile[5, 12].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[5, 12].Type = RogueMapTileType.Exit;
                                map.Tile[5, 12].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[5, 12].Sprite1.Animation.Play();
                                map.Tile[5, 12].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[5, 12].Type == RogueMapTileType.Floor)
                        {
                            map.Tile[5, 12].Type = RogueMapTileType.Pit;
                            map.Tile[5, 12].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[5, 12].Sprite1.Animation.Play();
                            map.Tile[5, 12].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 8)
                    {
                        Boolean allSwitchesOn = true;

                        foreach (RoguePuzzleMapTileData Tile in map.Tile)
                        {
                            if (Tile.BST != ButtonSwitchToggle.None)
                            {
                                if (Tile.BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        if (allSwitchesOn)
                        {
                            // Level 8 opens [1,9] once the scan finds no BST tile in OffRight.
                            if (map.Tile[1, 9].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[1, 9].Type = RogueMapTileType.Exit;
                                map.Tile[1, 9].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[1, 9].Sprite1.Animation.Play();
                                map.Tile[1, 9].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[1, 9].Type == RogueMapTileType.Floor)
                        {
                            map.Tile[1, 9].Type = RogueMapTileType.Pit;
                            map.Tile[1, 9].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[1, 9].Sprite1.Animation.Play();
                            map.Tile[1, 9].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 9)
                    {
                        Boolean allSwitchesOn = true;

                        foreach (RoguePuzzleMapTileData Tile in map.Tile)
                        {
                            if (Tile.BST != ButtonSwitchToggle.None)
                            {
                                if (Tile.BSTS == ButtonSwitchToggleState.OffRight)
                                {
                                    allSwitchesOn = false;
                                }
                            }
                        }

                        if (allSwitchesOn)
                        {
                            // Level 9 opens [1,1] under the same rule. The exit sits at the lowest
                            // non-zero index on both axes.
                            if (map.Tile[1, 1].Type == RogueMapTileType.Pit)
                            {
                                map.Tile[1, 1].Type = RogueMapTileType.Exit;
                                map.Tile[1, 1].Sprite1.Animation.ChangeAnimation(1, true);
                                map.Tile[1, 1].Sprite1.Animation.Play();
                                map.Tile[1, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                            }
                        }
                        else if (map.Tile[1, 1].Type == RogueMapTileType.Floor)
                        {
                            map.Tile[1, 1].Type = RogueMapTileType.Pit;
                            map.Tile[1, 1].Sprite1.Animation.ChangeAnimation(0, true);
                            map.Tile[1, 1].Sprite1.Animation.Play();
                            map.Tile[1, 1].Sprite1.Animation.PauseAtEndOfAnimation = true;
                        }
                    }
                    if (level == 10)
                    {
                        // Level 10 compares the player's tile with five groups of three positions.
                        // Each group is the two tiles on either side of a centre plus the tile
                        // next to that centre, for example (19,1), (21,1) and (20,2) around
                        // (20,1). Standing on any of them makes that group's crystal visible. The
                        // chain is else-if, so at most one crystal is shown per call, and nothing
                        // here hides a crystal again.
                        if (playerAvatar.MapPosition == new IVector2(19, 1) || playerAvatar.MapPosition == new IVector2(21, 1) || playerAvatar.MapPosition == new IVector2(20, 2))
                        {
                            ((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal01")).Visible = true;
                        }
                        else if (playerAvatar.MapPosition == new IVector2(13, 1) || playerAvatar.MapPosition == new IVector2(15, 1) || playerAvatar.MapPosition == new IVector2(14, 2))
                        {
                            ((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal02")).Visible = true;
                        }
                        else if (playerAvatar.MapPosition == new IVector2(7, 1) || playerAvatar.MapPosition == new IVector2(9, 1) || playerAvatar.MapPosition == new IVector2(8, 2))
                        {
                            ((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal03")).Visible = true;
                        }
                        else if (playerAvatar.MapPosition == new IVector2(4, 12) || playerAvatar.MapPosition == new IVector2(6, 12) || playerAvatar.MapPosition == new IVector2(5, 11))
                        {
                            ((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal04")).Visible = true;
                        }
                        else if (playerAvatar.MapPosition == new IVector2(10, 12) || playerAvatar.MapPosition == new IVector2(12, 12) || playerAvatar.MapPosition == new IVector2(11, 11))
                        {
                            ((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal05")).Visible = true;
                        }

                        // Looks up all five crystal objects by name and requires each to be
                        // visible and [2,3] to have no event. The && chain stops at the first
                        // hidden crystal. The null check makes the event get attached once, as
                        // long as nothing clears [2,3].Event afterwards.
                        if (((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal01")).Visible &&
                            ((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal02")).Visible &&
                            ((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal03")).Visible &&
                            ((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal04")).Visible &&
                            ((MRPGDrawableObject)GameManager.SearchForFirstObjectName("crystal05")).Visible && map.Tile[2, 3].Event == null)
                        {
                            // The new dialogue event is built with this controller and a key
                            // string, then stored on [2,3]. That tile is not one of the crystal
                            // positions tested above.
                            RoguePuzzleEvent Event = new RoguePuzzleEvent(this, RoguePuzzleEventType.Dialogue, "EnigmaDungeonsLevel06-10DialogueB");
                            map.Tile[2, 3].Event = Event;
                        }
                    }
                }
            }
        }
    }
}
