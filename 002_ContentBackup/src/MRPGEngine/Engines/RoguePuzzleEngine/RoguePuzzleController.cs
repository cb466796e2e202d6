/*
 * Runs the movement phase of a puzzle turn in two methods that share the occupants list, the map
 * tiles, speedMultiply, dungeon, level and currentProcess. Process1 reacts to deadly spike,
 * crumbling and fading floor tiles. It then stops a head-on swap with the player, schedules
 * one-tile pixel slides for the player and the other occupants, and commits their grid positions;
 * in some tenth levels it also moves boss pieces and sliding floors. Process2 waits until nothing
 * reports Moving, then resets idle animations, flags ice slides and, on dungeon 1's tenth level,
 * launches arrows from pressed buttons. Process1 always ends by incrementing currentProcess, while
 * Process2 does so only once movement has settled. Grid positions are committed before the slides
 * finish, so later checks read the squares occupants are heading to.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using System;

namespace MRPG.RoguePuzzle
{ 
    public partial class RoguePuzzleController : MRPGObject
    {
        /// <summary>
        /// Tile reactions here read each occupant's MapPosition before the commit near the end of
        /// this method. They therefore act on the square an occupant stood on when the turn began,
        /// not the square it is moving into.
        /// </summary>
        private void Process1()
        {
            // Set when any deadly spike tile changes its image, so the Spikes sound plays once
            // after the scan however many spikes changed.
            bool SpikeChange = false;
            bool CrumbleChange = false;

            //map interaction by player move
            for (int i = 0; i < map.TileCount.X; ++i) 
            {
                for (int j = 0; j < map.TileCount.Y; ++j)
                {
                    // Only tiles flagged Floor take part, and the spike, crumble and fade checks
                    // below are separate ifs. Crumbling and fading both end by making the tile a
                    // Pit, so a converted tile matches neither check on later turns.
                    if (map.Tile[i, j].Floor)
                    {
                        //change spikes by action
                        if ((map.Tile[i, j].Type == RogueMapTileType.Spike) && (map.Tile[i, j].SpikesDeadly))
                        {
                            // The image index shift depends on the dungeon: dungeon 3 moves back
                            // 4, dungeon 6 forward 1 and every other dungeon back 1. For example,
                            // a dungeon 3 spike tile showing image 12 switches to image 8.
                            if (dungeon == 3)
                                map.SpriteMap.ChangeTile(new IVector2(i, j), map.SpriteMap.TileImage[i, j] - 4);
                            else if (dungeon == 6)
                                map.SpriteMap.ChangeTile(new IVector2(i, j), map.SpriteMap.TileImage[i, j] + 1);
                            else
                                map.SpriteMap.ChangeTile(new IVector2(i, j), map.SpriteMap.TileImage[i, j] - 1);

                            SpikeChange = true;
                        }

                        //light crumble interaction
                        if (map.Tile[i, j].Type == RogueMapTileType.Crumbling)
                        {
                            // Every occupant on the square counts, so two occupants sharing a
                            // crumbling tile lower CrumbleLevel twice in one pass and the sound
                            // plays twice.
                            foreach (RoguePuzzleAvatar a in occupants)
                            {
                                // IVector2.Equals receives the occupant's MapPosition and this
                                // tile's coordinates as a two-element array; a match is what marks
                                // the occupant as standing on this tile.
                                if (IVector2.Equals(new IVector2[] { a.MapPosition, new IVector2(i, j) }))
                                {
                                    // The switch below reacts only when the counter reaches 1 or
                                    // 0. Higher starting values just count down, playing the
                                    // crumble sound each time.
                                    map.Tile[i, j].CrumbleLevel--;

                                    switch (map.Tile[i, j].CrumbleLevel)
                                    {
                                        // At 1 the first crumble animation plays once and holds on
                                        // its last frame because PauseAtEndOfAnimation is set.
                                        case 1:
                                            map.Tile[i, j].Sprite1.Animation.PauseAtEndOfAnimation = true;
                                            map.Tile[i, j].Sprite1.Animation.Play(0, true);
                                            break;
                                        // At 0 animation 1 plays and holds, and the tile becomes a
                                        // Pit. A second occupant on the same tile in the same pass
                                        // can push the counter below 0, which matches neither
                                        // case.
                                        case 0:
                                            map.Tile[i, j].Sprite1.Animation.PauseAtEndOfAnimation = true;
                                            map.Tile[i, j].Sprite1.Animation.Play(1, true);
                                            map.Tile[i, j].Type = RogueMapTileType.Pit;  //make it a pit
                                            break;
                                    }
                                    // Played once per occupant found on the tile, whatever level
                                    // the counter reached.
                                    AudioManager.PlaySoundEffect("FloorCrumble");
                                }
                            }
                        }

                        //fade interaction
                        if (map.Tile[i, j].Type == RogueMapTileType.Fade)
                        {
                            // Fade tiles reuse the CrumbleLevel counter but clamp it at 0 and
                            // change their graphics at every step, not only at 1 and 0.
                            foreach (RoguePuzzleAvatar a in occupants)
                            {
                                if (IVector2.Equals(new IVector2[] { a.MapPosition, new IVector2(i, j) }))
                                {
                                    map.Tile[i, j].CrumbleLevel--;

                                    // Clamping keeps the counter at 0 when several occupants on
                                    // one tile decrement it in the same pass.
                                    if (map.Tile[i, j].CrumbleLevel <= 0)
                                        map.Tile[i, j].CrumbleLevel = 0;

                                    if (map.Tile[i, j].CrumbleLevel > 0)
                                    {
                                        // Dungeon 6 draws fade tiles as animated sprites and plays
                                        // the animation whose index equals the remaining level;
                                        // for example, level 2 plays animation 2. Other dungeons
                                        // advance the tile's image index by one per step instead.
                                        if (dungeon == 6)
                                            map.Tile[i, j].Sprite1.Animation.Play(map.Tile[i, j].CrumbleLevel, true);
                                        else //change the tile graphic by 1
                                            map.SpriteMap.ChangeTile(new IVector2(i, j), map.SpriteMap.TileImage[i, j] + 1);
                                    }
                                    else //fade out
                                    {
                                        // When the counter reaches 0, dungeon 6 plays animation 0
                                        // and attaches a linear fade effect to the sprite, while
                                        // other dungeons ask the sprite map to fade the tile. Both
                                        // calls pass 0 and 0.0075, in different argument orders.
                                        if (dungeon == 6)
                                        {
                                            map.Tile[i, j].Sprite1.Animation.Play(map.Tile[i, j].CrumbleLevel, true);
                                            map.Tile[i, j].Sprite1.Effects.Add(ImageEffectCreator.LinearFade(map.Tile[i, j].Sprite1, true, 0.0075f, 0f));
                                        }
                                        else
                                            map.SpriteMap.FadeTile(new IVector2(i, j), 0f, 0.0075f);

                                        // The Type becomes Pit in the same pass that starts the
                                        // fade, so the tile already acts as a pit while the fade
                                        // is still being drawn.
                                        map.Tile[i, j].Type = RogueMapTileType.Pit; //make it a pit at the end       
                                    }

                                }
                            }
                        }
                    }
                }
            }

            // The sound is played after the scan so that all spike changes in a turn share one
            // sound.
            if (SpikeChange) AudioManager.PlaySoundEffect("Spikes");
            if (CrumbleChange) AudioManager.PlaySoundEffect("FloorCrumble");

            //set animation speed for this turn
            foreach (RoguePuzzleAvatar a in occupants)
            {
                // Blocks and flame pillars keep their animation speed; every other occupant's
                // animation is set to this turn's speedMultiply.
                if (a.Type != RoguePuzzleAvatarType.Block && a.Type != RoguePuzzleAvatarType.FlamePillar)
                    a.Animation.ChangeAnimationSpeed(speedMultiply);
            }

            //pushing sound
            if (playerAvatarIsPushing)
                AudioManager.PlaySoundEffect("Statue");

            // Stops the player when some occupant stands on the player's target square and is
            // itself targeting the player's current square, a head-on swap. Only the player is
            // held; the other occupant keeps its planned move.
            foreach (RoguePuzzleAvatar a in occupants)
            {
                if (a.MapPosition == playerAvatar.MapPositionPotential &&
                    a.MapPositionPotential == playerAvatar.MapPosition)
                {
                    //cancel move
                    playerAvatar.Direction = RoguePuzzleDirection.Stationary;
                    // Potential is reset from the current position, so the commit below leaves the
                    // player where it is.
                    playerAvatar.MapPositionPotential = new IVector2(playerAvatar.MapPosition);
                    playerAvatar.StayThisTurn = true;
                    playerAvatar.Moving = false;
                }
            }

            //setup animations and transitions
            switch (playerAvatar.Direction)
            {
                // Each branch appends one entry to MovementSolveCode: the direction name, or for
                // standing still "Vine" when the tile's VineTripped flag is set and "-" otherwise.
                // A stationary player gets no animation and no slide.
                case RoguePuzzleDirection.Stationary:
                    if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].VineTripped)
                        MovementSolveCode.Add("Vine");
                    else
                        MovementSolveCode.Add("-");
                    break;

                // Moving up subtracts one tile height because screen Y grows downward; with a
                // TileSizeY of 64, a player at Y 320 is sent to Y 256.
                case RoguePuzzleDirection.Up:
                    MovementSolveCode.Add("Up");

                    // Push animations sit four indices after the walk animations: up uses 0 or 4,
                    // down 1 or 5, left 2 or 6, right 3 or 7.
                    if (playerAvatarIsPushing)
                        playerAvatar.Animation.Play(4, true);
                    else
                        playerAvatar.Animation.Play(0, true);
                    // The avatar gets the turn's speed and its target pixel position. Moving =
                    // true marks it as still sliding, which is what Process2 waits on before
                    // finishing the turn.
                    playerAvatar.SpeedMultiply = speedMultiply;
                    playerAvatar.PositionToMoveTo = new Vector2(playerAvatar.Position.X,
                                                                playerAvatar.Position.Y - map.SpriteMap.TileSizeY);
                    playerAvatar.Moving = true;
                    break;

                // Same as Up, but one tile lower with Y plus TileSizeY.
                case RoguePuzzleDirection.Down:
                    MovementSolveCode.Add("Down");

                    if (playerAvatarIsPushing)
                        playerAvatar.Animation.Play(5, true);
                    else
                        playerAvatar.Animation.Play(1, true);
                    playerAvatar.SpeedMultiply = speedMultiply;
                    playerAvatar.PositionToMoveTo = new Vector2(playerAvatar.Position.X,
                                                                 playerAvatar.Position.Y + map.SpriteMap.TileSizeY);
                    playerAvatar.Moving = true;
                    break;

                // Horizontal steps use TileSizeX while vertical ones use TileSizeY, so a step is
                // one cell even when tiles are not square.
                case RoguePuzzleDirection.Left:
                    MovementSolveCode.Add("Left");

                    if (playerAvatarIsPushing)
                        playerAvatar.Animation.Play(6, true);
                    else
                        playerAvatar.Animation.Play(2, true);
                    playerAvatar.SpeedMultiply = speedMultiply;
                    playerAvatar.PositionToMoveTo = new Vector2(playerAvatar.Position.X -
                                                                map.SpriteMap.TileSizeX, playerAvatar.Position.Y);
                    playerAvatar.Moving = true;
                    break;

                case RoguePuzzleDirection.Right:
                    MovementSolveCode.Add("Right");

                    if (playerAvatarIsPushing)
                        playerAvatar.Animation.Play(7, true);
                    else
                        playerAvatar.Animation.Play(3, true);
                    playerAvatar.SpeedMultiply = speedMultiply;
                    playerAvatar.PositionToMoveTo = new Vector2(playerAvatar.Position.X + 
                                                                map.SpriteMap.TileSizeX, playerAvatar.Position.Y);
                    playerAvatar.Moving = true;
                    break;
            }

            // The player's grid position is committed as soon as its slide is set up, before the
            // pixel slide has run. The loop near the end commits every occupant the same way, so a
            // player held in occupants receives the same square again there.
            playerAvatar.MapPosition = new IVector2(playerAvatar.MapPositionPotential);

            //move all other occupants
            foreach (RoguePuzzleAvatar a in occupants)
            {
                //simple move
                if (a.Alive == true && a.Type != RoguePuzzleAvatarType.Player &&
                    a.Type != RoguePuzzleAvatarType.MonsterChaseWait &&
                    a.Type != RoguePuzzleAvatarType.Bolt &&
                    a.StayThisTurn == false)
                {
                    // Only living occupants reach here that are not the player, a chase-wait
                    // monster or a bolt, and were not held this turn. A Stationary direction
                    // matches no case, so such an occupant neither animates nor slides.
                    switch (a.Direction)
                    {
                        case RoguePuzzleDirection.Up:
                            // Blocks and flame pillars slide without any animation change.
                            if (a.Type != RoguePuzzleAvatarType.Block &&
                                a.Type != RoguePuzzleAvatarType.FlamePillar)
                                a.Animation.Play(0, true);
                            a.SpeedMultiply = speedMultiply;
                            a.PositionToMoveTo = new Vector2(a.Position.X, a.Position.Y - map.SpriteMap.TileSizeY);
                            a.Moving = true;
                            break;

                        case RoguePuzzleDirection.Down:
                            if (a.Type != RoguePuzzleAvatarType.Block &&
                                a.Type != RoguePuzzleAvatarType.FlamePillar)
                                a.Animation.Play(1, true);
                            a.SpeedMultiply = speedMultiply;
                            a.PositionToMoveTo = new Vector2(a.Position.X, a.Position.Y + map.SpriteMap.TileSizeY);
                            a.Moving = true;
                            break;

                        case RoguePuzzleDirection.Left:
                            if (a.Type != RoguePuzzleAvatarType.Block &&
                                a.Type != RoguePuzzleAvatarType.FlamePillar)
                            {
                                // MonsterLR uses animations 0 and 1 for left and right, where the
                                // other animated types use 2 and 3.
                                if (a.Type == RoguePuzzleAvatarType.MonsterLR)
                                    a.Animation.Play(0, true);
                                else
                                    a.Animation.Play(2, true);
                            }
                            a.SpeedMultiply = speedMultiply;
                            a.PositionToMoveTo = new Vector2(a.Position.X - map.SpriteMap.TileSizeX, a.Position.Y);
                            a.Moving = true;
                            break;

                        case RoguePuzzleDirection.Right:
                            if (a.Type != RoguePuzzleAvatarType.Block &&
                                a.Type != RoguePuzzleAvatarType.FlamePillar)
                            {
                                if (a.Type == RoguePuzzleAvatarType.MonsterLR)
                                    a.Animation.Play(1, true);
                                else
                                    a.Animation.Play(3, true);
                            }
                            a.SpeedMultiply = speedMultiply;
                            a.PositionToMoveTo = new Vector2(a.Position.X + map.SpriteMap.TileSizeX, a.Position.Y);
                            a.Moving = true;
                            break;
                    }
                }
                else if (a.Alive == true && a.Type == RoguePuzzleAvatarType.MonsterChaseWait && a.StayThisTurn == false)
                {
                    // Chase-wait monsters get the same one-tile slide as other occupants, but no
                    // animation unless the dungeon is 4.
                    switch (a.Direction)
                    {
                        case RoguePuzzleDirection.Up:
                            a.SpeedMultiply = speedMultiply;
                            a.PositionToMoveTo = new Vector2(a.Position.X, a.Position.Y - map.SpriteMap.TileSizeY);
                            a.Moving = true;
                            break;

                        case RoguePuzzleDirection.Down:
                            a.SpeedMultiply = speedMultiply;
                            a.PositionToMoveTo = new Vector2(a.Position.X, a.Position.Y + map.SpriteMap.TileSizeY);
                            a.Moving = true;
                            break;

                        case RoguePuzzleDirection.Left:
                            a.SpeedMultiply = speedMultiply;
                            a.PositionToMoveTo = new Vector2(a.Position.X - map.SpriteMap.TileSizeX, a.Position.Y);
                            a.Moving = true;
                            break;

                        case RoguePuzzleDirection.Right:
                            a.SpeedMultiply = speedMultiply;
                            a.PositionToMoveTo = new Vector2(a.Position.X + map.SpriteMap.TileSizeX, a.Position.Y);
                            a.Moving = true;
                            break;
                    }

                    // In dungeon 4 the chase-wait monster's direction animation is started with
                    // false as the second argument, unlike the other Play calls in this method,
                    // which pass true.
                    if (dungeon == 4)
                    {
                        switch (a.Direction)
                        {
                            case RoguePuzzleDirection.Up:
                                a.Animation.Play(0, false); 
                                break;

                            case RoguePuzzleDirection.Down:
                                a.Animation.Play(1, false); 
                                break;

                            case RoguePuzzleDirection.Left:
                                a.Animation.Play(2, false); 
                                break;

                            case RoguePuzzleDirection.Right:
                                a.Animation.Play(3, false); 
                                break;
                        }
                    }
                }
                else if (a.Type == RoguePuzzleAvatarType.Bolt)
                {
                    // Bolts always slide one tile left, without any check of Alive, StayThisTurn
                    // or Direction.
                    a.SpeedMultiply = speedMultiply;
                    a.PositionToMoveTo = new Vector2(a.Position.X - map.SpriteMap.TileSizeX, a.Position.Y);
                    a.Moving = true;
                }
            }

            // On dungeon 3's tenth level, the object named BossBodyMain is moved once every
            // occupant's slide has been scheduled but before grid positions are committed below.
            if (Dungeon == 3 && Level == 10)
            {
                RoguePuzzleBoss03Main m = (RoguePuzzleBoss03Main)GameManager.SearchForFirstObjectName("BossBodyMain");
                m.Move();
            }

            //finish
            foreach (RoguePuzzleAvatar a in occupants)
            {
                // Commits every occupant's planned square, moved or not. From here on MapPosition
                // names the destination while the pixel slide is still running.
                a.MapPosition = new IVector2(a.MapPositionPotential);
            }

            // Dungeon 6's tenth level has horizontal moving floors. Each active floor is sent one
            // step left or right, the generators act, and the tile map's platform area is rebuilt
            // from where the floors are heading.
            if (dungeon == 6 && level == 10)
            {
                //move floors over
                foreach (RoguePuzzleMovingFloor m in MovingFloor)
                {
                    // Inactive floors keep their place and are skipped by the rebuild below as
                    // well.
                    if (m.Active)
                    {
                        switch (m.direction)
                        {
                            case Direction.Left:
                                // Floors step a fixed 64 pixels, the same size the tile conversion
                                // below divides by.
                                m.PositionToMoveTo = new Vector2(m.Position.X - 64, m.Position.Y);
                                break;
                            case Direction.Right:
                                m.PositionToMoveTo = new Vector2(m.Position.X + 64, m.Position.Y);
                                break;
                        }
                    }
                }

                //check generators
                foreach (RoguePuzzleMovingFloorGenerator m in MovingFloorGenerator)
                {
                    // Generators act after the active floors get new targets and before the
                    // rebuild, so the rebuild sees the MovingFloor list as it stands after they
                    // act.
                    m.Act();
                }

                //fix floor tile positing
                for (int i = 1; i <= 21; ++i)
                {
                    for (int j = 3; j <= 10; ++j)
                    {
                        if (j >= 4 || i >= 4)
                            map.Tile[i, j].Type = RogueMapTileType.Pit;
                    }
                }
                
                foreach (RoguePuzzleMovingFloor m in MovingFloor)
                {
                    if (m.Active)
                    {
                        // Converts the floor's target pixel position to a tile at 64 pixels per
                        // tile, with pixel (0,0) at tile (11,7). For example, a target of (128,
                        // -64) gives x = 2 + 11 = 13 and y = -1 + 7 = 6, so tile (13,6). The
                        // integer division truncates toward zero, so an unaligned value such as
                        // -32 gives offset 0, not -1.
                        int x = (int)m.PositionToMoveTo.X;
                        x /= 64;
                        x += 11;

                        int y = (int)m.PositionToMoveTo.Y;
                        y /= 64;
                        y += 7;

                        // Marks a floor only for columns 1 to 21 on row 4 and beyond, or columns 4
                        // to 21 on row 3; a target outside these ranges marks nothing.
                        if (y >= 4)
                        {
                            if (x >= 1 && x <= 21)
                            {
                                map.Tile[x, y].Type = RogueMapTileType.Floor;
                                map.Tile[x, y].Floor = true;
                            }
                        }
                        else if (y == 3 && x >= 4 && x <= 21)
                        {
                            map.Tile[x, y].Type = RogueMapTileType.Floor;
                            map.Tile[x, y].Floor = true;
                        }                        
                    }
                }
            }

            // Called once every grid position has been committed. The increment after it advances
            // currentProcess unconditionally, unlike the guarded one in Process2.
            RealignRoguePuzzleOccupantLayer();
            ++currentProcess;
        }

        /// <summary>
        /// Does nothing until no occupant reports Moving, or on dungeon 5's tenth level until the
        /// boss reports its turn done. Only then does it settle the board and advance
        /// currentProcess. Earlier calls change nothing beyond running the boss's ProcessTurn where
        /// it applies.
        /// </summary>
        private void Process2()
        {
            // Starts true and is cleared by any occupant still sliding, so an empty occupants list
            // finishes at once.
            bool finish = true;

            foreach (RoguePuzzleAvatar a in occupants)
            {
                if (a.Moving) finish = false;
            }

            // On dungeon 5's tenth level, the boss's ProcessTurn result replaces the occupant
            // check entirely. The turn can then finish while occupants are still Moving, or keep
            // waiting after all have stopped. If no object named Boss05 is found, the occupant
            // check stands.
            if (dungeon == 5 && level == 10)
            {
                RoguePuzzleBoss05 boss05 = (RoguePuzzleBoss05)GameManager.SearchForFirstObjectName("Boss05");

                if (boss05 != null)
                {
                    finish = boss05.ProcessTurn();
                }
            }

            if (finish)
            {
                //animation reset
                foreach (RoguePuzzleAvatar a in occupants)
                {
                    // Only the player and the MonsterUD, MonsterLR and MonsterChaseWait types have
                    // their animation reset; every other type keeps its current one.
                    if (a.Type == RoguePuzzleAvatarType.Player ||
                        a.Type == RoguePuzzleAvatarType.MonsterUD ||
                        a.Type == RoguePuzzleAvatarType.MonsterLR ||
                        a.Type == RoguePuzzleAvatarType.MonsterChaseWait)
                    {
                        // Each one is stopped and switched to the animation for the direction it
                        // just moved in, matching the walk indices used in Process1, with
                        // MonsterLR again on 0 and 1. An occupant whose Direction is Stationary is
                        // left untouched.
                        switch (a.Direction)
                        {
                            case RoguePuzzleDirection.Up:
                                a.Animation.Stop();
                                a.Animation.ChangeAnimation(0, true);
                                break;

                            case RoguePuzzleDirection.Down:
                                a.Animation.Stop();
                                a.Animation.ChangeAnimation(1, true);
                                break;

                            case RoguePuzzleDirection.Left:
                                a.Animation.Stop();
                                if (a.Type == RoguePuzzleAvatarType.MonsterLR)
                                    a.Animation.ChangeAnimation(0, true);
                                else
                                    a.Animation.ChangeAnimation(2, true);
                                break;

                            case RoguePuzzleDirection.Right:
                                a.Animation.Stop();
                                if (a.Type == RoguePuzzleAvatarType.MonsterLR)
                                    a.Animation.ChangeAnimation(1, true);
                                else
                                    a.Animation.ChangeAnimation(3, true);
                                break;
                        }
                    }
                }

                ChangeButtonSwitchToggleColor(false);

                //check for ice slide
                foreach (RoguePuzzleAvatar a in occupants)
                {
                    // Flags living occupants that moved onto an ice tile; because MapPosition was
                    // committed in Process1, this tests the square they just reached. A stationary
                    // occupant on ice is not flagged, and nothing here clears the flag.
                    if (a.Alive == true)
                    {
                        if (map.Tile[a.MapPosition.X, a.MapPosition.Y].Type == RogueMapTileType.Ice && a.Direction != RoguePuzzleDirection.Stationary)
                        {
                            a.SlidingOnIce = true;
                        }
                    }
                }

                //check arrows
                if (level == 10)
                {
                    // Only dungeon 1 has an entry; on any other dungeon's tenth level the switch
                    // has no effect.
                    switch (dungeon)
                    {
                        // Each trap follows one pattern: when its button tile reports
                        // ButtonChange, an arrow is built just outside the grid and sent along
                        // that button's column or row. The pixel and tile positions given to the
                        // constructor agree with pixel (0,0) sitting at tile (6,6) at 64 pixels
                        // per tile; for example, (-128, 384) pairs with tile (4,12).
                        case 1:
                            if (map.Tile[4, 4].ButtonChange)
                            {
                                // Four one-frame animations indexed 0 up, 1 down, 2 left and 3
                                // right, matching the Play calls below and Process1's walk
                                // indices.
                                int[][] frameData = new int[4][];
                                frameData[0] = new int[] { 0 };
                                frameData[1] = new int[] { 1 };
                                frameData[2] = new int[] { 2 };
                                frameData[3] = new int[] { 3 };

                                RoguePuzzleAvatar arrow = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                              new Vector2(-128, 384),
                                              new IVector2(4, 12), 1.5f, 2, frameData);

                                // The first step is set up here by hand, the same way Process1
                                // does it. The slide target is one tile ahead and MapPosition
                                // advances at once, so this arrow goes from tile (4,12) to (4,11)
                                // on the turn it appears.
                                arrow.Alive = true;
                                arrow.Flying = true;
                                arrow.Animation.Play(0, true);
                                arrow.SpeedMultiply = speedMultiply;
                                arrow.Direction = RoguePuzzleDirection.Up;
                                arrow.PositionToMoveTo = new Vector2(arrow.Position.X, arrow.Position.Y - 64);
                                // MapPosition is advanced before the slide runs, as in Process1,
                                // and Potential is made equal to it so the two agree until the
                                // arrow's next step is planned.
                                arrow.MapPosition = new IVector2(arrow.MapPosition.X, arrow.MapPosition.Y - 1);
                                arrow.MapPositionPotential = new IVector2(arrow.MapPosition);
                                arrow.Moving = true;
                                // Added after this method's loops over occupants have finished, so
                                // the list is not changed while being enumerated. Later turns move
                                // it in Process1's general branch, since an Arrow is not excluded
                                // there.
                                occupants.Add(arrow);

                                AudioManager.PlaySoundEffect("Arrow");
                            }

                            if (map.Tile[2, 5].ButtonChange)
                            {
                                int[][] frameData = new int[4][];
                                frameData[0] = new int[] { 0 };
                                frameData[1] = new int[] { 1 };
                                frameData[2] = new int[] { 2 };
                                frameData[3] = new int[] { 3 };

                                RoguePuzzleAvatar arrow = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                              new Vector2(-256, 384),
                                              new IVector2(2, 12), 1.5f, 2, frameData);

                                arrow.Alive = true;
                                arrow.Flying = true;
                                arrow.Animation.Play(0, true);
                                arrow.SpeedMultiply = speedMultiply;
                                arrow.Direction = RoguePuzzleDirection.Up;
                                arrow.PositionToMoveTo = new Vector2(arrow.Position.X, arrow.Position.Y - 64);
                                arrow.MapPosition = new IVector2(arrow.MapPosition.X, arrow.MapPosition.Y - 1);
                                arrow.MapPositionPotential = new IVector2(arrow.MapPosition);
                                arrow.Moving = true;
                                occupants.Add(arrow);

                                AudioManager.PlaySoundEffect("Arrow");
                            }


                            // Launched from tile (9,12) up column 9; pixel X 192 is three tiles
                            // right of the origin at column 6.
                            if (map.Tile[9, 6].ButtonChange)
                            {
                                int[][] frameData = new int[4][];
                                frameData[0] = new int[] { 0 };
                                frameData[1] = new int[] { 1 };
                                frameData[2] = new int[] { 2 };
                                frameData[3] = new int[] { 3 };

                                RoguePuzzleAvatar arrow = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                              new Vector2(192, 384),
                                              new IVector2(9, 12), 1.5f, 2, frameData);

                                arrow.Alive = true;
                                arrow.Flying = true;
                                arrow.Animation.Play(0, true);
                                arrow.SpeedMultiply = speedMultiply;
                                arrow.Direction = RoguePuzzleDirection.Up;
                                arrow.PositionToMoveTo = new Vector2(arrow.Position.X, arrow.Position.Y - 64);
                                arrow.MapPosition = new IVector2(arrow.MapPosition.X, arrow.MapPosition.Y - 1);
                                arrow.MapPositionPotential = new IVector2(arrow.MapPosition);
                                arrow.Moving = true;
                                occupants.Add(arrow);

                                AudioManager.PlaySoundEffect("Arrow");
                            }

                            // Fires from the right edge at column 12 and flies left along row 7,
                            // so it uses animation 2 and steps from tile (12,7) to (11,7).
                            if (map.Tile[5, 7].ButtonChange)
                            {
                                int[][] frameData = new int[4][];
                                frameData[0] = new int[] { 0 };
                                frameData[1] = new int[] { 1 };
                                frameData[2] = new int[] { 2 };
                                frameData[3] = new int[] { 3 };

                                RoguePuzzleAvatar arrow = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                                                                                new Vector2(384, 64),
                                                                                                new IVector2(12, 7), 1.5f, 2, frameData);

                                arrow.Alive = true;
                                arrow.Flying = true;
                                arrow.Animation.Play(2, true);
                                arrow.SpeedMultiply = speedMultiply;
                                arrow.Direction = RoguePuzzleDirection.Left;
                                arrow.PositionToMoveTo = new Vector2(arrow.Position.X - 64, arrow.Position.Y);
                                arrow.MapPosition = new IVector2(arrow.MapPosition.X - 1, arrow.MapPosition.Y);
                                arrow.MapPositionPotential = new IVector2(arrow.MapPosition);
                                arrow.Moving = true;
                                occupants.Add(arrow);

                                AudioManager.PlaySoundEffect("Arrow");
                            }

                            // Button (8,8) launches two arrows together: one falling from row 0
                            // down column 8 and one crossing from column 0 along row 8.
                            if (map.Tile[8, 8].ButtonChange)
                            {
                                int[][] frameData = new int[4][];
                                frameData[0] = new int[] { 0 };
                                frameData[1] = new int[] { 1 };
                                frameData[2] = new int[] { 2 };
                                frameData[3] = new int[] { 3 };

                                RoguePuzzleAvatar arrow = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                                                                              new Vector2(128, -384),
                                                                                              new IVector2(8, 0), 1.5f, 2, frameData);

                                arrow.Alive = true;
                                arrow.Flying = true;
                                arrow.Animation.Play(1, true);
                                arrow.SpeedMultiply = speedMultiply;
                                arrow.Direction = RoguePuzzleDirection.Down;
                                arrow.PositionToMoveTo = new Vector2(arrow.Position.X, arrow.Position.Y + 64);
                                arrow.MapPosition = new IVector2(arrow.MapPosition.X, arrow.MapPosition.Y + 1);
                                arrow.MapPositionPotential = new IVector2(arrow.MapPosition);
                                arrow.Moving = true;
                                occupants.Add(arrow);

                                //add
                                RoguePuzzleAvatar arrow2 = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                                                                              new Vector2(-384, 128),
                                                                                              new IVector2(0, 8), 1.5f, 2, frameData);

                                arrow2.Alive = true;
                                arrow2.Flying = true;
                                arrow2.Animation.Play(3, true);
                                arrow2.SpeedMultiply = speedMultiply;
                                arrow2.Direction = RoguePuzzleDirection.Right;
                                arrow2.PositionToMoveTo = new Vector2(arrow2.Position.X + 64, arrow2.Position.Y);
                                arrow2.MapPosition = new IVector2(arrow2.MapPosition.X + 1, arrow2.MapPosition.Y);
                                arrow2.MapPositionPotential = new IVector2(arrow2.MapPosition);
                                arrow2.Moving = true;
                                occupants.Add(arrow2);

                                AudioManager.PlaySoundEffect("Arrow");
                            }

                            // Button (3,9) also launches two: one down column 3 from row 0, and
                            // one left along row 9 from column 12.
                            if (map.Tile[3, 9].ButtonChange)
                            {
                                int[][] frameData = new int[4][];
                                frameData[0] = new int[] { 0 };
                                frameData[1] = new int[] { 1 };
                                frameData[2] = new int[] { 2 };
                                frameData[3] = new int[] { 3 };

                                RoguePuzzleAvatar arrow = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                                                                                new Vector2(-192, -384),
                                                                                                new IVector2(3, 0), 1.5f, 2, frameData);

                                arrow.Alive = true;
                                arrow.Flying = true;
                                arrow.Animation.Play(1, true);
                                arrow.SpeedMultiply = speedMultiply;
                                arrow.Direction = RoguePuzzleDirection.Down;
                                arrow.PositionToMoveTo = new Vector2(arrow.Position.X, arrow.Position.Y + 64);
                                arrow.MapPosition = new IVector2(arrow.MapPosition.X, arrow.MapPosition.Y + 1);
                                arrow.MapPositionPotential = new IVector2(arrow.MapPosition);
                                arrow.Moving = true;
                                occupants.Add(arrow);

                                //add
                                RoguePuzzleAvatar arrow2 = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                                                                              new Vector2(384, 192),
                                                                                              new IVector2(12, 9), 1.5f, 2, frameData);

                                arrow2.Alive = true;
                                arrow2.Flying = true;
                                arrow2.Animation.Play(2, true);
                                arrow2.SpeedMultiply = speedMultiply;
                                arrow2.Direction = RoguePuzzleDirection.Left;
                                arrow2.PositionToMoveTo = new Vector2(arrow2.Position.X - 64, arrow2.Position.Y);
                                arrow2.MapPosition = new IVector2(arrow2.MapPosition.X - 1, arrow2.MapPosition.Y);
                                arrow2.MapPositionPotential = new IVector2(arrow2.MapPosition);
                                arrow2.Moving = true;
                                occupants.Add(arrow2);

                                AudioManager.PlaySoundEffect("Arrow");
                            }

                            // Enters from column 0 and flies right along row 10 using animation 3,
                            // first stepping to tile (1,10).
                            if (map.Tile[5, 10].ButtonChange)
                            {
                                int[][] frameData = new int[4][];
                                frameData[0] = new int[] { 0 };
                                frameData[1] = new int[] { 1 };
                                frameData[2] = new int[] { 2 };
                                frameData[3] = new int[] { 3 };

                                RoguePuzzleAvatar arrow = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                                                                                new Vector2(-384, 256),
                                                                                                new IVector2(0, 10), 1.5f, 2, frameData);

                                arrow.Alive = true;
                                arrow.Flying = true;
                                arrow.Animation.Play(3, true);
                                arrow.SpeedMultiply = speedMultiply;
                                arrow.Direction = RoguePuzzleDirection.Right;
                                arrow.PositionToMoveTo = new Vector2(arrow.Position.X + 64, arrow.Position.Y);
                                arrow.MapPosition = new IVector2(arrow.MapPosition.X + 1, arrow.MapPosition.Y);
                                arrow.MapPositionPotential = new IVector2(arrow.MapPosition);
                                arrow.Moving = true;
                                occupants.Add(arrow);

                                AudioManager.PlaySoundEffect("Arrow");
                            }

                            // Falls from row 0 down column 10, first stepping to tile (10,1).
                            if (map.Tile[10, 11].ButtonChange)
                            {
                                int[][] frameData = new int[4][];
                                frameData[0] = new int[] { 0 };
                                frameData[1] = new int[] { 1 };
                                frameData[2] = new int[] { 2 };
                                frameData[3] = new int[] { 3 };

                                RoguePuzzleAvatar arrow = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.Arrow, "Images\\\\Enigma Dungeons\\\\arrow", new IVector2(2, 2),
                                                                                               new Vector2(256, -384),
                                                                                               new IVector2(10, 0), 1.5f, 2, frameData);

                                arrow.Alive = true;
                                arrow.Flying = true;
                                arrow.Animation.Play(1, true);
                                arrow.SpeedMultiply = speedMultiply;
                                arrow.Direction = RoguePuzzleDirection.Down;
                                arrow.PositionToMoveTo = new Vector2(arrow.Position.X, arrow.Position.Y + 64);
                                arrow.MapPosition = new IVector2(arrow.MapPosition.X, arrow.MapPosition.Y + 1);
                                arrow.MapPositionPotential = new IVector2(arrow.MapPosition);
                                arrow.Moving = true;
                                occupants.Add(arrow);

                                AudioManager.PlaySoundEffect("Arrow");
                            }
                            break;
                    }
                }
                
                // Advanced only when finish was true, so until movement settles this method leaves
                // currentProcess unchanged.
                ++currentProcess;
            }
        }
    }
}
