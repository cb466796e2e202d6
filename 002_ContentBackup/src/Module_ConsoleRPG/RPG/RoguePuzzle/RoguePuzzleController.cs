/*
 * Runs the later stages of one puzzle turn as a state machine stepped by currentProcess. Process3
 * commits moves, continues ice slides and advances arrows until nothing is left moving. Process4
 * finishes flame-wall rotation, puts out flames whose ignition point lost its pillar, and rebuilds
 * which flames burn. Process5 raises flames, flips spikes and runs pillar, monster and vine
 * reactions. ProcessLast fires the event on the player's tile and sets currentProcess back to 0.
 * Process3 to Process5 leave currentProcess unchanged while their work is unfinished, so the same
 * stage runs again on the next call; ChangeButtonSwitchToggleColor, shared by Process3 and
 * Process4, updates floor switches from where occupants stand.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace MRPG.RoguePuzzle
{
    public partial class RoguePuzzleController : MRPGObject
    {
        /// <summary>
        /// Does its turn logic only after every occupant has finished its pixel move. It advances
        /// currentProcess only when nothing is moving, no slide was running and no arrow is alive;
        /// otherwise the stage repeats.
        /// </summary>
        private void Process3()
        {
            // action is true only if no occupant is Moving. allMovesDone starts with the same
            // value and is cleared by any slide or live arrow, so a pass that starts new moves
            // never advances the stage.
            bool action = true;
            bool allMovesDone = true;
            foreach (RoguePuzzleAvatar avatar in occupants) { if (avatar.Moving) { action = false; allMovesDone = false; } }
            if (action)
            {
                // Commit step: each occupant's tentative MapPositionPotential becomes its
                // MapPosition, so grid positions change only between pixel moves.
                foreach (RoguePuzzleAvatar avatar in occupants) { avatar.MapPosition = new IVector2(avatar.MapPositionPotential); }
                // Death is checked against the freshly committed positions, before any slide or
                // arrow is moved further.
                if (PlayerDead(true)) { PlayerDeath(); }
                // Slide continuation: an alive sliding avatar on an ice tile aims one tile further
                // in its Direction, and on any other tile its slide ends.
                foreach (RoguePuzzleAvatar avatar in occupants)
                {
                    if (avatar.Alive)
                    {
                        if (avatar.SlidingOnIce)
                        {
                            // Cleared before the code knows whether the slide survives, so any
                            // avatar that was sliding here keeps the stage from advancing for at
                            // least one more pass.
                            allMovesDone = false;
                            if (map.Tile[avatar.MapPosition.X, avatar.MapPosition.Y].Type == RogueMapTileType.Ice)
                            {
                                // Reset first, so a Direction outside the four cases leaves the
                                // avatar aiming at its own tile.
                                avatar.MapPositionPotential = new IVector2(avatar.MapPosition);
                                switch (avatar.Direction)
                                {
                                    case RoguePuzzleDirection.Up:
                                        // Up is y - 1 and Down is y + 1. The next tile ends the
                                        // slide only if it is neither floor nor a pit, so a pit
                                        // ahead keeps the slide going. Example: at (3,4) facing Up
                                        // with a pit at (3,3), the avatar still aims at (3,3).
                                        avatar.MapPositionPotential = new IVector2(avatar.MapPosition.X, avatar.MapPosition.Y - 1);
                                        if (!map.Tile[avatar.MapPositionPotential.X, avatar.MapPositionPotential.Y].Floor) { if (map.Tile[avatar.MapPositionPotential.X, avatar.MapPositionPotential.Y].Type != RogueMapTileType.Pit) { StopIceSlide(avatar); } }
                                        break;
                                    case RoguePuzzleDirection.Down:
                                        avatar.MapPositionPotential = new IVector2(avatar.MapPosition.X, avatar.MapPosition.Y + 1);
                                        if (!map.Tile[avatar.MapPositionPotential.X, avatar.MapPositionPotential.Y].Floor) { if (map.Tile[avatar.MapPositionPotential.X, avatar.MapPositionPotential.Y].Type != RogueMapTileType.Pit) { StopIceSlide(avatar); } }
                                        break;
                                    case RoguePuzzleDirection.Left:
                                        avatar.MapPositionPotential = new IVector2(avatar.MapPosition.X - 1, avatar.MapPosition.Y);
                                        if (!map.Tile[avatar.MapPositionPotential.X, avatar.MapPositionPotential.Y].Floor) { if (map.Tile[avatar.MapPositionPotential.X, avatar.MapPositionPotential.Y].Type != RogueMapTileType.Pit) { StopIceSlide(avatar); } }
                                        break;
                                    case RoguePuzzleDirection.Right:
                                        avatar.MapPositionPotential = new IVector2(avatar.MapPosition.X + 1, avatar.MapPosition.Y);
                                        if (!map.Tile[avatar.MapPositionPotential.X, avatar.MapPositionPotential.Y].Floor) { if (map.Tile[avatar.MapPositionPotential.X, avatar.MapPositionPotential.Y].Type != RogueMapTileType.Pit) { StopIceSlide(avatar); } }
                                        break;
                                }
                            }
                            else { StopIceSlide(avatar); }
                        }
                    }
                }
                // Slider collisions are resolved in sortReverse order, and the list is put back in
                // sortNormal order afterwards. StopIceSlide takes effect as the loop goes, so this
                // order decides which of two sliders is checked first.
                occupants.Sort(sortReverse);
                foreach (RoguePuzzleAvatar avatar in occupants)
                {
                    if (avatar.SlidingOnIce)
                    {
                        // A dead slider is stopped, but it still goes through the checks below.
                        if (!avatar.Alive) { StopIceSlide(avatar); }
                        // Each other alive occupant is compared three ways: same target tile, a
                        // head-on swap of tiles, and already sharing a tile. Only avatar is ever
                        // stopped, never other.
                        foreach (RoguePuzzleAvatar other in occupants)
                        {
                            if (other.Alive)
                            {
                                if (other != avatar)
                                {
                                    // Same target tile: a player stops only for a block or flame
                                    // pillar, so it can slide into monsters or arrows. Blocks and
                                    // flame pillars always stop. The four monster types stop
                                    // unless the other is the player.
                                    if (IVector2.Equals(avatar.MapPositionPotential, other.MapPositionPotential))
                                    {
                                        if (avatar.Type == RoguePuzzleAvatarType.Player)
                                        {
                                            if (other.Type == RoguePuzzleAvatarType.Block) { StopIceSlide(avatar); }
                                            if (other.Type == RoguePuzzleAvatarType.FlamePillar) { StopIceSlide(avatar); }
                                        }
                                        if (avatar.Type == RoguePuzzleAvatarType.Block) { StopIceSlide(avatar); }
                                        if (avatar.Type == RoguePuzzleAvatarType.FlamePillar) { StopIceSlide(avatar); }
                                        if (avatar.Type == RoguePuzzleAvatarType.MonsterCW || avatar.Type == RoguePuzzleAvatarType.MonsterCC || avatar.Type == RoguePuzzleAvatarType.MonsterUD || avatar.Type == RoguePuzzleAvatarType.MonsterLR)
                                        {
                                            if (other.Type != RoguePuzzleAvatarType.Player) { StopIceSlide(avatar); }
                                        }
                                    }
                                    // Head-on swap, where each aims at the other's current tile.
                                    // Example: A at (2,2) aiming at (3,2) while B at (3,2) aims at
                                    // (2,2). Players, blocks and flame pillars stop; monsters stop
                                    // unless the other is the player.
                                    if (IVector2.Equals(avatar.MapPositionPotential, other.MapPosition))
                                    {
                                        if (IVector2.Equals(other.MapPositionPotential, avatar.MapPosition))
                                        {
                                            if (avatar.Type == RoguePuzzleAvatarType.Player || avatar.Type == RoguePuzzleAvatarType.Block || avatar.Type == RoguePuzzleAvatarType.FlamePillar) { StopIceSlide(avatar); }
                                            if (avatar.Type == RoguePuzzleAvatarType.MonsterCW || avatar.Type == RoguePuzzleAvatarType.MonsterCC || avatar.Type == RoguePuzzleAvatarType.MonsterUD || avatar.Type == RoguePuzzleAvatarType.MonsterLR)
                                            {
                                                if (other.Type != RoguePuzzleAvatarType.Player) { StopIceSlide(avatar); }
                                            }
                                        }
                                    }
                                    // Already standing on the same tile as another alive occupant
                                    // always ends the slide.
                                    if (IVector2.Equals(avatar.MapPosition, other.MapPosition)) { StopIceSlide(avatar); }
                                }
                            }
                        }
                    }
                }
                // Sliders still alive and sliding after the checks get a pixel target one tile
                // away, TileSizeX or TileSizeY pixels. They are marked Moving, which holds off the
                // next action pass until they arrive.
                occupants.Sort(sortNormal);
                foreach (RoguePuzzleAvatar avatar in occupants)
                {
                    if (avatar.Alive)
                    {
                        if (avatar.SlidingOnIce)
                        {
                            // speedMultiply is the controller's movement speed factor, applied to
                            // every slider and arrow that starts a move on this pass.
                            avatar.SpeedMultiply = speedMultiply;
                            switch (avatar.Direction)
                            {
                                case RoguePuzzleDirection.Up:
                                    avatar.PositionToMoveTo = new Vector2(avatar.Position.X, avatar.Position.Y - map.SpriteMap.TileSizeY);
                                    break;
                                case RoguePuzzleDirection.Down:
                                    avatar.PositionToMoveTo = new Vector2(avatar.Position.X, avatar.Position.Y + map.SpriteMap.TileSizeY);
                                    break;
                                case RoguePuzzleDirection.Left:
                                    avatar.PositionToMoveTo = new Vector2(avatar.Position.X - map.SpriteMap.TileSizeX, avatar.Position.Y);
                                    break;
                                case RoguePuzzleDirection.Right:
                                    avatar.PositionToMoveTo = new Vector2(avatar.Position.X + map.SpriteMap.TileSizeX, avatar.Position.Y);
                                    break;
                            }
                            avatar.Moving = true;
                        }
                    }
                }
                // Arrows: an alive arrow dies on a non-floor tile, or when it shares a tile with
                // another alive occupant. In that case a player or another arrow on that tile dies
                // with it, while other occupant types survive. Surviving arrows advance one tile.
                foreach (RoguePuzzleAvatar avatar in occupants)
                {
                    if (avatar.Type == RoguePuzzleAvatarType.Arrow)
                    {
                        if (avatar.Alive)
                        {
                            if (!map.Tile[avatar.MapPosition.X, avatar.MapPosition.Y].Floor) { avatar.Alive = false; }
                            else { foreach (RoguePuzzleAvatar other in occupants) { if (other.Alive) { if (avatar != other) { if (avatar.MapPosition == other.MapPosition) { avatar.Alive = false; if (other.Type == RoguePuzzleAvatarType.Player || other.Type == RoguePuzzleAvatarType.Arrow) { other.Alive = false; } } } } } }
                        }
                        if (avatar.Alive)
                        {
                            // A live arrow always blocks the stage from advancing, so the stage
                            // repeats until every arrow has died.
                            allMovesDone = false;
                            avatar.SpeedMultiply = speedMultiply;
                            switch (avatar.Direction)
                            {
                                case RoguePuzzleDirection.Up:
                                    avatar.PositionToMoveTo = new Vector2(avatar.Position.X, avatar.Position.Y - map.SpriteMap.TileSizeY);
                                    // Unlike sliders, arrows set MapPositionPotential together
                                    // with their pixel target, so the commit at the start of the
                                    // next action pass moves them on the grid.
                                    avatar.MapPositionPotential = new IVector2(avatar.MapPosition.X, avatar.MapPosition.Y - 1);
                                    avatar.Moving = true;
                                    break;
                                case RoguePuzzleDirection.Down:
                                    avatar.PositionToMoveTo = new Vector2(avatar.Position.X, avatar.Position.Y + map.SpriteMap.TileSizeY);
                                    avatar.MapPositionPotential = new IVector2(avatar.MapPosition.X, avatar.MapPosition.Y + 1);
                                    avatar.Moving = true;
                                    break;
                                case RoguePuzzleDirection.Left:
                                    avatar.PositionToMoveTo = new Vector2(avatar.Position.X - map.SpriteMap.TileSizeX, avatar.Position.Y);
                                    avatar.MapPositionPotential = new IVector2(avatar.MapPosition.X - 1, avatar.MapPosition.Y);
                                    avatar.Moving = true;
                                    break;
                                case RoguePuzzleDirection.Right:
                                    avatar.PositionToMoveTo = new Vector2(avatar.Position.X + map.SpriteMap.TileSizeX, avatar.Position.Y);
                                    avatar.MapPositionPotential = new IVector2(avatar.MapPosition.X + 1, avatar.MapPosition.Y);
                                    avatar.Moving = true;
                                    break;
                            }
                            avatar.Moving = true;
                        }
                    }
                }
                // Switch tiles are updated from the committed positions with sound on, which also
                // runs FlameButtonSwitchToggleMethod.
                ChangeButtonSwitchToggleColor(true);
            }
            // Layer realignment runs on every call, including calls made while moves are still in
            // flight.
            RealignRoguePuzzleOccupantLayer();
            if (allMovesDone)
            {
                // allMovesDone can only be true when the action block ran, so on the finishing
                // pass FlameButtonSwitchToggleMethod runs a second time after
                // ChangeButtonSwitchToggleColor(true).
                FlameButtonSwitchToggleMethod();
                // On dungeon 2, level 10, the object named "Boss02" is looked up and cast to
                // RoguePuzzleBoss02 so SetAct can be called.
                if (Dungeon == 2) { if (Level == 10) { ((RoguePuzzleBoss02)GameManager.SearchForFirstObjectName("Boss02")).SetAct(); } }
                currentProcess = currentProcess + 1;
            }
        }

        /// <summary>
        /// Flame stage. It advances only when no flame wall is rotating and, on dungeon 2 level 10,
        /// the boss's Action returns true.
        /// </summary>
        private void Process4()
        {
            bool action = true;
            // Each rotating flame wall turns 1.5 per call until it reaches FlameRotateTo. It is
            // then clamped, wrapped below 360 and cleared. Example: from 270 to 360 takes 60
            // calls, is clamped at 360 and wraps to 0. Any rotating wall sets action to false.
            for (int x = 0; x < map.TileCount.X; x++) { for (int y = 0; y < map.TileCount.Y; y++) { if (map.Tile[x, y].Type == RogueMapTileType.Flame) { if (map.Tile[x, y].FlameWallRotating) { action = false; map.Tile[x, y].Sprite1.Rotation = map.Tile[x, y].Sprite1.Rotation + 1.5f; if (map.Tile[x, y].Sprite1.Rotation >= map.Tile[x, y].FlameRotateTo) { map.Tile[x, y].Sprite1.Rotation = map.Tile[x, y].FlameRotateTo; if (map.Tile[x, y].Sprite1.Rotation >= 360) { map.Tile[x, y].Sprite1.Rotation = map.Tile[x, y].Sprite1.Rotation - 360; } map.Tile[x, y].FlameWallRotating = false; map.Tile[x, y].FlameRotateTo = 0; } } } } }
            for (int x = 0; x < map.TileCount.X; x++)
            {
                for (int y = 0; y < map.TileCount.Y; y++)
                {
                    // The extinguish check below runs on every call, even while walls are still
                    // rotating.
                    if (map.Tile[x, y].Type == RogueMapTileType.FlameIgnitionPoint)
                    {
                        // A positive occupant is a flame pillar ID recorded on an earlier pass. If
                        // a flame pillar avatar still stands on the tile, the ID is refreshed.
                        if (map.Tile[x, y].occupant > 0)
                        {
                            bool fp = false;
                            foreach (RoguePuzzleAvatar avatar in occupants) { if (avatar.Type == RoguePuzzleAvatarType.FlamePillar) { if (avatar.MapPosition == new IVector2(x, y)) { fp = true; map.Tile[x, y].occupant = avatar.ID; } } }
                            if (!fp)
                            {
                                // The pillar has left, so occupant becomes -1 and the whole map is
                                // swept, not just the neighbours of this ignition point.
                                map.Tile[x, y].occupant = -1;
                                for (int x2 = 0; x2 <= map.TileCount.X - 1; x2++)
                                {
                                    for (int y2 = 0; y2 <= map.TileCount.Y - 1; y2++)
                                    {
                                        if (map.Tile[x2, y2].Type == RogueMapTileType.Flame)
                                        {
                                            // Each flame tile holds five flame sprites, indices 0
                                            // to 4. Any sprite playing animation 2 switches to
                                            // animation 3 and holds its last frame.
                                            for (int i = 0; i <= 4; i++)
                                            {
                                                if (map.Tile[x2, y2].FlameSprites[i].Animation.CurrentAnimation == 2)
                                                {
                                                    map.Tile[x2, y2].FlameSprites[i].Animation.Play(3, true);
                                                    map.Tile[x2, y2].FlameSprites[i].Animation.PauseAtEndOfAnimation = true;
                                                }
                                            }
                                        }
                                        else if (map.Tile[x2, y2].Type == RogueMapTileType.FlamePillar)
                                        {
                                            // Only OnOnlyWhenLit pillar tiles react: animation 1
                                            // switches to 2 and holds its last frame. Other pillar
                                            // types keep their animation.
                                            if (map.Tile[x2, y2].TypeOfFlamePillar == FlamePillarType.OnOnlyWhenLit)
                                            {
                                                if (map.Tile[x2, y2].Sprite1.Animation.CurrentAnimation == 1)
                                                {
                                                    map.Tile[x2, y2].Sprite1.Animation.Play(2, true);
                                                    map.Tile[x2, y2].Sprite1.Animation.PauseAtEndOfAnimation = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            if (action)
            {
                // Ignition is rebuilt from scratch. Every flame tile and every OnOnlyWhenLit
                // pillar tile loses FlameActive, but OnAfterLit pillars keep theirs, so once lit
                // they stay on.
                for (int x = 0; x < map.TileCount.X; x++) { for (int y = 0; y < map.TileCount.Y; y++) { if (map.Tile[x, y].Type == RogueMapTileType.Flame) { map.Tile[x, y].FlameActive = false; } if (map.Tile[x, y].Type == RogueMapTileType.FlamePillar) { if (map.Tile[x, y].TypeOfFlamePillar == FlamePillarType.OnOnlyWhenLit) { map.Tile[x, y].FlameActive = false; } } } }
                // The map is scanned 21 times, i from 0 to 20. The pillar test reads FlameActive
                // afresh on each scan, so a pillar that becomes active partway through lights its
                // neighbours on the next scan.
                for (int i = 0; i <= 20; i++)
                {
                    for (int x = 0; x < map.TileCount.X; x++)
                    {
                        for (int y = 0; y < map.TileCount.Y; y++)
                        {
                            if (map.Tile[x, y].Type == RogueMapTileType.FlamePillar)
                            {
                                bool flameOn = false;
                                switch (map.Tile[x, y].TypeOfFlamePillar)
                                {
                                    // AlwaysOn pillars burn regardless; OnOnlyWhenLit and
                                    // OnAfterLit pillars burn only while FlameActive.
                                    case FlamePillarType.AlwaysOn: flameOn = true; break;
                                    case FlamePillarType.OnOnlyWhenLit: if (map.Tile[x, y].FlameActive) { flameOn = true; } break;
                                    case FlamePillarType.OnAfterLit: if (map.Tile[x, y].FlameActive) { flameOn = true; } break;
                                }
                                if (flameOn)
                                {
                                    // The four neighbours are passed with a code per side: 3 for
                                    // the tile above, 2 for left, 1 for right and 0 for below.
                                    CheckIgniteFlameWall(x, y - 1, 3);
                                    CheckIgniteFlameWall(x - 1, y, 2);
                                    CheckIgniteFlameWall(x + 1, y, 1);
                                    CheckIgniteFlameWall(x, y + 1, 0);
                                }
                            }
                            else if (map.Tile[x, y].Type == RogueMapTileType.FlameIgnitionPoint)
                            {
                                // An ignition point burns only while a flame pillar avatar stands
                                // on it. Its ID is recorded so the extinguish check can tell when
                                // it leaves.
                                foreach (RoguePuzzleAvatar avatar in occupants)
                                {
                                    if (avatar.Type == RoguePuzzleAvatarType.FlamePillar)
                                    {
                                        if (avatar.MapPosition == new IVector2(x, y))
                                        {
                                            map.Tile[x, y].occupant = avatar.ID;
                                            CheckIgniteFlameWall(x, y - 1, 3);
                                            CheckIgniteFlameWall(x - 1, y, 2);
                                            CheckIgniteFlameWall(x + 1, y, 1);
                                            CheckIgniteFlameWall(x, y + 1, 0);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Switch tiles are refreshed without sound. This skips
                // FlameButtonSwitchToggleMethod and leaves ButtonChange flags set for the next
                // call with sound.
                ChangeButtonSwitchToggleColor(false);
                RealignRoguePuzzleOccupantLayer();
                bool act4 = true;
                // While the boss's Action returns false the stage repeats, rerunning the whole
                // ignition rebuild on each call.
                if (Dungeon == 2) { if (Level == 10) { act4 = ((RoguePuzzleBoss02)GameManager.SearchForFirstObjectName("Boss02")).Action(); } }
                if (act4)
                {
                    currentProcess = currentProcess + 1;
                }
            }
        }

        /// <summary>
        /// Nothing happens until RaiseFlames returns true. Then the end-of-turn hazards run once,
        /// and the stage advances, or skips to 100 if the player died.
        /// </summary>
        private void Process5()
        {
            bool action = RaiseFlames();
            if (action)
            {
                bool spikeflip = false;
                for (int x = 0; x < map.TileCount.X; x++)
                {
                    for (int y = 0; y < map.TileCount.Y; y++)
                    {
                        if (map.Tile[x, y].Type == RogueMapTileType.Spike)
                        {
                            // Every spike tile flips SpikesDeadly each turn, but only a flip to
                            // deadly changes the tile image here.
                            map.Tile[x, y].SpikesDeadly = !map.Tile[x, y].SpikesDeadly;
                            if (map.Tile[x, y].SpikesDeadly)
                            {
                                // The image offset depends on dungeon: +4 in dungeon 3, -1 in
                                // dungeon 6 and +1 elsewhere. Example: image 12 becomes 16 in
                                // dungeon 3 and 11 in dungeon 6.
                                if (dungeon == 3) { map.SpriteMap.ChangeTile(new IVector2(x, y), map.SpriteMap.TileImage[x, y] + 4); }
                                else if (dungeon == 6) { map.SpriteMap.ChangeTile(new IVector2(x, y), map.SpriteMap.TileImage[x, y] - 1); }
                                else { map.SpriteMap.ChangeTile(new IVector2(x, y), map.SpriteMap.TileImage[x, y] + 1); }
                                spikeflip = true;
                            }
                        }
                    }
                }
                // One sound plays for the whole map, and only when at least one spike became
                // deadly.
                if (spikeflip) AudioManager.PlaySoundEffect("Spikes");
                // Every flame pillar avatar's animation is played before the pillars act.
                foreach (RoguePuzzleAvatar avatar in occupants) { if (avatar.Type == RoguePuzzleAvatarType.FlamePillar) { avatar.Animation.Play(); } }
                // Flame pillars act, then monsters die, then vines trap; only after all of these
                // is the player's death checked with PlayerDead(false).
                FlamePillarActions();
                MonsterDeath();
                VineTrap();
                if (PlayerDead(false)) { currentProcess = 100; return; }
                currentProcess = currentProcess + 1;
            }
        }

        /// <summary>
        /// Ends the turn and sets currentProcess back to 0 so the next turn starts from the first
        /// stage.
        /// </summary>
        private void ProcessLast()
        {
            // The tile event fires before input is reset, so any input or inputAllowed value it
            // sets is overwritten below, except by the vine and exit checks.
            if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].Event != null)
            {
                map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].Event.Activate();
            }
            input = RoguePuzzleInput.None;
            inputAllowed = true;
            currentProcess = 0;
            // A tripped vine under a living player queues Stationary as the next input, so the
            // player stays put on the next turn.
            if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].Type == RogueMapTileType.Vine)
            {
                if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].VineTripped)
                {
                    if (playerAvatar.Alive == true)
                    {
                        input = RoguePuzzleInput.Stationary;
                    }
                }
            }
            // Standing on an Exit event keeps input closed even though the turn has been reset.
            if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].Event != null)
            {
                if (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].Event.TypeOfEvent == RoguePuzzleEventType.Exit)
                {
                    inputAllowed = false;
                }
            }
        }

        /// <summary>
        /// On its first call, locks input and starts the player's death animation: animation 8 at 6
        /// frames per second, holding the last frame, with the avatar's Layer set to 100.
        /// </summary>
        private void ProcessDeath()
        {
            // playerDeathProcess 1 marks the animation as started, so later calls don't restart
            // it.
            if (playerDeathProcess == 0)
            {
                playerDeathProcess = 1;
                inputAllowed = false;
                playerAvatar.Animation.ChangeAnimationSpeed(1.0f);
                playerAvatar.Animation.PauseAtEndOfAnimation = true;
                playerAvatar.Animation.ChangeAnimationFramesPerSecond(6);
                playerAvatar.Animation.Play(8, true);
                playerAvatar.Layer = 100;
            }
            else if (playerDeathProcess == 1)
            {
                switch (map.Tile[playerAvatar.MapPosition.X, playerAvatar.MapPosition.Y].Type)
                {
                    default: break;
                }
            }
        }

        /// <summary>
        /// Recomputes each floor tile's button, switch, toggle and colour-change state from the
        /// occupants' MapPosition, ignoring Flying occupants. With sound true it also runs
        /// FlameButtonSwitchToggleMethod and reports changes with one sound.
        /// </summary>
        private void ChangeButtonSwitchToggleColor(bool sound)
        {
            for (int x = 0; x < map.TileCount.X; x++)
            {
                for (int y = 0; y < map.TileCount.Y; y++)
                {
                    if (map.Tile[x, y].Floor)
                    {
                        // A button is held only while a grounded occupant stands on it. A
                        // Normal-coloured button is pressed by anyone, and a coloured one only by
                        // a matching avatar. A mismatched avatar on a pressed button releases it,
                        // so with several avatars on one tile the last in occupants order decides.
                        if (map.Tile[x, y].BST == ButtonSwitchToggle.Button)
                        {
                            bool buttonpress = false;
                            foreach (RoguePuzzleAvatar avatar in occupants)
                            {
                                if (!avatar.Flying)
                                {
                                    if (IVector2.Equals(avatar.MapPosition, new IVector2(x, y)))
                                    {
                                        buttonpress = true;
                                        if (map.Tile[x, y].TileColor == RoguePuzzleColor.Normal)
                                        {
                                            if (map.Tile[x, y].BSTS == ButtonSwitchToggleState.OffRight)
                                            {
                                                map.Tile[x, y].BSTS = ButtonSwitchToggleState.OnLeft;
                                                map.Tile[x, y].ButtonChange = true;
                                                map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(1);
                                            }
                                        }
                                        else if (map.Tile[x, y].TileColor == avatar.ColorOfAvatar)
                                        {
                                            if (map.Tile[x, y].BSTS == ButtonSwitchToggleState.OffRight)
                                            {
                                                map.Tile[x, y].BSTS = ButtonSwitchToggleState.OnLeft;
                                                map.Tile[x, y].ButtonChange = true;
                                                map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(1);
                                            }
                                        }
                                        else if (map.Tile[x, y].BSTS == ButtonSwitchToggleState.OnLeft)
                                        {
                                            map.Tile[x, y].BSTS = ButtonSwitchToggleState.OffRight;
                                            map.Tile[x, y].ButtonChange = true;
                                            map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(0);
                                        }
                                    }
                                }
                            }
                            // With nobody grounded on it, a pressed button springs back to
                            // OffRight with frame 0. Frame 1 shows it on.
                            if (buttonpress == false)
                            {
                                if (map.Tile[x, y].BSTS == ButtonSwitchToggleState.OnLeft)
                                {
                                    map.Tile[x, y].BSTS = ButtonSwitchToggleState.OffRight;
                                    map.Tile[x, y].ButtonChange = true;
                                    map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(0);
                                }
                            }
                        }
                        else if (map.Tile[x, y].BST == ButtonSwitchToggle.Switch)
                        {
                            // A switch latches on under the same colour rule and is never turned
                            // off here.
                            foreach (RoguePuzzleAvatar avatar in occupants)
                            {
                                if (!avatar.Flying)
                                {
                                    if (IVector2.Equals(avatar.MapPosition, new IVector2(x, y)))
                                    {
                                        if (map.Tile[x, y].TileColor == RoguePuzzleColor.Normal)
                                        {
                                            if (map.Tile[x, y].BSTS == ButtonSwitchToggleState.OffRight)
                                            {
                                                map.Tile[x, y].BSTS = ButtonSwitchToggleState.OnLeft;
                                                map.Tile[x, y].ButtonChange = true;
                                                map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(1);
                                            }
                                        }
                                        else if (map.Tile[x, y].TileColor == avatar.ColorOfAvatar)
                                        {
                                            if (map.Tile[x, y].BSTS == ButtonSwitchToggleState.OffRight)
                                            {
                                                map.Tile[x, y].BSTS = ButtonSwitchToggleState.OnLeft;
                                                map.Tile[x, y].ButtonChange = true;
                                                map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(1);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else if (map.Tile[x, y].BST == ButtonSwitchToggle.Toggle)
                        {
                            // A toggle flips once per arrival. occupant stores the ID of the
                            // avatar on it, so an avatar standing still doesn't flip it again, and
                            // it resets to -1 when the tile is empty. Example: Off, player steps
                            // on gives On; stays, no change; leaves and returns gives Off.
                            bool button = false;
                            foreach (RoguePuzzleAvatar avatar in occupants)
                            {
                                if (!avatar.Flying)
                                {
                                    if (IVector2.Equals(avatar.MapPosition, new IVector2(x, y)))
                                    {
                                        button = true;
                                        // A mismatched colour still records the avatar's ID but
                                        // doesn't flip the toggle, so that avatar can't flip it
                                        // until it leaves and returns.
                                        if (map.Tile[x, y].occupant != avatar.ID)
                                        {
                                            map.Tile[x, y].occupant = avatar.ID;
                                            if (map.Tile[x, y].TileColor == RoguePuzzleColor.Normal)
                                            {
                                                if (map.Tile[x, y].BSTS == ButtonSwitchToggleState.OffRight) { map.Tile[x, y].BSTS = ButtonSwitchToggleState.OnLeft; map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(1); }
                                                else { map.Tile[x, y].BSTS = ButtonSwitchToggleState.OffRight; map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(0); }
                                                map.Tile[x, y].ButtonChange = true;
                                            }
                                            else if (map.Tile[x, y].TileColor == avatar.ColorOfAvatar)
                                            {
                                                if (map.Tile[x, y].BSTS == ButtonSwitchToggleState.OffRight) { map.Tile[x, y].BSTS = ButtonSwitchToggleState.OnLeft; map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(1); }
                                                else { map.Tile[x, y].BSTS = ButtonSwitchToggleState.OffRight; map.Tile[x, y].Sprite1.Animation.ChangeCurrentFrame(0); }
                                                map.Tile[x, y].ButtonChange = true;
                                            }
                                        }
                                    }
                                }
                            }
                            if (!button) { map.Tile[x, y].occupant = -1; }
                        }
                        // The colour-change test is separate from the BST branches and is also
                        // limited to floor tiles.
                        if (map.Tile[x, y].Type == RogueMapTileType.ColorChange)
                        {
                            bool colorTile = false;
                            foreach (RoguePuzzleAvatar avatar in occupants)
                            {
                                if (!avatar.Flying)
                                {
                                    if (IVector2.Equals(avatar.MapPosition, new IVector2(x, y)))
                                    {
                                        colorTile = true;
                                        if (map.Tile[x, y].occupant != avatar.ID)
                                        {
                                            map.Tile[x, y].occupant = avatar.ID;
                                            // On each new arrival the colour advances. Purple
                                            // wraps to Green with tile image 40, or 56 in dungeon
                                            // 6.
                                            if (map.Tile[x, y].ColorChangeColor == ColorChangeTileColor.Purple)
                                            {
                                                map.Tile[x, y].ColorChangeColor = ColorChangeTileColor.Green;
                                                // The assignment inside the call stores 40 into
                                                // TileImage before it is passed on.
                                                map.SpriteMap.ChangeTile(new IVector2(x, y), map.SpriteMap.TileImage[x, y] = 40);
                                                if (dungeon == 6) { map.SpriteMap.ChangeTile(new IVector2(x, y), map.SpriteMap.TileImage[x, y] = 56); }
                                            }
                                            else
                                            {
                                                // Any colour other than Purple moves to the next
                                                // enum value, and the tile is given the next tile
                                                // image number.
                                                map.Tile[x, y].ColorChangeColor += 1;
                                                map.SpriteMap.ChangeTile(new IVector2(x, y), map.SpriteMap.TileImage[x, y] + 1);
                                            }
                                        }
                                    }
                                }
                            }
                            // An empty colour tile resets occupant to -10, so the next avatar to
                            // step on counts as a new arrival.
                            if (!colorTile) { map.Tile[x, y].occupant = -10; }
                        }
                    }
                }
            }
            // Only calls with sound run FlameButtonSwitchToggleMethod and consume ButtonChange
            // flags. Each set flag is cleared, and one sound plays if any were set.
            if (sound)
            {
                FlameButtonSwitchToggleMethod();
                bool changebutton = false;
                for (int x = 0; x < map.TileCount.X; x++)
                {
                    for (int y = 0; y < map.TileCount.Y; y++)
                    {
                        if (map.Tile[x, y].Floor)
                        {
                            if (map.Tile[x, y].BST != ButtonSwitchToggle.NotUsed)
                            {
                                if (map.Tile[x, y].ButtonChange)
                                {
                                    map.Tile[x, y].ButtonChange = false;
                                    changebutton = true;
                                }
                            }
                        }
                    }
                }
                // Dungeon 1, level 10 silences the sound, but the flags are still cleared.
                if (Dungeon == 1 && level == 10) { changebutton = false; }
                if (changebutton) { AudioManager.PlaySoundEffect("ButtonSwitchTogglePressRelease"); }
            }
            // Runs on every call, with or without sound, after all tile states have been updated.
            ButtonSwitchToggleColorActions();
        }
    }
}
