/*
 * Works out, for one monster avatar per call, which neighbouring cell it will claim this turn, and
 * writes the answer into that avatar's MapPositionPotential, Direction and StayThisTurn. Up-down
 * monsters try the cell ahead on the Y axis and then the opposite one; left-right monsters do the
 * same on the X axis; a monster with no usable cell stays where it is. A cell is usable when its
 * map tile is floor, is not a pit and has no active flame, and a scan over the shared occupants
 * list finds no clash with another avatar. Other avatars' MapPositionPotential values are read as
 * they stand at the time of the call, so the result depends on which avatars were settled before
 * this one.
 */
#region Using Statements
using System;
using MRPG.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion
namespace MRPG.RoguePuzzle
{
    public partial class RoguePuzzleController : MRPGObject
    {
        #region Private

        /// <summary>
        /// Rewrites one avatar's planned move in place and returns nothing. Only that avatar is
        /// written; map.Tile and every other entry of occupants are only read. Types not listed in
        /// the switch leave the avatar untouched, and so do MonsterCW and MonsterCC. The avatar's
        /// MapPosition must have neighbours inside map.Tile on the axis it patrols, because the X
        /// or Y index is shifted by one and used with no range check.
        /// </summary>
        private void CorrectSpecificMonsterPotentialMovement(RoguePuzzleAvatar occupant)
        {
            // The avatar type picks the patrol rule, and the direction kept from the previous call
            // picks which way is tried first.
            switch (occupant.Type)
            {
                // Up-down patrol. The facing direction is tried first and the opposite direction
                // second. For example, a monster at (5,3) facing Up tries (5,2), then (5,4), then
                // stays at (5,3). A MonsterUD whose Direction is neither Up nor Down matches
                // neither block below and keeps whatever potential it already had.
                case RoguePuzzleAvatarType.MonsterUD:

                    // Facing Up. Y - 1 is the cell above, which matches the Up direction written
                    // when that cell is taken.
                    if (occupant.Direction == RoguePuzzleDirection.Up)
                    {
                        // Starts true and only the loop can turn it false, so a single clash with
                        // any one avatar is enough to refuse the cell. The loop always runs to the
                        // end; finishing it does not change the outcome.
                        bool canMove = true;

                        // set position to current
                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition);

                        // try up
                        if (map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1].Floor && map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1].FlameActive)
                        {
                            // Reached only when the tile above is floor, is not a pit and has no
                            // active flame. The potential was just reset to MapPosition, so
                            // (potential X, potential Y - 1) is the same cell as the real position
                            // shifted up. Every other avatar is tested three ways against that
                            // target.
                            foreach (RoguePuzzleAvatar any in occupants)
                            {
                                // Skips the monster itself, so it cannot clash with its own entry
                                // in occupants.
                                if (occupant != any)
                                {
                                    // Avatars of type None are ignored by this claim test only.
                                    // The swap test below has no type filter and still examines
                                    // them.
                                    if (any.Type != RoguePuzzleAvatarType.None)
                                    {
                                        // Snakes are left to the snake test below, which looks at
                                        // a snake's current cell instead of its planned one.
                                        if (any.Type != RoguePuzzleAvatarType.Snake)
                                        {
                                            // Claim clash: another avatar already plans to end its
                                            // turn on the target. For example, a monster at (5,3)
                                            // targeting (5,2) is refused if any non-snake,
                                            // non-None avatar has MapPositionPotential (5,2),
                                            // whether that avatar is standing there or moving in.
                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1), any.MapPositionPotential))
                                            {
                                                // Once false, no later avatar in the loop can set it
                                                // back to true.
                                                canMove = false;
                                            }
                                        }
                                    }
                                }

                                // Swap test, applied to every other avatar regardless of its type.
                                if (occupant != any)
                                {
                                    // was new pot
                                    if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                    {
                                        // Head-on swap: the other avatar plans to step into this
                                        // monster's cell and currently stands on the target, so
                                        // the two would pass through each other. For example, a
                                        // monster at (5,3) targeting (5,2) is refused when the
                                        // other is at (5,2) planning (5,3). If the other is at
                                        // (5,2) but planning (6,2), this test passes and the claim
                                        // test alone decides.
                                        if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1), any.MapPosition))
                                        {
                                            canMove = false;
                                        }
                                    }
                                }

                                // Snake test, the only test that uses a snake's current cell.
                                if (occupant != any)
                                {
                                    // is snake
                                    if (any.Type == RoguePuzzleAvatarType.Snake)
                                    {
                                        // === swapable

                                        if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1), any.MapPosition))
                                        {
                                            // all snake segments end up in new location
                                            if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                            {
                                                // A snake on the target cell blocks only while it is
                                                // moving, meaning its MapPosition and
                                                // MapPositionPotential differ. A snake standing
                                                // still on the target, with equal positions, trips
                                                // neither this test nor the claim test, which skips
                                                // snakes. So a still snake does not stop the monster
                                                // here.
                                                canMove = false;
                                            }
                                        }
                                    }
                                }
                            }

                            // The upward cell passed every test. The potential becomes the cell
                            // above the real position, the direction stays Up, and StayThisTurn is
                            // cleared so that a stay flag set earlier does not remain.
                            if (canMove)
                            {
                                // set new direction and pos
                                occupant.Direction = RoguePuzzleDirection.Up;
                                // Built from MapPosition, which equals the potential at this
                                // point. For example, (5,3) gives (5,2).
                                occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X, occupant.MapPosition.Y - 1);
                                occupant.StayThisTurn = false;
                            }
                            else
                            {
                                // try down
                                if (map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1].Floor && map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1].FlameActive)
                                {
                                    // Set back to true because the upward scan left it false. The
                                    // downward cell is judged from a fresh start.
                                    canMove = true;

                                    // The same three tests as above, now against the cell below at
                                    // Y + 1. Claims are still read from other avatars as they
                                    // stand, so an avatar that already planned to enter (5,4)
                                    // blocks this fallback as well.
                                    foreach (RoguePuzzleAvatar any in occupants)
                                    {
                                        if (occupant != any)
                                        {
                                            if (any.Type != RoguePuzzleAvatarType.None)
                                            {
                                                if (any.Type != RoguePuzzleAvatarType.Snake)
                                                {
                                                    // Claim clash on the cell below: a non-snake,
                                                    // non-None avatar plans to end at (X, Y + 1).
                                                    if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1), any.MapPositionPotential))
                                                    {
                                                        canMove = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (occupant != any)
                                        {
                                            // was new pot
                                            if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                            {
                                                // Head-on swap on the cell below: the other avatar
                                                // stands at Y + 1 and plans to enter this monster's
                                                // current cell.
                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1), any.MapPosition))
                                                {
                                                    canMove = false;
                                                }
                                            }
                                        }

                                        if (occupant != any)
                                        {
                                            // is snake
                                            if (any.Type == RoguePuzzleAvatarType.Snake)
                                            {
                                                // === swapable

                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1), any.MapPosition))
                                                {
                                                    // all snake segments end up in new location
                                                    if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                                    {
                                                        // A moving snake standing on the cell below blocks
                                                        // the turn-around too.
                                                        canMove = false;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The turn-around succeeded. The monster now faces Down, and
                                    // the Down block that follows in this same call re-checks it.
                                    if (canMove)
                                    {
                                        // set new direction and pos
                                        occupant.Direction = RoguePuzzleDirection.Down;
                                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X, occupant.MapPosition.Y + 1);
                                        occupant.StayThisTurn = false;
                                    }
                                    else
                                    {
                                        // stay
                                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                        // Avatars refused both up and down. The potential returns
                                        // to the current cell and StayThisTurn is set. Direction
                                        // is still Up, so the next call tries Up first again.
                                        occupant.StayThisTurn = true;
                                    }
                                }
                                else
                                {
                                    // stay
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                    // Up was refused by an avatar and the tile below is not
                                    // passable terrain, so the monster stays, still facing Up.
                                    occupant.StayThisTurn = true;
                                }
                            }
                        }
                        else
                        {
                            // try down
                            if (map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1].Floor && map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1].FlameActive)
                            {
                                // The tile above is not passable (not floor, a pit, or burning),
                                // so no avatar tests are run for it and the monster goes straight
                                // to Down. canMove is still true from its start value; this line
                                // only restates it.
                                canMove = true;

                                // Scan for the cell below, reached because the terrain above
                                // failed rather than because of another avatar.
                                foreach (RoguePuzzleAvatar any in occupants)
                                {
                                    if (occupant != any)
                                    {
                                        if (any.Type != RoguePuzzleAvatarType.None)
                                        {
                                            if (any.Type != RoguePuzzleAvatarType.Snake)
                                            {
                                                // Claim clash on the downward cell.
                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1), any.MapPositionPotential))
                                                {
                                                    canMove = false;
                                                }
                                            }
                                        }
                                    }

                                    if (occupant != any)
                                    {
                                        // was new pot
                                        if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                            {
                                            // For example, a monster at (5,3) whose target is
                                            // (5,4) is refused when another avatar stands at (5,4)
                                            // and plans (5,3).
                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1), any.MapPosition))
                                            {
                                                canMove = false;
                                            }
                                        }
                                    }

                                    if (occupant != any)
                                    {
                                        // is snake
                                        if (any.Type == RoguePuzzleAvatarType.Snake)
                                        {
                                            // === swapable

                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1), any.MapPosition))
                                            {
                                                // all snake segments end up in new location
                                                if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                                {
                                                    // A snake that is moving and currently occupies (X,
                                                    // Y + 1) blocks.
                                                    canMove = false;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Reversal after the terrain above failed. The monster faces Down
                                // from now on, and the Down block below re-checks it in this call.
                                if (canMove)
                                {
                                    // set new direction and pos
                                    occupant.Direction = RoguePuzzleDirection.Down;
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X, occupant.MapPosition.Y + 1);
                                    occupant.StayThisTurn = false;
                                }
                                else
                                {
                                    // stay
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                    // Impassable terrain above and an avatar clash below: the
                                    // monster stays in place, facing Up.
                                    occupant.StayThisTurn = true;
                                }
                            }
                            else
                            {
                                // stay
                                occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                // Neither neighbour on the Y axis is passable terrain. The monster
                                // stays facing Up on every call until one of those tiles changes.
                                occupant.StayThisTurn = true;
                            }
                        }
                    }

                    // This is a separate if, not an else, so a monster just turned Down by the Up
                    // block enters here too. Its potential is reset and the same checks run
                    // against unchanged data, so it reaches the same result as above. A monster
                    // that moved Up or stayed is still facing Up and skips this block.
                    if (occupant.Direction == RoguePuzzleDirection.Down)
                    {
                        // Facing Down. Y + 1 is tried first and Y - 1 is the fallback, mirroring
                        // the Up block.
                        bool canMove = true;

                        // set position to current
                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition);

                        // try down
                        if (map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1].Floor && map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1].FlameActive)
                        {
                            // Reached only when the tile below is floor, not a pit and not
                            // burning. Every other avatar is tested against the cell below, using
                            // the same three tests as the Up block.
                            foreach (RoguePuzzleAvatar any in occupants)
                            {
                                if (occupant != any)
                                {
                                    if (any.Type != RoguePuzzleAvatarType.None)
                                    {
                                        if (any.Type != RoguePuzzleAvatarType.Snake)
                                        {
                                            // For example, a monster at (2,7) targeting (2,8) is
                                            // refused if any non-snake, non-None avatar plans to
                                            // end at (2,8).
                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1), any.MapPositionPotential))
                                            {
                                                canMove = false;
                                            }
                                        }
                                    }
                                }

                                if (occupant != any)
                                {
                                    // was new pot
                                    if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                    {
                                        // Head-on swap: the other avatar is at (2,8) and plans to
                                        // move to (2,7).
                                        if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1), any.MapPosition))
                                        {
                                            canMove = false;
                                        }
                                    }
                                }

                                if (occupant != any)
                                {
                                    // is snake
                                    if (any.Type == RoguePuzzleAvatarType.Snake)
                                    {
                                        // === swapable

                                        if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y + 1), any.MapPosition))
                                        {
                                            // all snake segments end up in new location
                                            if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                            {
                                                // A moving snake standing on the target blocks. A
                                                // still snake there does not.
                                                canMove = false;
                                            }
                                        }
                                    }
                                }
                            }

                            // Keeps facing Down and claims the cell below.
                            if (canMove)
                            {
                                // set new direction and pos
                                occupant.Direction = RoguePuzzleDirection.Down;
                                occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X, occupant.MapPosition.Y + 1);
                                // Cleared so the monster is not held by a stay flag from an
                                // earlier call.
                                occupant.StayThisTurn = false;
                            }
                            else
                            {
                                // try up
                                if (map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1].Floor && map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1].FlameActive)
                                {
                                    // Fresh start for the upward fallback after the downward scan
                                    // refused.
                                    canMove = true;

                                    // Upward scan. An avatar that blocked the downward cell has no
                                    // effect here unless it also clashes with the cell above.
                                    foreach (RoguePuzzleAvatar any in occupants)
                                    {
                                        if (occupant != any)
                                        {
                                            if (any.Type != RoguePuzzleAvatarType.None)
                                            {
                                                if (any.Type != RoguePuzzleAvatarType.Snake)
                                                {
                                                    // Claim clash on (X, Y - 1).
                                                    if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1), any.MapPositionPotential))
                                                    {
                                                        canMove = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (occupant != any)
                                        {
                                            // was new pot
                                            if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                            {
                                                // Head-on swap with an avatar standing above that
                                                // plans to come down into this cell.
                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1), any.MapPosition))
                                                {
                                                    canMove = false;
                                                }
                                            }
                                        }

                                        if (occupant != any)
                                        {
                                            // is snake
                                            if (any.Type == RoguePuzzleAvatarType.Snake)
                                            {
                                                // === swapable

                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1), any.MapPosition))
                                                {
                                                    // all snake segments end up in new location
                                                    if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                                    {
                                                        // A moving snake above blocks the reversal.
                                                        canMove = false;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Turns to Up. The Up block has already run in this call, so
                                    // there is no second pass, and the next call tries Up first.
                                    if (canMove)
                                    {
                                        // set new direction and pos
                                        occupant.Direction = RoguePuzzleDirection.Up;
                                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X, occupant.MapPosition.Y - 1);
                                        occupant.StayThisTurn = false;
                                    }
                                    else
                                    {
                                        // stay
                                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                        // Avatars block both neighbours: stay, still facing Down.
                                        occupant.StayThisTurn = true;
                                    }
                                }
                                else
                                {
                                    // stay
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                    // An avatar blocks below and the terrain above is impassable:
                                    // stay, facing Down.
                                    occupant.StayThisTurn = true;
                                }
                            }
                        }
                        else
                        {
                            // try up
                            if (map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1].Floor && map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1].FlameActive)
                            {
                                // The tile below is not passable terrain, so only the cell above
                                // is checked against avatars.
                                canMove = true;

                                // Scan for the upward cell.
                                foreach (RoguePuzzleAvatar any in occupants)
                                {
                                    if (occupant != any)
                                    {
                                        if (any.Type != RoguePuzzleAvatarType.None)
                                        {
                                            if (any.Type != RoguePuzzleAvatarType.Snake)
                                            {
                                                // Claim clash on the cell above.
                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1), any.MapPositionPotential))
                                                {
                                                    canMove = false;
                                                }
                                            }
                                        }
                                    }

                                    if (occupant != any)
                                    {
                                        // was new pot
                                        if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                        {
                                            // Swap with an avatar standing above that plans to
                                            // enter this monster's cell.
                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1), any.MapPosition))
                                            {
                                                canMove = false;
                                            }
                                        }
                                    }

                                    if (occupant != any)
                                    {
                                        // is snake
                                        if (any.Type == RoguePuzzleAvatarType.Snake)
                                        {
                                            // === swapable

                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X, occupant.MapPositionPotential.Y - 1), any.MapPosition))
                                            {
                                                // all snake segments end up in new location
                                                if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                                {
                                                    // A moving snake above blocks.
                                                    canMove = false;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Reverses to Up with no second pass, because the Up block came
                                // first in this call.
                                if (canMove)
                                {
                                    // set new direction and pos
                                    occupant.Direction = RoguePuzzleDirection.Up;
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X, occupant.MapPosition.Y - 1);
                                    occupant.StayThisTurn = false;
                                }
                                else
                                {
                                    // stay
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                    // Impassable terrain below and an avatar clash above: stay,
                                    // facing Down.
                                    occupant.StayThisTurn = true;
                                }
                            }
                            else
                            {
                                // stay
                                occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                // Both Y neighbours are impassable terrain. The monster keeps
                                // facing Down and stays on every call until one of those tiles
                                // changes.
                                occupant.StayThisTurn = true;
                            }
                        }
                    }

                    // Ends the up-down case, so the left-right blocks are never reached for this
                    // type.
                    break;

                // Left-right patrol, the same scheme on the X axis, where X - 1 is left and X + 1
                // is right. For example, a monster at (4,6) facing Left tries (3,6), then (5,6),
                // then stays at (4,6). A MonsterLR facing Up, Down or Stationary matches neither
                // block and is left unchanged.
                case RoguePuzzleAvatarType.MonsterLR:

                    // Facing Left, so the left-hand cell is tried first.
                    if (occupant.Direction == RoguePuzzleDirection.Left)
                    {
                        // Only the loop can clear this flag, and one clash refuses the cell.
                        bool canMove = true;

                        // set position to current
                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition);

                        // try left
                        if (map.Tile[occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y].Floor && map.Tile[occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y].FlameActive)
                        {
                            // Reached only when the tile at X - 1 is floor, not a pit and not
                            // burning. The three avatar tests then run against that cell.
                            foreach (RoguePuzzleAvatar any in occupants)
                            {
                                if (occupant != any)
                                {
                                    if (any.Type != RoguePuzzleAvatarType.None)
                                    {
                                        if (any.Type != RoguePuzzleAvatarType.Snake)
                                        {
                                            // Claim clash. For example, target (3,6) is refused if
                                            // a non-snake, non-None avatar plans to end at (3,6).
                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y), any.MapPositionPotential))
                                            {
                                                canMove = false;
                                            }
                                        }
                                    }
                                }

                                if (occupant != any)
                                {
                                    // was new pot
                                    if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                    {
                                        // Swap: another avatar at (3,6) planning (4,6) would cross
                                        // paths with this monster.
                                        if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                        {
                                            canMove = false;
                                        }
                                    }
                                }

                                if (occupant != any)
                                {
                                    // is snake
                                    if (any.Type == RoguePuzzleAvatarType.Snake)
                                    {
                                        // === swapable

                                        if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                        {
                                            // all snake segments end up in new location
                                            if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                            {
                                                // A moving snake currently on (3,6) blocks. A snake
                                                // resting there does not.
                                                canMove = false;
                                            }
                                        }
                                    }
                                }
                            }

                            // Claims the left-hand cell and keeps facing Left.
                            if (canMove)
                            {
                                // set new direction and pos
                                occupant.Direction = RoguePuzzleDirection.Left;
                                occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X - 1, occupant.MapPosition.Y);
                                // Clears any stay flag left from before.
                                occupant.StayThisTurn = false;
                            }
                            else
                            {
                                // try right
                                if (map.Tile[occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y].Floor && map.Tile[occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y].FlameActive)
                                {
                                    // Reset for the right-hand fallback, since the left-hand scan
                                    // left it false.
                                    canMove = true;

                                    // Scan against the right-hand cell at X + 1, reading the other
                                    // avatars' plans as they currently stand.
                                    foreach (RoguePuzzleAvatar any in occupants)
                                    {
                                        if (occupant != any)
                                        {
                                            if (any.Type != RoguePuzzleAvatarType.None)
                                            {
                                                if (any.Type != RoguePuzzleAvatarType.Snake)
                                                {
                                                    // Claim clash on (X + 1, Y).
                                                    if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y), any.MapPositionPotential))
                                                    {
                                                        canMove = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (occupant != any)
                                        {
                                            // was new pot
                                            if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                            {
                                                // Swap with an avatar standing to the right that
                                                // plans to step into this cell.
                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                                {
                                                    canMove = false;
                                                }
                                            }
                                        }

                                        if (occupant != any)
                                        {
                                            // is snake
                                            if (any.Type == RoguePuzzleAvatarType.Snake)
                                            {
                                                // === swapable

                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                                {
                                                    // all snake segments end up in new location
                                                    if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                                    {
                                                        // A moving snake to the right blocks the reversal.
                                                        canMove = false;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Turns to Right. The Right block follows as a separate if, so
                                    // it runs again there with the same data and reaches the same
                                    // result.
                                    if (canMove)
                                    {
                                        // set new direction and pos
                                        occupant.Direction = RoguePuzzleDirection.Right;
                                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X + 1, occupant.MapPosition.Y);
                                        occupant.StayThisTurn = false;
                                    }
                                    else
                                    {
                                        // stay
                                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                        // Avatars block both sides: stay, still facing Left.
                                        occupant.StayThisTurn = true;
                                    }
                                }
                                else
                                {
                                    // stay
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                    // An avatar blocks the left and the terrain on the right is
                                    // impassable: stay, facing Left.
                                    occupant.StayThisTurn = true;
                                }
                            }
                        }
                        else
                        {
                            // try right
                            if (map.Tile[occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y].Floor && map.Tile[occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y].FlameActive)
                            {
                                // The left-hand tile is impassable terrain, so the monster goes
                                // straight to checking the right-hand cell.
                                canMove = true;

                                // Scan for the right-hand cell.
                                foreach (RoguePuzzleAvatar any in occupants)
                                {
                                    if (occupant != any)
                                    {
                                        if (any.Type != RoguePuzzleAvatarType.None)
                                        {
                                            if (any.Type != RoguePuzzleAvatarType.Snake)
                                            {
                                                // Claim clash on the right-hand cell.
                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y), any.MapPositionPotential))
                                                {
                                                    canMove = false;
                                                }
                                            }
                                        }
                                    }

                                    if (occupant != any)
                                    {
                                        // was new pot
                                        if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                        {
                                            // Swap with an avatar to the right planning to enter
                                            // this monster's current cell.
                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                            {
                                                canMove = false;
                                            }
                                        }
                                    }

                                    if (occupant != any)
                                    {
                                        // is snake
                                        if (any.Type == RoguePuzzleAvatarType.Snake)
                                        {
                                            // === swapable

                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                            {
                                                // all snake segments end up in new location
                                                if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                                {
                                                    // A moving snake on the right-hand cell blocks.
                                                    canMove = false;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Reversal after the terrain on the left failed. The Right block
                                // below repeats the check with the same result.
                                if (canMove)
                                {
                                    // set new direction and pos
                                    occupant.Direction = RoguePuzzleDirection.Right;
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X + 1, occupant.MapPosition.Y);
                                    occupant.StayThisTurn = false;
                                }
                                else
                                {
                                    // stay
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                    // Impassable terrain on the left and an avatar clash on the
                                    // right: stay, facing Left.
                                    occupant.StayThisTurn = true;
                                }
                            }
                            else
                            {
                                // stay
                                occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                // Both X neighbours are impassable terrain. The monster stays
                                // facing Left until one of those tiles changes.
                                occupant.StayThisTurn = true;
                            }
                        }
                    }

                    // A separate if, so it is also entered by a monster just turned Right above.
                    // As with the Up-Down pair, the reset potential and unchanged data give the
                    // same result again.
                    if (occupant.Direction == RoguePuzzleDirection.Right)
                    {
                        // Facing Right. X + 1 is tried first and X - 1 is the fallback.
                        bool canMove = true;

                        // set position to current
                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition);

                        // try right
                        if (map.Tile[occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y].Floor && map.Tile[occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y].FlameActive)
                        {
                            // Reached only when the tile at X + 1 is floor, not a pit and not
                            // burning. Every other avatar is tested against that cell.
                            foreach (RoguePuzzleAvatar any in occupants)
                            {
                                if (occupant != any)
                                {
                                    if (any.Type != RoguePuzzleAvatarType.None)
                                    {
                                        if (any.Type != RoguePuzzleAvatarType.Snake)
                                        {
                                            // For example, a monster at (4,6) targeting (5,6) is
                                            // refused if a non-snake, non-None avatar plans to end
                                            // at (5,6).
                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y), any.MapPositionPotential))
                                            {
                                                canMove = false;
                                            }
                                        }
                                    }
                                }

                                if (occupant != any)
                                {
                                    // was new pot
                                    if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                    {
                                        // Swap: another avatar at (5,6) planning (4,6).
                                        if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                        {
                                            canMove = false;
                                        }
                                    }
                                }

                                if (occupant != any)
                                {
                                    // is snake
                                    if (any.Type == RoguePuzzleAvatarType.Snake)
                                    {
                                        // === swapable

                                        if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X + 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                        {
                                            // all snake segments end up in new location
                                            if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                            {
                                                // A moving snake on (5,6) blocks.
                                                canMove = false;
                                            }
                                        }
                                    }
                                }
                            }

                            // Keeps facing Right and claims the right-hand cell.
                            if (canMove)
                            {
                                // set new direction and pos
                                occupant.Direction = RoguePuzzleDirection.Right;
                                occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X + 1, occupant.MapPosition.Y);
                                occupant.StayThisTurn = false;
                            }
                            else
                            {
                                // try left
                                if (map.Tile[occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y].Floor && map.Tile[occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y].FlameActive)
                                {
                                    // Fresh start for the left-hand fallback.
                                    canMove = true;

                                    // Scan against the left-hand cell.
                                    foreach (RoguePuzzleAvatar any in occupants)
                                    {
                                        if (occupant != any)
                                        {
                                            if (any.Type != RoguePuzzleAvatarType.None)
                                            {
                                                if (any.Type != RoguePuzzleAvatarType.Snake)
                                                {
                                                    // Claim clash on (X - 1, Y).
                                                    if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y), any.MapPositionPotential))
                                                    {
                                                        canMove = false;
                                                    }
                                                }
                                            }
                                        }

                                        if (occupant != any)
                                        {
                                            // was new pot
                                            if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                            {
                                                // Swap with an avatar standing to the left that
                                                // plans to enter this cell.
                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                                {
                                                    canMove = false;
                                                }
                                            }
                                        }

                                        if (occupant != any)
                                        {
                                            // is snake
                                            if (any.Type == RoguePuzzleAvatarType.Snake)
                                            {
                                                // === swapable

                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                                {
                                                    // all snake segments end up in new location
                                                    if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                                    {
                                                        // A moving snake to the left blocks.
                                                        canMove = false;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // Reverses to Left. The Left block has already run in this
                                    // call, so there is no second pass, and the next call tries
                                    // Left first.
                                    if (canMove)
                                    {
                                        // set new direction and pos
                                        occupant.Direction = RoguePuzzleDirection.Left;
                                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X - 1, occupant.MapPosition.Y);
                                        occupant.StayThisTurn = false;
                                    }
                                    else
                                    {
                                        // stay
                                        occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                        // Avatars block both sides: stay, still facing Right.
                                        occupant.StayThisTurn = true;
                                    }
                                }
                                else
                                {
                                    // stay
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                    // An avatar blocks the right and the terrain on the left is
                                    // impassable: stay, facing Right.
                                    occupant.StayThisTurn = true;
                                }
                            }
                        }
                        else
                        {
                            // try left
                            if (map.Tile[occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y].Floor && map.Tile[occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y].Type != RogueMapTileType.Pit && !map.Tile[occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y].FlameActive)
                            {
                                // The right-hand tile is impassable terrain, so only the left-hand
                                // cell is checked against avatars.
                                canMove = true;

                                // Scan for the left-hand cell.
                                foreach (RoguePuzzleAvatar any in occupants)
                                {
                                    if (occupant != any)
                                    {
                                        if (any.Type != RoguePuzzleAvatarType.None)
                                        {
                                            if (any.Type != RoguePuzzleAvatarType.Snake)
                                            {
                                                // Claim clash on the left-hand cell.
                                                if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y), any.MapPositionPotential))
                                                {
                                                    canMove = false;
                                                }
                                            }
                                        }
                                    }

                                    if (occupant != any)
                                    {
                                        // was new pot
                                        if (IVector2.Equals(occupant.MapPosition, any.MapPositionPotential))
                                        {
                                            // Swap with an avatar to the left planning to step
                                            // into this monster's cell.
                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                            {
                                                canMove = false;
                                            }
                                        }
                                    }

                                    if (occupant != any)
                                    {
                                        // is snake
                                        if (any.Type == RoguePuzzleAvatarType.Snake)
                                        {
                                            // === swapable

                                            if (IVector2.Equals(new IVector2(occupant.MapPositionPotential.X - 1, occupant.MapPositionPotential.Y), any.MapPosition))
                                            {
                                                // all snake segments end up in new location
                                                if (!IVector2.Equals(any.MapPosition, any.MapPositionPotential))
                                                {
                                                    // A moving snake on the left-hand cell blocks.
                                                    canMove = false;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Reverses to Left after the terrain on the right failed.
                                if (canMove)
                                {
                                    // set new direction and pos
                                    occupant.Direction = RoguePuzzleDirection.Left;
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition.X - 1, occupant.MapPosition.Y);
                                    occupant.StayThisTurn = false;
                                }
                                else
                                {
                                    // stay
                                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                    // Impassable terrain on the right and an avatar clash on the
                                    // left: stay, facing Right.
                                    occupant.StayThisTurn = true;
                                }
                            }
                            else
                            {
                                // stay
                                occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                                // Both X neighbours are impassable terrain. The monster stays
                                // facing Right until one of those tiles changes.
                                occupant.StayThisTurn = true;
                            }
                        }
                    }

                    // Ends the left-right case.
                    break;

                // Rotating monsters get no correction here. Their potential, direction and stay
                // flag stay exactly as they were before the call.
                case RoguePuzzleAvatarType.MonsterCW:
                case RoguePuzzleAvatarType.MonsterCC:
                    break;

                // A waiting chaser is always held on its own cell for this turn, whatever its tile
                // or neighbours are.
                case RoguePuzzleAvatarType.MonsterChaseWait:
                    // stay
                    occupant.MapPositionPotential = new IVector2(occupant.MapPosition);
                    occupant.StayThisTurn = true;
                    // Direction is overwritten with Stationary, so any facing it had before is
                    // lost.
                    occupant.Direction = RoguePuzzleDirection.Stationary;
                    break;

                // Any other type, including Snake and None, passes through with nothing written.
                default:
                    break;
            }
        }

        #endregion
    }
}
