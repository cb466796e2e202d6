/*
 * Spreads fire across the rogue puzzle map and drives the flame sprite animations.
 * RaiseFlameInitial starts from active flame pillars and from flame pillar avatars standing on
 * ignition points. It calls CheckIgniteFlameWall, which recurses through connected flame walls and
 * marks them FlameActive, and then starts the Burning animation on every lit wall spout and
 * pillar. RaiseFlames moves each lit sprite from an out or finishing state through Erupting into
 * Burning, keeps the Fire sound going meanwhile, and reports whether everything has settled. The
 * FlameActive flags on the map tiles are the state these methods share, while currentProcess and
 * inputAllowed form a separate step counter.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MRPG.RoguePuzzle {
    /// <summary>
    /// Controls logic of the rogue puzzle
    /// </summary>
    public partial class RoguePuzzleController : MRPGObject {
        /// <summary>
        /// Check for flame walls that need to be lit, starting at the original flame pillar of the solution
        /// </summary>
        /// <param name="x">X coord on map</param>
        /// <param name="y">Y coord on map</param>
        /// <param name="direction">direction to check based on enum order</param>
        private void CheckIgniteFlameWall(int x, int y, int direction) {
            // direction is the side of this tile the fire arrives from, in FlameWallSpouts order:
            // 0 up, 1 left, 2 right, 3 down. A wall lights only if its spout on that side is set.
            if (map.Tile[x, y].Type == RogueMapTileType.Flame) {
                // Skipping walls that are already lit ends the recursion, so rings of connected
                // walls terminate instead of looping forever.
                if (!map.Tile[x, y].FlameActive) {
                    if (map.Tile[x, y].FlameWallSpouts[direction]) {
                        // The flag is set before spreading, so a neighbour that points back at
                        // this tile finds it already lit and stops.
                        map.Tile[x, y].FlameActive = true;

                        // Each set spout passes fire to the neighbour on that side with the
                        // opposite index (3 - i), so that neighbour must have a spout facing back.
                        // Example: a lit tile at (4,5) with spout 2 calls (5,5) with direction 1,
                        // and (5,5) lights only if its left spout is set.
                        if (map.Tile[x, y].FlameWallSpouts[0]) {
                            CheckIgniteFlameWall(x, y - 1, 3);
                        }
                        if (map.Tile[x, y].FlameWallSpouts[1]) {
                            CheckIgniteFlameWall(x - 1, y, 2);
                        }
                        if (map.Tile[x, y].FlameWallSpouts[2]) {
                            CheckIgniteFlameWall(x + 1, y, 1);
                        }
                        if (map.Tile[x, y].FlameWallSpouts[3]) {
                            CheckIgniteFlameWall(x, y + 1, 0);
                        }
                    }
                }
            }
            else if (map.Tile[x, y].Type == RogueMapTileType.FlamePillar) {
                // A pillar reached through walls is only marked active here. It spreads its own
                // fire only when RaiseFlameInitial's scan later reaches it as an active pillar.
                map.Tile[x, y].FlameActive = true;
            }
        }

        /// <summary>
        /// Set initial flame animations
        /// </summary>
        public void RaiseFlameInitial() {
            // Check if any flame pillars are already active & their adjacent walls
            // Also check ignition points that contain flame pillars
            for (int j = 0; j <= 20; j++) {
                // The whole scan repeats 21 times (j from 0 to 20). This lets pillars that were
                // lit through walls during one pass spread their own fire on a following pass.
                for (int x = 0; x < map.TileCount.X; x++) {
                    for (int y = 0; y < map.TileCount.Y; y++) {
                        if (map.Tile[x, y].Type == RogueMapTileType.FlamePillar) {
                            // Only pillars already active are sources; an inactive pillar starts
                            // nothing until a wall chain reaches it.
                            if (map.Tile[x, y].FlameActive) {
                                // Up
                                CheckIgniteFlameWall(x, y-1, 3);

                                // Left
                                CheckIgniteFlameWall(x-1, y, 2);

                                // Right
                                CheckIgniteFlameWall(x+1, y, 1);

                                // Down
                                CheckIgniteFlameWall(x, y+1, 0);
                            }
                        }
                        else if (map.Tile[x, y].Type == RogueMapTileType.FlameIgnitionPoint) {
                            // An ignition point acts as a source only while a FlamePillar avatar
                            // stands on it. The tile records that avatar's ID as its occupant, and
                            // the tile's own FlameActive flag is not consulted.
                            foreach (RoguePuzzleAvatar avo in occupants) {
                                if (avo.Type == RoguePuzzleAvatarType.FlamePillar) {
                                    if (avo.MapPosition == new IVector2(x, y)) {
                                        map.Tile[x, y].occupant = avo.ID;

                                        // Up
                                        CheckIgniteFlameWall(x, y-1, 3);

                                        // Left
                                        CheckIgniteFlameWall(x-1, y, 2);

                                        // Right
                                        CheckIgniteFlameWall(x+1, y, 1);

                                        // Down
                                        CheckIgniteFlameWall(x, y+1, 0);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Set initial flame sprite animations
            for (int i = 0; i < map.TileCount.X; i++) {
                // This pass runs after all propagation passes, so every wall and pillar lit above
                // gets its animation started.
                for (int j = 0; j < map.TileCount.Y; j++) {
                    if (map.Tile[i, j].Type == RogueMapTileType.Flame) {
                        if (map.Tile[i, j].FlameActive) {
                            // Only spouts that are set get a sprite started; unset sides stay as
                            // they are.
                            for (int k = 0; k <= 4; k++) {
                                if (map.Tile[i, j].FlameWallSpouts[k]) {
                                    // PlayRandomStart gives each sprite its own starting frame, so
                                    // neighbouring flames are out of step. Clearing
                                    // PauseAtEndOfAnimation keeps Burning from stopping on its
                                    // last frame.
                                    map.Tile[i, j].FlameSprites[k].Animation.PlayRandomStart((int)GameProperties.FllameWallAnimationKeys.Burning);
                                    map.Tile[i, j].FlameSprites[k].Animation.PauseAtEndOfAnimation = false;
                                }
                            }
                        }
                    }
                    else if (map.Tile[i, j].Type == RogueMapTileType.FlamePillar) {
                        if (map.Tile[i, j].FlameActive) {
                            // Active pillars get the same treatment on their single sprite,
                            // Sprite1.
                            map.Tile[i, j].Sprite1.Animation.PlayRandomStart((int)GameProperties.FllamePillarAnimationKeys.Burning);
                            map.Tile[i, j].Sprite1.Animation.PauseAtEndOfAnimation = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Checks flame walls for raising and/or lowering over time
        /// </summary>
        /// <returns>If all flame walls are finished with animations, returns true</returns>
        private bool RaiseFlames() {
            // Starts true and is cleared by any lit sprite that is restarted or still mid-eruption
            // on this call. Sprites in any other state count as settled.
            bool animationsFinished = true;

            for (int i = 0; i < map.TileCount.X; i++) {
                for (int j = 0; j < map.TileCount.Y; j++) {
                    if (map.Tile[i, j].Type == RogueMapTileType.Flame) {
                        if (map.Tile[i, j].FlameActive) {
                            for (int k = 0; k <= 4; k++) {
                                if (map.Tile[i, j].FlameWallSpouts[k]) {
                                    // A lit wall spout that is Extinguished or FinishBurning is
                                    // restarted into Erupting, and this call reports unfinished.
                                    if (map.Tile[i, j].FlameSprites[k].Animation.CurrentAnimation == (int)GameProperties.FllameWallAnimationKeys.Extinguished
                                        || map.Tile[i, j].FlameSprites[k].Animation.CurrentAnimation == (int)GameProperties.FllameWallAnimationKeys.FinishBurning) {
                                        animationsFinished = false;
                                        map.Tile[i, j].FlameSprites[k].Animation.Play((int)GameProperties.FllameWallAnimationKeys.Erupting, true);
                                    }
                                    else if (map.Tile[i, j].FlameSprites[k].Animation.CurrentAnimation == (int)GameProperties.FllameWallAnimationKeys.Erupting) {
                                        // Erupting hands over to Burning only on its last frame.
                                        // The call that makes the switch does not mark itself
                                        // unfinished, so repeated calls move each spout from out,
                                        // to Erupting, to Burning.
                                        if (map.Tile[i, j].FlameSprites[k].Animation.IsLastFrame()) {
                                            map.Tile[i, j].FlameSprites[k].Animation.PlayRandomStart((int)GameProperties.FllameWallAnimationKeys.Burning);
                                            map.Tile[i, j].FlameSprites[k].Animation.PauseAtEndOfAnimation = false;
                                        }
                                        else {
                                            animationsFinished = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else if (map.Tile[i, j].Type == RogueMapTileType.FlamePillar) {
                        if (map.Tile[i, j].FlameActive) {
                            // A pillar paused in Erupting is replayed with pausing turned off. One
                            // on its last frame moves to Burning, and any other frame keeps the
                            // result false.
                            if (map.Tile[i, j].Sprite1.Animation.CurrentAnimation == (int)GameProperties.FllamePillarAnimationKeys.Erupting) {
                                if (map.Tile[i, j].Sprite1.Animation.IsPaused()) {
                                    map.Tile[i, j].Sprite1.Animation.Play((int)GameProperties.FllamePillarAnimationKeys.Erupting, true);
                                    map.Tile[i, j].Sprite1.Animation.PauseAtEndOfAnimation = false;
                                    animationsFinished = false;
                                }
                                else if (map.Tile[i, j].Sprite1.Animation.IsLastFrame()) {
                                    map.Tile[i, j].Sprite1.Animation.PlayRandomStart((int)GameProperties.FllamePillarAnimationKeys.Burning);
                                    map.Tile[i, j].Sprite1.Animation.PauseAtEndOfAnimation = false;
                                }
                                else {
                                    animationsFinished = false;
                                }
                            }
                            else if (map.Tile[i, j].Sprite1.Animation.CurrentAnimation == (int)GameProperties.FllamePillarAnimationKeys.FinishExtinguishing) {
                                // A lit pillar that has finished extinguishing erupts again, so
                                // the pillar follows the same out, Erupting, Burning path as the
                                // walls.
                                map.Tile[i, j].Sprite1.Animation.Play((int)GameProperties.FllamePillarAnimationKeys.Erupting, true);
                                map.Tile[i, j].Sprite1.Animation.PauseAtEndOfAnimation = false;
                                animationsFinished = false;
                            }
                        }
                    }
                }
            }

            // While anything is still changing, the Fire effect is resumed if it already exists
            // and started otherwise. Nothing here stops it once all sprites have settled.
            if (!animationsFinished) {
                if (AudioManager.SoundEffectExists("Fire")) {
                    AudioManager.ResumeSoundEffect("Fire");
                }
                else {
                    AudioManager.PlaySoundEffect("Fire");
                }
            }

            return animationsFinished;
        }

        /// <summary>
        /// Increments the process starter
        /// </summary>
        public void ChangeToNextProcess() {
            // currentProcess counts steps upward one at a time; InvalidMovement is what puts it
            // back to 0.
            currentProcess += 1;
        }

        /// <summary>
        /// if invalid movement occurs, reset process starter to 0
        /// </summary>
        public void InvalidMovement() {
            // Resetting the step counter and setting inputAllowed back to true lets the player
            // move again after a rejected move.
            currentProcess = 0;

            inputAllowed = true;
        }

        private void PrintLevelCode() {
            Console.WriteLine(MovementSolveCode);
            string s = "";

            // The label reads "Level <Dungeon> <Level> : " followed by each solve move, each with
            // a space in front of it.
            s = "Level " + Dungeon.ToString() + " " + Level.ToString() + " : ";
            foreach (string move in MovementSolveCode) {
                s += " " + move;
            }
        }
    }
}
