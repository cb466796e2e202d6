/*
 * Runs one game of a match-three puzzle on a tiled board. A 2x2 group of jems follows a cursor,
 * and the player moves, rotates, swaps and places it; each placement resolves matches, black
 * holes, score and level. One constructor starts a fresh game and the other rebuilds a saved one
 * from JemboreeGameData; both build the board, cursor, five placement groups and the first score
 * digit, then call Initialize. Process reads the gamepad each call and lets one action through at
 * a time via canAct, then animates the score counter and a diagonal shine. PlaceJems runs the
 * mediation, removal, scoring and levelling methods in a fixed order, and they pass results
 * through the shared Combos, BlackHoleCombo, BlackHoleAddList, Multiplyer and ScoreBase fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework.Input;

using MRPG;
using MRPG.GUI;
using MRPG.Input;

using Microsoft.Xna.Framework.GamerServices;

using Microsoft.Xna.Framework;

namespace GameName
{
    /// <summary>
    /// Holds all state for a single game: the board and cursor it creates, the held and reserve jem
    /// groups, the score and level, and public counters such as NumberOfTurns and
    /// NumberOfJemsDestroyed. The restoring constructor copies those counters in from saved data,
    /// and the game-over path hands this controller to JemboreeStatistics.
    /// </summary>
    public class JemboreeController : MRPGObject
    {
        /// <summary>
        /// Chooses the level-up table, the jem odds in NewJem and NewCursorPlacmentJemGroup, and
        /// whether Process and PlaceJems use the timer. The switches in this class act only on Zen
        /// and TimeAttack, so any other value falls to their default branches.
        /// </summary>
        public JemboreeGameType GameStyle;
        /// <summary>
        /// Not assigned by either constructor; the board type they receive goes straight to the
        /// JemboreeBoard constructor and is not stored here.
        /// </summary>
        public JemboreeBoardType Type;

        /// <summary>
        /// Grid of tiles addressed as Tile[x, y]. Each tile's JemAtLocation is the jem resting
        /// there or null. NonLocation and LostLocation mark cells that ValidLocation refuses,
        /// except that a MultiCompass may still go on a LostLocation.
        /// </summary>
        private JemboreeBoard Board;
        /// <summary>
        /// Its BoardPosition is the top-left cell of the 2x2 footprint. Slot 1 is one cell right,
        /// slot 2 one cell down and slot 3 one cell diagonally down-right, as SwapJems and
        /// JemPlacementGroupJem place them.
        /// </summary>
        private JemboreeCursor Cursor;

        /// <summary>
        /// Used as the loop bound in the black-hole, lost-location, shine and fit-testing code.
        /// BoardComboMediation, CheckBoardPosition and the cursor limits in Process use fixed 0 to
        /// 7 ranges instead, so those parts expect an 8 by 8 board.
        /// </summary>
        public IVector2 BoardSize;

        /// <summary>
        /// Read only when GameStyle is TimeAttack: for the zero check in Process and the bonus in
        /// PlaceJems. Neither constructor creates it, so it must be assigned before the first such
        /// call.
        /// </summary>
        public TimerBarGauge Timer;

        /// <summary>
        /// Set by Lose or by the TimeAttack timeout. Once it is true, Process stops taking game
        /// input and runs the game-over overlay instead.
        /// </summary>
        private bool GameOver;
        /// <summary>
        /// Number of Process calls the game-over overlay waits before a button can dismiss it. The
        /// starting value 100 also marks the first overlay call, when the overlay images are
        /// created.
        /// </summary>
        private int GameOverDisplayCount = 100;
        /// <summary>
        /// Set when a button dismisses the overlay. From then on Process runs only the score
        /// counter and the shine sweep.
        /// </summary>
        private bool GameOverDisplay;

        public Vector2 BoardPosition;
        /// <summary>
        /// The real score, raised by IncrementScore once per placement; scoreDisplay chases it in
        /// Process.
        /// </summary>
        public int Score;
        /// <summary>
        /// The number currently drawn by the digit images. It rises toward Score in steps. Both
        /// constructors reset it to -1, so the first Process calls redraw the digits.
        /// </summary>
        private int scoreDisplay = 0;
        /// <summary>
        /// Countdown of Process calls between counter steps. It starts at 10, so the first step
        /// waits 10 calls; after each step it is reset to 5.
        /// </summary>
        private int scoreCount = 10;
        /// <summary>
        /// Sum of combo and black-hole bonuses for the current placement, reset to 0 at the start
        /// of each placement. It multiplies ScoreBase and level in IncrementScore and sets the
        /// TimeAttack timer bonus.
        /// </summary>
        private int Multiplyer;
        /// <summary>
        /// Per-jem points gathered during the current placement, taken from the Hectic value of
        /// each matched or black-hole jem when PlaceJems tallies them.
        /// </summary>
        private int ScoreBase;

        /// <summary>
        /// Tracks whether the PointAddition sound was started or resumed for the current climb. The
        /// caught-up branch pauses the sound once and clears this flag. Both pause paths also clear
        /// it, so the next climb resumes the sound.
        /// </summary>
        private bool newScore = true;

        /// <summary>
        /// Five groups. Index 0 is the group held under the cursor. Indexes 1 to 3 are the reserves
        /// swapped in by X, Y and B. Index 4 is created with -1 and filled by neither constructor;
        /// SwapJems uses it as a temporary slot. Within each group, Jems[0..3] are the top-left,
        /// top-right, bottom-left and bottom-right slots.
        /// </summary>
        public JemboreeJemPlacementGroup[] JemPlacementGroup;

        /// <summary>
        /// Read-only access to the board; the restoring constructor fills its tiles through this
        /// property.
        /// </summary>
        public JemboreeBoard BoardRef
        {
            get { return this.Board; }
        }

        /// <summary>
        /// Runs of three or more matching jems found by CheckBoardPosition in the current pass.
        /// RemoveJems clears the board cells they occupy and then replaces the list with a new
        /// empty one.
        /// </summary>
        List<List<Jem>> Combos = new List<List<Jem>>();

        /// <summary>
        /// Added to Multiplyer for each black hole destroyed in BoardBlackHoleDestructionMediation.
        /// A three-jem combo adds only 1, so one destroyed black hole is worth ten three-jem
        /// combos.
        /// </summary>
        private int BlackHoleMultiplyer = 10;
        /// <summary>
        /// Jems removed by black holes in the current pass: destroyed black holes with their
        /// matching neighbours, expired black holes, and jems swallowed when a new black hole
        /// forms. Entries present when PlaceJems tallies them score 4, 8 or 16, double the combo
        /// rate.
        /// </summary>
        private List<Jem> BlackHoleCombo = new List<Jem>();
        /// <summary>
        /// New black-hole jems queued by BoardBlackHoleCreationMediation and written onto the board
        /// by AddBlackHoles after the swallowed jems are removed. The list is reset at the start of
        /// each placement.
        /// </summary>
        private List<Jem> BlackHoleAddList = new List<Jem>();

        /// <summary>
        /// One AnimatedImage per displayed digit. Index 0 is the ones digit at the rightmost
        /// position. Images are only added, never removed, so the list only grows.
        /// </summary>
        List<AnimatedImage> ScoreImage = new List<AnimatedImage>();

        /// <summary>
        /// Comparer passed to List.Sort for each combo in BoardComboMediation.
        /// </summary>
        private SortJems sort = new SortJems();

        /// <summary>
        /// Input gate: Process accepts a button only while this is true. Each action clears it
        /// before calling its handler, and the handler sets it back at its end.
        /// </summary>
        private bool canAct;

        /// <summary>
        /// Current level, 1 to maxLevel. It multiplies each turn's score and selects the odds in
        /// NewJem and NewCursorPlacmentJemGroup.
        /// </summary>
        private int level = 1;
        public int Level
        {
            get { return this.level; }
        }
        public int LevelUpCount
        {
            get { return this.levelUpCount; }
        }

        /// <summary>
        /// IncrementLevel clamps level at this value and parks levelUpCount at 999999999, so in
        /// practice no further level-ups occur.
        /// </summary>
        private int maxLevel = 10;
        /// <summary>
        /// Placements remaining before the next level, decremented once per successful placement.
        /// </summary>
        private int levelUpCount;
        /// <summary>
        /// Number of Process calls between shine steps; ShineCount is reset to this after each
        /// step.
        /// </summary>
        public int ShineCountFrom = 10;
        /// <summary>
        /// Shine value at which the sweep restarts from 0. It is 40 for the first cycle and then a
        /// random value from 50 to 149.
        /// </summary>
        public int ShineReset = 40;

        /// <summary>
        /// Count of successful placements. PlaceJems also checks it against the trial-mode limit.
        /// </summary>
        public int NumberOfTurns;
        /// <summary>
        /// One count per non-null slot dropped onto the board, so a placement of three jems adds 3.
        /// </summary>
        public int NumberOfJemsPlaced;

        /// <summary>
        /// Jems cleared by RemoveJems over the whole game. A jem listed both in a combo and in a
        /// black-hole list is counted once.
        /// </summary>
        public int NumberOfJemsDestroyed;

        /// <summary>
        /// Reset at the start of each placement and compared with the greatest value after the turn
        /// resolves.
        /// </summary>
        public int NumberOfJemsRemovedThisTurn;
        public int GreatestNumberOfJemsDestroyedInASingleTurn;

        /// <summary>
        /// Incremented once for each combo PlaceJems tallies.
        /// </summary>
        public int NumberOfCombosCreated;

        /// <summary>
        /// Incremented for each black hole whose neighbours pass the destruction check.
        /// </summary>
        public int NumberOfBlackHolesDestroyed;

        /// <summary>
        /// Incremented each time a MultiCompass turns a LostLocation back into a usable tile.
        /// </summary>
        public int NumberOfLostLocationsRestored;

        /// <summary>
        /// Largest single-turn result of ScoreBase × Multiplyer × level.
        /// </summary>
        public int GreatestNumberOfPointsEarnedInASingleTurn;

        /// <summary>
        /// Result of the last ValidLocation check, refreshed after every move, rotation and swap.
        /// When it is false, PlaceJems refuses the placement and plays an error sound.
        /// </summary>
        private bool ValidSetPosition;

        /// <summary>
        /// Index of the anti-diagonal, the cells whose x + y equals this value, whose jems play
        /// their animation on the next shine step.
        /// </summary>
        public int Shine;
        /// <summary>
        /// Countdown to the next shine step. It starts at 0, so the first Process call already
        /// takes a step.
        /// </summary>
        public int ShineCount;

        /// <summary>
        /// For each slot of the held group, whether that slot held a jem at the last placement.
        /// PlaceJems fills it before dropping the jems.
        /// </summary>
        private bool[] PositionsToCheck;

        /// <summary>
        /// Set when a black hole forms or expires during a placement. PlaceJems then plays
        /// BlackHoleSound once at the end of the turn instead of once per black hole.
        /// </summary>
        private bool blackHoleSound;

        /// <summary>
        /// Overlay images created on the first game-over call of Process and changed when a button
        /// dismisses the overlay.
        /// </summary>
        Image GameOverTitle;
        Image GameOverPressAnyButton;
        Image GameOverBackground;

        /// <summary>
        /// Starts a new game. The board is created with its final argument true, group 0 receives
        /// starting jems, groups 1 to 3 receive their own jems, and score, statistics and the score
        /// display start from zero.
        /// </summary>
        public JemboreeController(Scene s, JemboreeGameType gameStyle, IVector2 boardSize, JemboreeBoardType type, Vector2 boardPosition)
        {
            this.Owner = s;
            this.name = "JemboreeController";

            this.GameStyle = gameStyle;

            // The JemboreeData object is created with the scene and this controller and is not
            // kept in a field here.
            new JemboreeData(s, this);

            this.BoardPosition = boardPosition;
            this.BoardSize = boardSize;

            // The final argument true is what differs from the restoring constructor, which passes
            // false and then sets every tile itself from the saved data.
            this.Board = new JemboreeBoard(s, this, boardSize, type, boardPosition, true);
            // The cursor and group 0 must stay in step: moves shift the held jems' BoardPositions
            // by the cursor's own cell delta, and swaps reseat them on the cursor's 2x2 footprint.
            this.Cursor = new JemboreeCursor(s, boardPosition);

            // Input is accepted from the first Process call.
            this.canAct = true;

            // Index 4 gets -1 instead of a slot number and receives no jems; SwapJems uses it only
            // as a holding place during a three-way exchange.
            this.JemPlacementGroup = new JemboreeJemPlacementGroup[5];
            this.JemPlacementGroup[0] = new JemboreeJemPlacementGroup(s, this, 0);
            this.JemPlacementGroup[1] = new JemboreeJemPlacementGroup(s, this, 1);
            this.JemPlacementGroup[2] = new JemboreeJemPlacementGroup(s, this, 2);
            this.JemPlacementGroup[3] = new JemboreeJemPlacementGroup(s, this, 3);
            this.JemPlacementGroup[4] = new JemboreeJemPlacementGroup(s, this, -1);
            // Only group 0 gets starting jems through CreateBoardStartJems; reserves 1 to 3 are
            // filled with CreateJems, and group 4 stays empty.
            this.JemPlacementGroup[0].CreateBoardStartJems();
            this.JemPlacementGroup[1].CreateJems();
            this.JemPlacementGroup[2].CreateJems();
            this.JemPlacementGroup[3].CreateJems();

            // Backing panels on layer -50, behind the jems, and button prompts on layer 20, in
            // front, sit at fixed offsets from BoardPosition: X at (-880, -80), Y at (-700, -300)
            // and B at (-520, -80). These are the buttons Process maps to SwapJems(1), (2) and
            // (3). The images are not stored in fields.
            Image image1 = new Image(s, "Images\\\\Jemboree\\\\jemPlacementGroupBoard", new Vector2(BoardPosition.X - 880f, BoardPosition.Y - 80f), 0f, Vector2.One);
            image1.Layer = -50;
            Image image2 = new Image(s, "Images\\\\Jemboree\\\\buttonX", new Vector2(BoardPosition.X - 880f, BoardPosition.Y - 80f), 0f, Vector2.One);
            image2.Layer = 20;
            Image image3 = new Image(s, "Images\\\\Jemboree\\\\jemPlacementGroupBoard", new Vector2(BoardPosition.X - 700f, BoardPosition.Y - 300f), 0f, Vector2.One);
            image3.Layer = -50;
            Image image5 = new Image(s, "Images\\\\Jemboree\\\\buttonY", new Vector2(BoardPosition.X - 700f, BoardPosition.Y - 300f), 0f, Vector2.One);
            image5.Layer = 20;
            Image image7 = new Image(s, "Images\\\\Jemboree\\\\jemPlacementGroupBoard", new Vector2(BoardPosition.X - 520f, BoardPosition.Y - 80f), 0f, Vector2.One);
            image7.Layer = -50;
            Image image8 = new Image(s, "Images\\\\Jemboree\\\\buttonB", new Vector2(BoardPosition.X - 520f, BoardPosition.Y - 80f), 0f, Vector2.One);
            image8.Layer = 20;

            // No footprint has been checked yet, so the starting spot is treated as placeable
            // until the first move, rotation or swap calls ValidLocation.
            this.ValidSetPosition = true;
            // One flag per slot of the held group, all cleared.
            this.PositionsToCheck = new bool[4];
            for (int i = 0; i <= 3; i++)
            {
                this.PositionsToCheck[i] = false;
            }

            // Both supported styles start at level 1 with five placements to level 2;
            // IncrementLevel sets every later interval from its per-style table.
            switch (this.GameStyle)
            {
                case JemboreeGameType.Zen :
                case JemboreeGameType.TimeAttack :
                    this.level = 1;
                    this.levelUpCount = 5;
                    break;
                default :
                    break;
            }

            // With Score at 0 and scoreDisplay at -1, Process sees a gap of one. After 10 calls it
            // steps scoreDisplay to 0 and draws a single 0 digit, using the ones-digit image that
            // CreateNewScoreDisplayNumber(0) adds here.
            this.Score = 0;
            this.scoreDisplay = -1;
            this.CreateNewScoreDisplayNumber(0);

            // Called last, after every field and child object above exists.
            base.Initialize();
        }

        /// <summary>
        /// Restores a saved game. Style, board geometry, statistics, score, held and reserve jems,
        /// every board tile and the level state all come from data.
        /// </summary>
        public JemboreeController(Scene s, JemboreeGameData data)
        {
            this.Owner = s;
            this.name = "JemboreeController";

            new JemboreeData(s, this);

            // Only "Zen" is recognised; any other string leaves GameStyle at its default zero enum
            // value.
            switch (data.GameType)
            {
                case "Zen" :
                    this.GameStyle = JemboreeGameType.Zen;
                    break;
                default:
                    break;
            }

            this.BoardPosition = new Vector2(data.BoardPositionX, data.BoardPositionY);
            this.BoardSize = new IVector2(data.BoardSizeX, data.BoardSizeY);
            // Only "Normal" is recognised, and it is also the fallback, so every restored game
            // gets a Normal board.
            JemboreeBoardType boardType = JemboreeBoardType.Normal;
            switch (data.BoardType)
            {
                case "Normal":
                    boardType = JemboreeBoardType.Normal;
                    break;
                default:
                    break;
            }

            // False here, unlike the fresh-game constructor; the loops further down then set
            // JemAtLocation on every tile, including explicit nulls.
            this.Board = new JemboreeBoard(s, this, this.BoardSize, boardType, this.BoardPosition, false);
            this.Cursor = new JemboreeCursor(s, this.BoardPosition);

            this.canAct = true;

            // Statistics are copied one-to-one. NumberOfJemsRemovedThisTurn is left out because
            // PlaceJems resets it each turn.
            this.NumberOfTurns = data.NumberOfTurns;
            this.NumberOfJemsPlaced = data.NumberOfJemsPlaced;
            this.NumberOfJemsDestroyed = data.NumberOfJemsDestroyed;
            this.GreatestNumberOfJemsDestroyedInASingleTurn = data.GreatestNumberOfJemsDestroyedInASingleTurn;
            this.NumberOfCombosCreated = data.NumberOfCombosCreated;
            this.NumberOfBlackHolesDestroyed = data.NumberOfBlackHolesDestroyed;
            this.NumberOfLostLocationsRestored = data.NumberOfLostLocationsRestored;
            this.GreatestNumberOfPointsEarnedInASingleTurn = data.GreatestAmountOfPointsEarnedInASingleTurn;

            // Only Score is restored. scoreDisplay is set to -1 further down, so on loading the
            // counter climbs from the start to the saved score. For a saved 1000 it first adds 64
            // every five calls, while the gap is 500 or more.
            this.Score = data.Score;

            // The same panels and X, Y, B prompts as a new game, at the same offsets and layers.
            Image image1 = new Image(s, "Images\\\\Jemboree\\\\jemPlacementGroupBoard", new Vector2(BoardPosition.X - 880f, BoardPosition.Y - 80f), 0f, Vector2.One);
            image1.Layer = -50;
            Image image2 = new Image(s, "Images\\\\Jemboree\\\\buttonX", new Vector2(BoardPosition.X - 880f, BoardPosition.Y - 80f), 0f, Vector2.One);
            image2.Layer = 20;
            Image image3 = new Image(s, "Images\\\\Jemboree\\\\jemPlacementGroupBoard", new Vector2(BoardPosition.X - 700f, BoardPosition.Y - 300f), 0f, Vector2.One);
            image3.Layer = -50;
            Image image5 = new Image(s, "Images\\\\Jemboree\\\\buttonY", new Vector2(BoardPosition.X - 700f, BoardPosition.Y - 300f), 0f, Vector2.One);
            image5.Layer = 20;
            Image image7 = new Image(s, "Images\\\\Jemboree\\\\jemPlacementGroupBoard", new Vector2(BoardPosition.X - 520f, BoardPosition.Y - 80f), 0f, Vector2.One);
            image7.Layer = -50;
            Image image8 = new Image(s, "Images\\\\Jemboree\\\\buttonB", new Vector2(BoardPosition.X - 520f, BoardPosition.Y - 80f), 0f, Vector2.One);
            image8.Layer = 20;

            // Unlike a new game, there are no CreateJems calls; groups 0 to 3 are filled slot by
            // slot from the saved type names below.
            this.JemPlacementGroup = new JemboreeJemPlacementGroup[5];
            this.JemPlacementGroup[0] = new JemboreeJemPlacementGroup(s, this, 0);
            this.JemPlacementGroup[1] = new JemboreeJemPlacementGroup(s, this, 1);
            this.JemPlacementGroup[2] = new JemboreeJemPlacementGroup(s, this, 2);
            this.JemPlacementGroup[3] = new JemboreeJemPlacementGroup(s, this, 3);
            this.JemPlacementGroup[4] = new JemboreeJemPlacementGroup(s, this, -1);
            // data.JemPlacementGroup[pG][loc] holds a type name per slot. "None" skips the slot,
            // so a partly filled group is restored with the same gaps.
            for (int pG = 0; pG <= 3; pG++)
            {
                for (int loc = 0; loc <= 3; loc++)
                {
                    if (data.JemPlacementGroup[pG][loc] != "None")
                    {
                        // Screen offset of the slot from the group's Position: slot 0 top-left, 1
                        // top-right, 2 bottom-left, 3 bottom-right, 50 pixels each way. SwapJems
                        // uses the same layout for reserve groups.
                        Vector2 buffer = new Vector2(0);
                        switch (loc)
                        {
                            case 0 :
                                buffer = new Vector2(-50);
                                break;
                            case 1 :
                                buffer = new Vector2(50, -50);
                                break;
                            case 2 :
                                buffer = new Vector2(-50, 50);
                                break;
                            case 3 :
                                buffer = new Vector2(50);
                                break;
                            default :
                                break;
                        }
                        Jem newJem;
                        // Held jems also need a board cell. Slots 0 to 3 map to offsets (0,0),
                        // (1,0), (0,1) and (1,1) from the cursor's cell, the same footprint that
                        // ValidLocation and PlaceJems read.
                        if (pG == 0)
                        {
                            IVector2 bufferV;
                            switch (loc)
                            {
                                case 0 :
                                    bufferV = new IVector2(0, 0);
                                    break;
                                case 1 :
                                    bufferV = new IVector2(1, 0);
                                    break;
                                case 2 :
                                    bufferV = new IVector2(0, 1);
                                    break;
                                case 3 :
                                    bufferV = new IVector2(1, 1);
                                    break;
                                default :
                                    bufferV = new IVector2();
                                    break;
                            }
                            newJem = new Jem(s, this.StringToJemType(data.JemPlacementGroup[pG][loc]), this.JemPlacementGroup[pG].Position + buffer, new IVector2(this.Cursor.BoardPosition.X + bufferV.X, this.Cursor.BoardPosition.Y + bufferV.Y));
                        }
                        else
                        {
                            // Reserve jems get no board coordinates here; SwapJems assigns them
                            // when the group is brought under the cursor.
                            newJem = new Jem(s, this.StringToJemType(data.JemPlacementGroup[pG][loc]), this.JemPlacementGroup[pG].Position + buffer);
                        }
                        // Layer 10 keeps held and reserve jems above board jems, which PlaceJems
                        // drops to layer 0.
                        newJem.Layer = 10;
                        this.JemPlacementGroup[pG].Jems[loc] = newJem;
                    }
                }
            }
            // Rebuilds the whole grid from data.BoardJems, which must cover BoardSize in both
            // directions.
            for (int x = 0; x <= this.BoardSize.X - 1; x++)
            {
                for (int y = 0; y <= this.BoardSize.Y - 1; y++)
                {
                    // The saved type is an int, so JemType.None is cast to int for the comparison.
                    if (data.BoardJems[x, y].Type != (int)JemType.None)
                    {
                        Jem newJem = new Jem(s, (JemType)data.BoardJems[x, y].Type, this.BoardRef.Tile[x, y].Position);
                        // The target and resting positions both equal the tile position, so the
                        // jem starts in place with nothing to animate.
                        newJem.moveToPosition = new Vector2(newJem.Position.X, newJem.Position.Y);
                        newJem.BoardPhysicalPosition = new Vector2(newJem.Position.X, newJem.Position.Y);
                        newJem.BoardPosition = new IVector2(x, y);
                        // Hectic and the two countdowns carry the jem's progress toward becoming,
                        // or expiring as, a black hole, so a restored game continues those timers
                        // where they stopped.
                        newJem.Hectic = data.BoardJems[x, y].Hectic;
                        newJem.CountToBlackHole = data.BoardJems[x, y].CountToBlackHole;
                        newJem.CountToNegative = data.BoardJems[x, y].CountToNegative;
                        this.BoardRef.Tile[x, y].JemAtLocation = newJem;
                    }
                    else
                    {
                        // Every tile is written, occupied or not, so the grid holds exactly the
                        // jems in the save.
                        this.BoardRef.Tile[x, y].JemAtLocation = null;
                    }
                }
            }

            // Level and the remaining count are restored, so IncrementLevel and NewJem continue
            // from the saved progress instead of level 1.
            this.level = data.Level;
            this.levelUpCount = data.LevelUpCount;

            this.ValidSetPosition = true;
            this.PositionsToCheck = new bool[4];
            for (int i = 0; i <= 3; i++)
            {
                this.PositionsToCheck[i] = false;
            }

            // Same counter reset as a new game; here the climb runs up to the restored Score.
            this.scoreDisplay = -1;
            this.CreateNewScoreDisplayNumber(0);

            base.Initialize();
        }

        /// <summary>
        /// Each call handles one of three states: normal play, the game-over overlay before it is
        /// dismissed, or nothing once dismissed. Normal play covers the pause check, one input
        /// action, the trigger fade and the timer. The score counter and the shine sweep run in
        /// every state.
        /// </summary>
        public override void Process()
        {
            if (!this.GameOver)
            {
                // Guide.IsVisible is true while the XNA Guide overlay is on screen. That is
                // handled like Start: the point sound is paused, newScore is cleared so the
                // counter resumes the sound later, and the pause menu opens.
                if (Guide.IsVisible)
                {
                    AudioManager.PauseSoundEffect("PointAddition");
                    this.newScore = false;
                    this.PauseMenu();
                }

                // The else-if chain lets at most one action through per call; when several buttons
                // are pressed together, the earlier one in the chain wins.
                if (this.canAct)
                {
                    if (InputManager.ButtonPressed(Buttons.DPadUp, PlayerManager.AlphaPlayer) ||
                        InputManager.ButtonPressed(Buttons.LeftThumbstickUp, PlayerManager.AlphaPlayer))
                    {
                        // Moving up needs Y of at least 1, and moving down needs Y of at most 5; X
                        // is limited the same way. This keeps the cursor's top-left cell within 0
                        // to 6 and the 2x2 footprint within 0 to 7.
                        if (this.Cursor.BoardPosition.Y >= 1)
                        {
                            // canAct is cleared before the handler runs; the handlers finish
                            // within this call and set it back at their end.
                            this.canAct = false;
                            this.Up();
                        }
                    }
                    else if (InputManager.ButtonPressed(Buttons.DPadDown, PlayerManager.AlphaPlayer) ||
                        InputManager.ButtonPressed(Buttons.LeftThumbstickDown, PlayerManager.AlphaPlayer))
                    {
                        if (this.Cursor.BoardPosition.Y <= 5)
                        {
                            this.canAct = false;
                            this.Down();
                        }
                    }
                    else if (InputManager.ButtonPressed(Buttons.DPadLeft, PlayerManager.AlphaPlayer) ||
                        InputManager.ButtonPressed(Buttons.LeftThumbstickLeft, PlayerManager.AlphaPlayer))
                    {
                        if (this.Cursor.BoardPosition.X >= 1)
                        {
                            this.canAct = false;
                            this.Left();
                        }
                    }
                    else if (InputManager.ButtonPressed(Buttons.DPadRight, PlayerManager.AlphaPlayer) ||
                        InputManager.ButtonPressed(Buttons.LeftThumbstickRight, PlayerManager.AlphaPlayer))
                    {
                        if (this.Cursor.BoardPosition.X <= 5)
                        {
                            this.canAct = false;
                            this.Right();
                        }
                    }
                    else if (InputManager.ButtonPressed(Buttons.RightShoulder, PlayerManager.AlphaPlayer))
                    {
                        // The right shoulder rotates clockwise and the left shoulder
                        // counter-clockwise.
                        this.canAct = false;
                        this.RotateJems(true);
                    }
                    else if (InputManager.ButtonPressed(Buttons.LeftShoulder, PlayerManager.AlphaPlayer))
                    {
                        this.canAct = false;
                        this.RotateJems(false);
                    }
                    else if (InputManager.ButtonPressed(Buttons.A, PlayerManager.AlphaPlayer))
                    {
                        // Placement, match resolution, scoring and the refill of group 0 all
                        // happen inside this single call.
                        this.canAct = false;
                        this.PlaceJems();
                    }
                    else if (InputManager.ButtonPressed(Buttons.X, PlayerManager.AlphaPlayer))
                    {
                        // X, Y and B exchange the held group with reserves 1, 2 and 3, matching
                        // the prompts built in the constructors.
                        this.canAct = false;
                        this.SwapJems(1);
                    }
                    else if (InputManager.ButtonPressed(Buttons.Y, PlayerManager.AlphaPlayer))
                    {
                        this.canAct = false;
                        this.SwapJems(2);
                    }
                    else if (InputManager.ButtonPressed(Buttons.B, PlayerManager.AlphaPlayer))
                    {
                        this.canAct = false;
                        this.SwapJems(3);
                    }
                    else if (InputManager.ButtonPressed(Buttons.Start, PlayerManager.AlphaPlayer))
                    {
                        // Start takes the same pause path as the Guide overlay, but only while
                        // canAct is true.
                        AudioManager.PauseSoundEffect("PointAddition");
                        this.newScore = false;
                        this.PauseMenu();
                    }
                }
                // Pulling a trigger fades the cursor. Once the left trigger passes 0.1 it decides
                // the cursor's fade; otherwise the right trigger does. Held jems follow only the
                // right trigger. With the right trigger at 0.75 and the left at rest, both cursor
                // and held jems drop to visibility 0.25.
                if (InputManager.TriggerValue(ControllerSide.Left, PlayerManager.AlphaPlayer) <= 0.1)
                {
                    this.Cursor.Visibility = 1 - InputManager.TriggerValue(ControllerSide.Right, PlayerManager.AlphaPlayer);
                }
                else
                {
                    this.Cursor.Visibility = 1 - InputManager.TriggerValue(ControllerSide.Left, PlayerManager.AlphaPlayer);
                }
                foreach (Jem jem in this.JemPlacementGroup[0].Jems)
                {
                    if (jem != null)
                    {
                        jem.Visibility = 1 - InputManager.TriggerValue(ControllerSide.Right, PlayerManager.AlphaPlayer);
                    }
                }

                // A TimeAttack game ends here when the timer reaches zero; unlike Lose, this path
                // plays no game-over sound.
                if (this.GameStyle == JemboreeGameType.TimeAttack)
                {
                    if (this.Timer.AbsoluteZeroTime())
                    {
                        this.GameOver = true;
                    }
                }
            }
            else if (!this.GameOverDisplay)
            {
                // On the first overlay call, while the count is still 100, this builds the title,
                // the pulsing prompt and a background that starts at visibility 0 with a
                // LinearFade effect, then counts down once.
                if (this.GameOverDisplayCount == 100)
                {
                    GameOverTitle = new Image(this.Owner, "Images\\\\Jemboree\\\\gameOver", new Vector2(0, -350), 0, Vector2.One);
                    GameOverTitle.Layer = 50;
                    GameOverPressAnyButton = new Image(this.Owner, "Images\\\\Jemboree\\\\gameOverPressAnyButton", new Vector2(0, 350), 0, Vector2.One);
                    GameOverPressAnyButton.Layer = 50;
                    GameOverPressAnyButton.Effects.Add(ImageEffectCreator.PressStartFade(GameOverPressAnyButton, 4, 0.01f));
                    GameOverBackground = new Image(this.Owner, "Images\\\\Jemboree\\\\pauseMenuBackground", new Vector2(0), 0, Vector2.One);
                    GameOverBackground.Visibility = 0;
                    GameOverBackground.Layer = 40;
                    GameOverBackground.Effects.Add(ImageEffectCreator.LinearFade(GameOverBackground, false, 0.006f, 0.88f));
                    this.GameOverDisplayCount--;
                }
                else if (this.GameOverDisplayCount > 0)
                {
                    // The next 99 calls only count down, so buttons pressed just as the game ends
                    // cannot dismiss the overlay straight away.
                    this.GameOverDisplayCount--;
                }
                else if (InputManager.ButtonPressed(Buttons.A, PlayerManager.AlphaPlayer) ||
                         InputManager.ButtonPressed(Buttons.B, PlayerManager.AlphaPlayer) ||
                         InputManager.ButtonPressed(Buttons.X, PlayerManager.AlphaPlayer) ||
                         InputManager.ButtonPressed(Buttons.Y, PlayerManager.AlphaPlayer) ||

                         InputManager.ButtonPressed(Buttons.Start, PlayerManager.AlphaPlayer) ||
                         InputManager.ButtonPressed(Buttons.Back, PlayerManager.AlphaPlayer) ||

                         InputManager.ButtonPressed(Buttons.DPadUp, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.DPadDown, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.DPadLeft, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.DPadRight, PlayerManager.AlphaPlayer) || 

                         InputManager.ButtonPressed(Buttons.LeftThumbstickUp, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.LeftThumbstickDown, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.LeftThumbstickLeft, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.LeftThumbstickRight, PlayerManager.AlphaPlayer) || 

                         InputManager.ButtonPressed(Buttons.RightThumbstickUp, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.RightThumbstickDown, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.RightThumbstickLeft, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.RightThumbstickRight, PlayerManager.AlphaPlayer) || 

                         InputManager.ButtonPressed(Buttons.LeftTrigger, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.RightTrigger, PlayerManager.AlphaPlayer) || 

                         InputManager.ButtonPressed(Buttons.LeftShoulder, PlayerManager.AlphaPlayer) || 
                         InputManager.ButtonPressed(Buttons.RightShoulder, PlayerManager.AlphaPlayer))
                {
                    // After the countdown, any face button, Start, Back, stick direction, trigger
                    // or shoulder dismisses the overlay. GameOverDisplay then stops this branch,
                    // so JemboreeStatistics is created only once.
                    GameOverDisplay = true;
                    GameOverTitle.Effects.Add(ImageEffectCreator.LinearFade(GameOverTitle, true, 0.02f, 0.0f));
                    GameOverPressAnyButton.Effects.Add(ImageEffectCreator.LinearScale(GameOverPressAnyButton, true, 0.02f, 0.6f));
                    // Clearing the background's effect list removes the first LinearFade, so the
                    // new one, ending at 0.94, is the only effect left on it.
                    GameOverBackground.Effects.RemoveRange(0, GameOverBackground.Effects.Count);
                    GameOverBackground.Effects.Add(ImageEffectCreator.LinearFade(GameOverBackground, false, 0.01f, 0.94f));

                    new JemboreeStatistics(this.Owner, this.GameStyle, this);
                }
            }

            // Score counter. While the display is behind, the PointAddition sound is started if it
            // does not exist and resumed if it is paused. It is also resumed when a pause cleared
            // newScore; newScore then marks this climb as under way.
            if (this.scoreDisplay < this.Score)
            {
                if (!AudioManager.SoundEffectExists("PointAddition"))
                {
                    AudioManager.PlaySoundEffect("PointAddition");
                }
                else
                {
                    if (AudioManager.FindAudio("PointAddition").Paused)
                    {
                        AudioManager.ResumeSoundEffect("PointAddition");
                    }
                    else if (!this.newScore)
                    {
                        AudioManager.ResumeSoundEffect("PointAddition");
                    }
                }
                this.newScore = true;
                // A step happens every 5 calls after the initial 10, and its size depends on the
                // remaining gap.
                this.scoreCount--;
                if (this.scoreCount <= 0)
                {
                    this.scoreCount = 5;
                    // Step size by gap: at least 500 adds 64, 250 adds 32, 100 adds 16, 50 adds 8,
                    // 25 adds 4, 10 adds 2, and anything smaller adds 1. Every step is no larger
                    // than the gap, so scoreDisplay never passes Score. A gap of 300 adds 32; a
                    // gap of 7 adds 1.
                    if (this.scoreDisplay + 500 <= this.Score)
                    {
                        this.scoreDisplay += 64;
                    }
                    else
                    {
                        if (this.scoreDisplay + 250 <= this.Score)
                        {
                            this.scoreDisplay += 32;
                        }
                        else
                        {
                            if (this.scoreDisplay + 100 <= this.Score)
                            {
                                this.scoreDisplay += 16;
                            }
                            else
                            {
                                if (this.scoreDisplay + 50 <= this.Score)
                                {
                                    this.scoreDisplay += 8;
                                }
                                else
                                {
                                    if (this.scoreDisplay + 25 <= this.Score)
                                    {
                                        this.scoreDisplay += 4;
                                    }
                                    else
                                    {
                                        if (this.scoreDisplay + 10 <= this.Score)
                                        {
                                            this.scoreDisplay += 2;
                                        }
                                        else
                                        {
                                            if (this.scoreDisplay + 5 <= this.Score)
                                            {
                                                this.scoreDisplay += 1;
                                            }
                                            else
                                            {
                                                this.scoreDisplay += 1;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // Splits the shown number into digits and reverses them, so index 0 is the
                    // ones digit, matching ScoreImage[0] at the right. For example, 1208 becomes
                    // [8, 0, 2, 1].
                    string scoreString = this.scoreDisplay.ToString();
                    List<int> scoreStringList = new List<int>();
                    for (int x = 0; x <= scoreString.Length- 1; x++)
                    {
                        scoreStringList.Add(Int32.Parse(scoreString[x].ToString()));
                    }
                    scoreStringList.Reverse();
                    this.DisplayScore(scoreStringList);
                }
            }
            else if (this.scoreDisplay >= this.Score)
            {
                // Once caught up, the sound is paused one time; clearing newScore keeps later
                // calls from pausing it again.
                if (this.newScore)
                {
                    this.newScore = false;
                    AudioManager.PauseSoundEffect("PointAddition");
                }
            }
            // Shine sweep: every ShineCountFrom calls, jems on the diagonal where x + y == Shine
            // play their animation (black holes excluded), and Shine advances by one.
            this.ShineCount--;
            if (this.ShineCount <= 0)
            {
                this.ShineCount = this.ShineCountFrom;
                for (int x = 0; x < this.BoardSize.X; x++)
                {
                    for (int y = 0; y < this.BoardSize.Y; y++)
                    {
                        if (x + y == this.Shine)
                        {
                            if (this.Board.Tile[x, y].JemAtLocation != null && this.Board.Tile[x, y].JemAtLocation.Type != JemType.BlackHole)
                            {
                                this.Board.Tile[x, y].JemAtLocation.Animation.Play();
                            }
                        }
                    }
                }
                // On an 8 by 8 board, x + y reaches at most 14, so steps from 15 up to ShineReset
                // - 1 light nothing and act as a pause. With ShineReset 40 and ShineCountFrom 10,
                // a cycle is 15 lit steps and 25 empty ones, 400 calls in all.
                this.Shine++;
                if (this.Shine >= this.ShineReset)
                {
                    Shine = 0;
                    // Random.Next treats its upper bound as exclusive, so the next cycle runs 50
                    // to 149 steps.
                    Random random = new Random();
                    this.ShineReset = random.Next(50, 150);
                }
            }
        }

        /// <summary>
        /// Moves the cursor and held group one cell up. The target tile is computed from the cursor
        /// cell before ChangePosition moves it. Each held jem's BoardPosition shifts by the same
        /// delta, and moveToPosition is retargeted to the new tile. There is no bounds check here;
        /// Process calls this only when the cursor's Y is at least 1.
        /// </summary>
        private void Up()
        {
            Vector2 position = new Vector2(this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y - 1).X,
                            this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y - 1).Y);
            this.Cursor.ChangePosition(new IVector2(0, -1), position);
            foreach (Jem jem in this.JemPlacementGroup[0].Jems)
            {
                if (jem != null)
                {
                    jem.BoardPosition.Y = jem.BoardPosition.Y - 1;
                    jem.moveToPosition = new Vector2(this.Board.TilePosition(jem.BoardPosition.X, jem.BoardPosition.Y).X, this.Board.TilePosition(jem.BoardPosition.X, jem.BoardPosition.Y).Y);
                }
            }
            // Checks the new footprint, so ValidSetPosition and the cursor's valid-position state
            // match it before the next press.
            this.ValidSetPosition = this.ValidLocation();
            this.canAct = true;
        }
        /// <summary>
        /// Same as Up with a +1 row delta. Process limits it to cursor rows up to 5, so the lower
        /// slots reach row 7 at most.
        /// </summary>
        private void Down()
        {
            Vector2 position = new Vector2(this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y + 1).X,
                            this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y + 1).Y);
            this.Cursor.ChangePosition(new IVector2(0, 1), position);
            foreach (Jem jem in this.JemPlacementGroup[0].Jems)
            {
                if (jem != null)
                {
                    jem.BoardPosition.Y = jem.BoardPosition.Y + 1;
                    jem.moveToPosition = new Vector2(this.Board.TilePosition(jem.BoardPosition.X, jem.BoardPosition.Y).X, this.Board.TilePosition(jem.BoardPosition.X, jem.BoardPosition.Y).Y);
                }
            }
            this.ValidSetPosition = this.ValidLocation();
            this.canAct = true;
        }
        /// <summary>
        /// Same as Up with a -1 column delta; Process requires a cursor X of at least 1.
        /// </summary>
        private void Left()
        {
            Vector2 position = new Vector2(this.Board.TilePosition(this.Cursor.BoardPosition.X - 1, this.Cursor.BoardPosition.Y).X,
                            this.Board.TilePosition(this.Cursor.BoardPosition.X - 1, this.Cursor.BoardPosition.Y).Y);
            this.Cursor.ChangePosition(new IVector2(-1, 0), position);
            foreach (Jem jem in this.JemPlacementGroup[0].Jems)
            {
                if (jem != null)
                {
                    jem.BoardPosition.X = jem.BoardPosition.X - 1;
                    jem.moveToPosition = new Vector2(this.Board.TilePosition(jem.BoardPosition.X, jem.BoardPosition.Y).X, this.Board.TilePosition(jem.BoardPosition.X, jem.BoardPosition.Y).Y);
                }
            }
            this.ValidSetPosition = this.ValidLocation();
            this.canAct = true;
        }
        /// <summary>
        /// Same as Up with a +1 column delta. Process requires a cursor X of at most 5, which keeps
        /// the right-hand slots within column 7.
        /// </summary>
        private void Right()
        {
            Vector2 position = new Vector2(this.Board.TilePosition(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y).X,
                            this.Board.TilePosition(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y).Y);
            this.Cursor.ChangePosition(new IVector2(1, 0), position);
            foreach (Jem jem in this.JemPlacementGroup[0].Jems)
            {
                if (jem != null)
                {
                    jem.BoardPosition.X = jem.BoardPosition.X + 1;
                    jem.moveToPosition = new Vector2(this.Board.TilePosition(jem.BoardPosition.X, jem.BoardPosition.Y).X, this.Board.TilePosition(jem.BoardPosition.X, jem.BoardPosition.Y).Y);
                }
            }
            this.ValidSetPosition = this.ValidLocation();
            this.canAct = true;
        }
        /// <summary>
        /// Turns the held 2x2 group a quarter turn within its footprint. Each jem moves one cell to
        /// its new corner, and the slot array is reordered to match, so Jems[0..3] still mean
        /// top-left, top-right, bottom-left and bottom-right. Empty slots travel with the rotation
        /// as nulls.
        /// </summary>
        private void RotateJems(bool clockwise)
        {
            // The four slots are copied first because the reordering below overwrites them.
            Jem[] buffer = new Jem[4];
            buffer[0] = this.JemPlacementGroup[0].Jems[0];
            buffer[1] = this.JemPlacementGroup[0].Jems[1];
            buffer[2] = this.JemPlacementGroup[0].Jems[2];
            buffer[3] = this.JemPlacementGroup[0].Jems[3];
            // Clockwise: top-left steps right, top-right steps down, bottom-left steps up and
            // bottom-right steps left. Then slot 0 takes the old bottom-left, 1 the old top-left,
            // 2 the old bottom-right and 3 the old top-right.
            if (clockwise)
            {
                if (buffer[0] != null)
                {
                    buffer[0].BoardPosition.X++;
                    buffer[0].moveToPosition = new Vector2(this.Board.TilePosition(buffer[0].BoardPosition.X, buffer[0].BoardPosition.Y).X, this.Board.TilePosition(buffer[0].BoardPosition.X, buffer[0].BoardPosition.Y).Y);
                }
                if (buffer[1] != null)
                {
                    buffer[1].BoardPosition.Y++;
                    buffer[1].moveToPosition = new Vector2(this.Board.TilePosition(buffer[1].BoardPosition.X, buffer[1].BoardPosition.Y).X, this.Board.TilePosition(buffer[1].BoardPosition.X, buffer[1].BoardPosition.Y).Y);
                }
                if (buffer[2] != null)
                {
                    buffer[2].BoardPosition.Y--;
                    buffer[2].moveToPosition = new Vector2(this.Board.TilePosition(buffer[2].BoardPosition.X, buffer[2].BoardPosition.Y).X, this.Board.TilePosition(buffer[2].BoardPosition.X, buffer[2].BoardPosition.Y).Y);
                }
                if (buffer[3] != null)
                {
                    buffer[3].BoardPosition.X--;
                    buffer[3].moveToPosition = new Vector2(this.Board.TilePosition(buffer[3].BoardPosition.X, buffer[3].BoardPosition.Y).X, this.Board.TilePosition(buffer[3].BoardPosition.X, buffer[3].BoardPosition.Y).Y);
                }
                this.JemPlacementGroup[0].Jems[0] = buffer[2];
                this.JemPlacementGroup[0].Jems[1] = buffer[0];
                this.JemPlacementGroup[0].Jems[2] = buffer[3];
                this.JemPlacementGroup[0].Jems[3] = buffer[1];
            }
            else
            {
                // Counter-clockwise: top-left steps down, top-right steps left, bottom-left steps
                // right and bottom-right steps up. Slot 0 then takes the old top-right, 1 the old
                // bottom-right, 2 the old top-left and 3 the old bottom-left.
                if (buffer[0] != null)
                {
                    buffer[0].BoardPosition.Y++;
                    buffer[0].moveToPosition = new Vector2(this.Board.TilePosition(buffer[0].BoardPosition.X, buffer[0].BoardPosition.Y).X, this.Board.TilePosition(buffer[0].BoardPosition.X, buffer[0].BoardPosition.Y).Y);
                }
                if (buffer[1] != null)
                {
                    buffer[1].BoardPosition.X--;
                    buffer[1].moveToPosition = new Vector2(this.Board.TilePosition(buffer[1].BoardPosition.X, buffer[1].BoardPosition.Y).X, this.Board.TilePosition(buffer[1].BoardPosition.X, buffer[1].BoardPosition.Y).Y);
                }
                if (buffer[2] != null)
                {
                    buffer[2].BoardPosition.X++;
                    buffer[2].moveToPosition = new Vector2(this.Board.TilePosition(buffer[2].BoardPosition.X, buffer[2].BoardPosition.Y).X, this.Board.TilePosition(buffer[2].BoardPosition.X, buffer[2].BoardPosition.Y).Y);
                }
                if (buffer[3] != null)
                {
                    buffer[3].BoardPosition.Y--;
                    buffer[3].moveToPosition = new Vector2(this.Board.TilePosition(buffer[3].BoardPosition.X, buffer[3].BoardPosition.Y).X, this.Board.TilePosition(buffer[3].BoardPosition.X, buffer[3].BoardPosition.Y).Y);
                }
                this.JemPlacementGroup[0].Jems[0] = buffer[1];
                this.JemPlacementGroup[0].Jems[1] = buffer[3];
                this.JemPlacementGroup[0].Jems[2] = buffer[0];
                this.JemPlacementGroup[0].Jems[3] = buffer[2];
            }
            // A group with empty slots covers different cells after turning, so the location is
            // checked again.
            this.ValidSetPosition = this.ValidLocation();
            this.canAct = true;
        }

        /// <summary>
        /// A spot is valid only if every held jem sits on an empty tile that is not a NonLocation
        /// and, unless the jem is a MultiCompass, not a LostLocation either. A single failing jem
        /// makes it invalid; empty slots are ignored, so an empty group counts as valid. Tiles are
        /// indexed without bounds checks, relying on the cursor limits in Process. The result also
        /// sets the cursor's CursorValidPosition: 0 for valid, 1 for invalid.
        /// </summary>
        private bool ValidLocation()
        {
            bool result = true;
            foreach (Jem jem in this.JemPlacementGroup[0].Jems)
            {
                if (jem != null)
                {
                    if (this.Board.Tile[jem.BoardPosition.X, jem.BoardPosition.Y].JemAtLocation != null)
                    {
                        result = false;
                    }
                    if (jem.Type != JemType.MultiCompass)
                    {
                        if (this.Board.Tile[jem.BoardPosition.X, jem.BoardPosition.Y].NonLocation || this.Board.Tile[jem.BoardPosition.X, jem.BoardPosition.Y].LostLocation)
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        if (this.Board.Tile[jem.BoardPosition.X, jem.BoardPosition.Y].NonLocation)
                        {
                            result = false;
                        }
                    }
                }
            }
            if (result)
            {
                this.Cursor.CursorValidPosition = 0;
            }
            else
            {
                this.Cursor.CursorValidPosition = 1;
            }
            return result;
        }

        /// <summary>
        /// Exchanges the held group with reserve group swapGroup (1 to 3) and reseats both. The
        /// incoming jems take cells on the cursor footprint and move toward those tiles. Every
        /// reserve jem moves back toward its slot around its group's Position.
        /// </summary>
        private void SwapJems(int swapGroup)
        {
            for (int pG = 0; pG <= 3; pG++)
            {
                for (int i = 0; i <= 3; i++)
                {
                    // Sets Swap on every jem in groups 0 to 3 before the exchange.
                    if (this.JemPlacementGroup[pG].Jems[i] != null)
                    {
                        this.JemPlacementGroup[pG].Jems[i].Swap = true;
                    }
                }
            }
            // Process updates visibility only for group 0, so jems leaving it are reset to fully
            // visible here; otherwise a trigger-faded jem would keep its faded look in the
            // reserve.
            for (int i = 0; i <= 3; i++)
            {
                if (this.JemPlacementGroup[0].Jems[i] != null)
                {
                    this.JemPlacementGroup[0].Jems[i].Visibility = 1f;
                    this.JemPlacementGroup[0].Jems[i].Visible = true;
                }
            }
            // Three-way exchange through group 4: the held group goes to 4, the reserve goes to
            // held, and 4 goes to the reserve. Group 4 keeps these references until the next swap
            // overwrites them.
            this.JemPlacementGroup[4].Jems[0] = this.JemPlacementGroup[0].Jems[0];
            this.JemPlacementGroup[4].Jems[1] = this.JemPlacementGroup[0].Jems[1];
            this.JemPlacementGroup[4].Jems[2] = this.JemPlacementGroup[0].Jems[2];
            this.JemPlacementGroup[4].Jems[3] = this.JemPlacementGroup[0].Jems[3];
            this.JemPlacementGroup[0].Jems[0] = null;
            this.JemPlacementGroup[0].Jems[1] = null;
            this.JemPlacementGroup[0].Jems[2] = null;
            this.JemPlacementGroup[0].Jems[3] = null;
            this.JemPlacementGroup[0].Jems[0] = this.JemPlacementGroup[swapGroup].Jems[0];
            this.JemPlacementGroup[0].Jems[1] = this.JemPlacementGroup[swapGroup].Jems[1];
            this.JemPlacementGroup[0].Jems[2] = this.JemPlacementGroup[swapGroup].Jems[2];
            this.JemPlacementGroup[0].Jems[3] = this.JemPlacementGroup[swapGroup].Jems[3];
            this.JemPlacementGroup[swapGroup].Jems[0] = null;
            this.JemPlacementGroup[swapGroup].Jems[1] = null;
            this.JemPlacementGroup[swapGroup].Jems[2] = null;
            this.JemPlacementGroup[swapGroup].Jems[3] = null;
            this.JemPlacementGroup[swapGroup].Jems[0] = this.JemPlacementGroup[4].Jems[0];
            this.JemPlacementGroup[swapGroup].Jems[1] = this.JemPlacementGroup[4].Jems[1];
            this.JemPlacementGroup[swapGroup].Jems[2] = this.JemPlacementGroup[4].Jems[2];
            this.JemPlacementGroup[swapGroup].Jems[3] = this.JemPlacementGroup[4].Jems[3];

            // Incoming slots map onto the footprint as top-left at the cursor cell, top-right at
            // (+1, 0), bottom-left at (0, +1) and bottom-right at (+1, +1).
            if (this.JemPlacementGroup[0].Jems[0] != null)
            {
                this.JemPlacementGroup[0].Jems[0].BoardPosition = new IVector2(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y);
                this.JemPlacementGroup[0].Jems[0].moveToPosition = new Vector2(this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y).X, this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y).Y);
            }
            if (this.JemPlacementGroup[0].Jems[1] != null)
            {
                this.JemPlacementGroup[0].Jems[1].BoardPosition = new IVector2(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y);
                this.JemPlacementGroup[0].Jems[1].moveToPosition = new Vector2(this.Board.TilePosition(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y).X, this.Board.TilePosition(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y).Y);
            }
            if (this.JemPlacementGroup[0].Jems[2] != null)
            {
                this.JemPlacementGroup[0].Jems[2].BoardPosition = new IVector2(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y + 1);
                this.JemPlacementGroup[0].Jems[2].moveToPosition = new Vector2(this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y + 1).X, this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y + 1).Y);
            }
            if (this.JemPlacementGroup[0].Jems[3] != null)
            {
                this.JemPlacementGroup[0].Jems[3].BoardPosition = new IVector2(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y + 1);
                this.JemPlacementGroup[0].Jems[3].moveToPosition = new Vector2(this.Board.TilePosition(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y + 1).X, this.Board.TilePosition(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y + 1).Y);
            }
            // Reserve slots sit 50 pixels from the group's Position in each direction. All three
            // reserves are retargeted, even though only swapGroup changed.
            for (int pG = 1; pG <= 3; pG++)
            {
                for (int loc = 0; loc <= 3; loc++)
                {
                    if (this.JemPlacementGroup[pG].Jems[loc] != null)
                    {
                        int x = 0;
                        int y = 0;
                        if (loc == 0)
                        {
                            x = -50;
                            y = -50;
                        }
                        else if (loc == 1)
                        {
                            x = 50;
                            y = -50;
                        }
                        else if (loc == 2)
                        {
                            x = -50;
                            y = 50;
                        }
                        else if (loc == 3)
                        {
                            x = 50;
                            y = 50;
                        }
                        this.JemPlacementGroup[pG].Jems[loc].moveToPosition = new Vector2(this.JemPlacementGroup[pG].Position.X + x, this.JemPlacementGroup[pG].Position.Y + y);
                    }
                }
            }
            // The incoming group may have a different shape or contain a MultiCompass, so the spot
            // is validated again.
            this.ValidSetPosition = this.ValidLocation();
            this.canAct = true;
        }

        /// <summary>
        /// Handles the A button: if the spot is valid, it drops the held group on the board and
        /// resolves one full turn. In trial mode placement is refused once NumberOfTurns passes
        /// 100; because the check comes before the increment, a fresh trial game gets 101
        /// placements.
        /// </summary>
        private void PlaceJems()
        {
            if (!Guide.IsTrialMode || this.NumberOfTurns <= 100)
            {
                // An invalid spot only plays JemSetError; nothing else changes, and the player can
                // move and try again.
                if (this.ValidSetPosition)
                {
                    this.NumberOfTurns++;

                    AudioManager.PlaySoundEffect("JemSet");
                    // Records which slots were occupied before the group is cleared.
                    for (int i = 0; i <= 3; i++)
                    {
                        if (this.JemPlacementGroup[0].Jems[i] != null)
                        {
                            this.PositionsToCheck[i] = true;
                        }
                        else
                        {
                            this.PositionsToCheck[i] = false;
                        }
                    }
                    // Each held jem moves into the tile at its BoardPosition, drops to layer 0
                    // beneath the held jems, records its rest position, and becomes fully visible,
                    // since the trigger fade applies only to group 0.
                    foreach (Jem jem in this.JemPlacementGroup[0].Jems)
                    {
                        if (jem != null)
                        {
                            this.NumberOfJemsPlaced++;
                            jem.Layer = 0;
                            this.Board.Tile[jem.BoardPosition.X, jem.BoardPosition.Y].JemAtLocation = jem;
                            jem.BoardPhysicalPosition = jem.moveToPosition;
                            jem.Visibility = 1f;
                            jem.Visible = true;
                        }
                    }
                    // Group 0 is emptied here and refilled by NewCursorPlacmentJemGroup near the
                    // end of the turn.
                    for (int i = 0; i <= 3; i++)
                    {
                        this.JemPlacementGroup[0].Jems[i] = null;
                    }

                    // Per-turn accumulators are reset. Every step below adds to or reads these
                    // shared fields, so they must start clean each placement.
                    this.Multiplyer = 0;
                    this.Combos = new List<List<Jem>>();
                    this.BlackHoleCombo = new List<Jem>();
                    this.BlackHoleAddList = new List<Jem>();
                    this.ScoreBase = 0;
                    this.blackHoleSound = false;

                    this.NumberOfJemsRemovedThisTurn = 0;

                    // First pass, in this order: find combos, find black holes surrounded by one
                    // type, then restore lost tiles that hold a MultiCompass. All three read the
                    // board before anything is removed.
                    this.BoardComboMediation();
                    this.BoardBlackHoleDestructionMediation();
                    this.LostLocationMediation();
                    // Combo jems score 2, 4 or 8 for Hectic 0, 1 or 2. A jem in two combos, such
                    // as the corner of an L, is counted once per combo.
                    foreach (List<Jem> jemSet in this.Combos)
                    {
                        this.NumberOfCombosCreated++;
                        foreach (Jem jem in jemSet)
                        {
                            if (jem.Hectic == 0)
                            {
                                this.ScoreBase += 2;
                            }
                            else if (jem.Hectic == 1)
                            {
                                this.ScoreBase += 4;
                            }
                            else if (jem.Hectic == 2)
                            {
                                this.ScoreBase += 8;
                            }
                        }
                    }
                    // Black-hole jems score double the combo rate: 4, 8 or 16.
                    foreach (Jem jem in this.BlackHoleCombo)
                    {
                        if (jem.Hectic == 0)
                        {
                            this.ScoreBase += 4;
                        }
                        else if (jem.Hectic == 1)
                        {
                            this.ScoreBase += 8;
                        }
                        else if (jem.Hectic == 2)
                        {
                            this.ScoreBase += 16;
                        }
                    }
                    // Clears the first pass from the board before ageing, so matched jems do not
                    // tick toward becoming black holes.
                    this.RemoveJems();
                    // Ages every remaining jem. Collapsing jems and their neighbours go into
                    // BlackHoleCombo and new black holes are queued; expired black holes leave
                    // LostLocation tiles. The RemoveJems that follows clears those cells before
                    // any tally runs, so jems swallowed this way add nothing to ScoreBase.
                    this.BoardBlackHoleCreationMediation();
                    this.RemoveJems();
                    // A second destruction check, run on the board after the removals above, so
                    // black holes whose surroundings just changed are tested again.
                    this.BoardBlackHoleDestructionMediation();
                    foreach (List<Jem> jemSet in this.Combos)
                    {
                        this.NumberOfCombosCreated++;
                        foreach (Jem jem in jemSet)
                        {

                            if (jem.Hectic == 0)
                            {
                                this.ScoreBase += 2;
                            }
                            else if (jem.Hectic == 1)
                            {
                                this.ScoreBase += 4;
                            }
                            else if (jem.Hectic == 2)
                            {
                                this.ScoreBase += 8;
                            }
                        }
                    }
                    // Black holes destroyed by the second check score at the same double rate.
                    foreach (Jem jem in this.BlackHoleCombo)
                    {
                        if (jem.Hectic == 0)
                        {
                            this.ScoreBase += 4;
                        }
                        else if (jem.Hectic == 1)
                        {
                            this.ScoreBase += 8;
                        }
                        else if (jem.Hectic == 2)
                        {
                            this.ScoreBase += 16;
                        }
                    }
                    // Clears the second pass; only then does AddBlackHoles write the queued black
                    // holes. It runs after every RemoveJems of the turn: a new black hole shares
                    // its cell with the jem that collapsed there, so an earlier removal would have
                    // cleared it again.
                    this.RemoveJems();
                    this.AddBlackHoles();
                    // The turn score uses Multiplyer and ScoreBase from both passes and the level
                    // as it was before IncrementLevel raises it.
                    this.IncrementScore();
                    this.IncrementLevel();

                    // TimeAttack gains Multiplyer × 10 on its timer, so a turn with a single
                    // three-jem combo adds 10 and a destroyed black hole adds 100.
                    if (this.GameStyle == JemboreeGameType.TimeAttack)
                    {
                        this.Timer.AlterCurrentValue(this.Multiplyer * 10);
                    }

                    // Refills group 0 at the cursor, with a shape chosen according to the current
                    // level.
                    this.NewCursorPlacmentJemGroup();

                    // Played once per turn, however many black holes formed or expired.
                    if (this.blackHoleSound)
                    {
                        AudioManager.PlaySoundEffect("BlackHoleSound");
                    }

                    // Records the most jems removed in one turn, counting both combos and
                    // black-hole removals.
                    if (this.NumberOfJemsRemovedThisTurn >= this.GreatestNumberOfJemsDestroyedInASingleTurn)
                    {
                        this.GreatestNumberOfJemsDestroyedInASingleTurn = this.NumberOfJemsRemovedThisTurn;
                    }

                    // The game continues if any of groups 0 to 3, including the freshly refilled
                    // held group, fits somewhere on the board; once one fits, no further group is
                    // tested.
                    bool canPlace = false;
                    for (int i = 0; i <= 3; i++)
                    {
                        if (!canPlace)
                        {
                            canPlace = ValidPlaceLocationExists(this.JemPlacementGroup[i]);
                        }
                    }
                    // No group fits anywhere, so the game ends.
                    if (!canPlace)
                    {
                        this.Lose();
                    }
                }
                else
                {
                    AudioManager.PlaySoundEffect("JemSetError");
                }
            }
            else
            {
                AudioManager.PlaySoundEffect("JemSetError");
            }
            // canAct returns to true on every path, including refused placements.
            this.canAct = true;
        }

        /// <summary>
        /// Builds Combos for the whole board. CheckBoardPosition adds every vertical and horizontal
        /// run through each cell, which finds each run once from every member, so duplicates are
        /// then removed. Each remaining combo adds to Multiplyer according to its length.
        /// </summary>
        private void BoardComboMediation()
        {
            // Fixed 0 to 7 ranges: the scan covers an 8 by 8 grid whatever BoardSize holds.
            for (int x = 0; x <= 7; x++)
            {
                for (int y = 0; y <= 7; y++)
                {
                    this.CheckBoardPosition(new IVector2(x, y));
                }
            }
            // Each combo is sorted in place with SortJems.
            foreach (List<Jem> Combo in this.Combos)
            {
                Combo.Sort(this.sort);
            }
            // Duplicate removal: a later combo counts as a duplicate when it has the same length
            // and contains every jem of an earlier combo that has no repeated jem. Only the first
            // duplicate found is removed per pass, since RemoveAt shifts the indices, and the scan
            // repeats until none remain. A red run at (0,0), (1,0), (2,0) is found from all three
            // cells; two passes remove two copies and leave one.
            bool comboAltered = true;
            while (comboAltered)
            {
                List<int> duplicateComboIndices = new List<int>();
                for (int x = 0; x < this.Combos.Count; x++)
                {
                    for (int y = x + 1; y < this.Combos.Count; y++)
                    {
                        if (this.Combos[x].All(Jem => this.Combos[y].Contains(Jem)) && Combos[x].Distinct().Count() == Combos[x].Count && Combos[x].Count == Combos[y].Count)
                        {
                            duplicateComboIndices.Add(y);
                        }
                    }
                }
                if (duplicateComboIndices.Count > 0)
                {
                    this.Combos.RemoveAt(duplicateComboIndices[0]);
                }
                else
                {
                    comboAltered = false;
                }
            }

            // Multiplyer by combo length: 3 adds 1, 4 adds 3, 5 adds 6, 6 adds 12, and any other
            // length adds 1. A 4-run and a 3-run in one turn give 4.
            foreach (List<Jem> combo in this.Combos)
            {
                switch (combo.Count)
                {
                    case 3 :
                        this.Multiplyer += 1;
                        break;
                    case 4 :
                        this.Multiplyer += 3;
                        break;
                    case 5 :
                        this.Multiplyer += 6;
                        break;
                    case 6 :
                        this.Multiplyer += 12;
                        break;
                    default :
                        this.Multiplyer += 1;
                        break;
                }
            }
        }

        /// <summary>
        /// Finds the runs through one cell and appends those of three or more to Combos. A run
        /// stops at the board edge (0 to 7), an empty tile, a NonLocation or LostLocation, or a jem
        /// that is neither the run's type nor a MultiCompass. Black holes never start a run and end
        /// any run that reaches them. An empty starting cell adds nothing.
        /// </summary>
        private void CheckBoardPosition(IVector2 position)
        {
            IVector2 buffer = position;
            if (this.Board.Tile[buffer.X, buffer.Y].JemAtLocation != null)
            {
                JemType checkType = this.Board.Tile[buffer.X, buffer.Y].JemAtLocation.Type;
                bool keepLooking = true;
                // An ordinary coloured start builds one vertical list, upward then downward, and
                // one horizontal list, leftward then rightward. A MultiCompass counts as this
                // colour, so Red, MultiCompass, Red in a row forms a combo.
                if (checkType != JemType.MultiCompass && checkType != JemType.BlackHole)
                {
                    List<Jem> localJemList = new List<Jem>();
                    localJemList.Add(this.Board.Tile[buffer.X, buffer.Y].JemAtLocation);
                    // The upward walk starts at the cell above; the start jem is already in the
                    // list, so a run needs two more matching cells across both directions.
                    IVector2 check = new IVector2(buffer.X, buffer.Y - 1);
                    keepLooking = true;
                    while (keepLooking)
                    {
                        if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                        {
                            if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                            {
                                if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                    {
                                        localJemList.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                        check.Y = check.Y - 1;
                                    }
                                    else
                                    {
                                        keepLooking = false;
                                    }
                                }
                                else
                                {
                                    keepLooking = false;
                                }
                            }
                            else
                            {
                                keepLooking = false;
                            }
                        }
                        else
                        {
                            keepLooking = false;
                        }
                    }
                    // The downward walk appends to the same list, so the vertical combo holds the
                    // whole column run through this cell.
                    check = new IVector2(buffer.X, buffer.Y + 1);
                    keepLooking = true;
                    while (keepLooking)
                    {
                        if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                        {
                            if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                            {
                                if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                    {
                                        localJemList.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                        check.Y = check.Y + 1;
                                    }
                                    else
                                    {
                                        keepLooking = false;
                                    }
                                }
                                else
                                {
                                    keepLooking = false;
                                }
                            }
                            else
                            {
                                keepLooking = false;
                            }
                        }
                        else
                        {
                            keepLooking = false;
                        }
                    }
                    // Lists shorter than three are dropped.
                    if (localJemList.Count >= 3)
                    {
                        Combos.Add(localJemList);
                    }

                    // The horizontal list is built the same way: leftward, then rightward.
                    List<Jem> localJemList2 = new List<Jem>();
                    localJemList2.Add(this.Board.Tile[buffer.X, buffer.Y].JemAtLocation);
                    check = new IVector2(buffer.X - 1, buffer.Y);
                    keepLooking = true;
                    while (keepLooking)
                    {
                        if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                        {
                            if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                            {
                                if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                    {
                                        localJemList2.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                        check.X = check.X - 1;
                                    }
                                    else
                                    {
                                        keepLooking = false;
                                    }
                                }
                                else
                                {
                                    keepLooking = false;
                                }
                            }
                            else
                            {
                                keepLooking = false;
                            }
                        }
                        else
                        {
                            keepLooking = false;
                        }
                    }
                    check = new IVector2(buffer.X + 1, buffer.Y);
                    keepLooking = true;
                    while (keepLooking)
                    {
                        if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                        {
                            if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                            {
                                if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                    {
                                        localJemList2.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                        check.X = check.X + 1;
                                    }
                                    else
                                    {
                                        keepLooking = false;
                                    }
                                }
                                else
                                {
                                    keepLooking = false;
                                }
                            }
                            else
                            {
                                keepLooking = false;
                            }
                        }
                        else
                        {
                            keepLooking = false;
                        }
                    }
                    if (localJemList2.Count >= 3)
                    {
                        Combos.Add(localJemList2);
                    }
                }
                else
                {
                    // A MultiCompass start takes the colour of the first ordinary jem it meets, so
                    // one compass can join two runs of different colours in the same line.
                    if (checkType == JemType.MultiCompass)
                    {
                        List<Jem> localJemList = new List<Jem>();
                        localJemList.Add(this.Board.Tile[buffer.X, buffer.Y].JemAtLocation);
                        // Upward walk: compasses are collected while the type is still
                        // MultiCompass. The first ordinary jem fixes checkType, and later cells
                        // must match it or be compasses.
                        IVector2 check = new IVector2(buffer.X, buffer.Y - 1);
                        keepLooking = true;
                        while (keepLooking)
                        {
                            if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                            {
                                if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                    {
                                        if (checkType == JemType.MultiCompass)
                                        {
                                            if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                            {
                                                localJemList.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                                check.Y = check.Y - 1;
                                            }
                                            else if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type != JemType.MultiCompass && this.Board.Tile[check.X, check.Y].JemAtLocation.Type != JemType.BlackHole)
                                            {
                                                // This is where the compass's run picks up its
                                                // colour; the probe below compares against it.
                                                checkType = this.Board.Tile[check.X, check.Y].JemAtLocation.Type;
                                                localJemList.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                                check.Y = check.Y - 1;
                                            }
                                            else
                                            {
                                                keepLooking = false;
                                            }
                                        }
                                        else
                                        {
                                            if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                            {
                                                localJemList.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                                check.Y = check.Y - 1;
                                            }
                                            else
                                            {
                                                keepLooking = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        keepLooking = false;
                                    }
                                }
                                else
                                {
                                    keepLooking = false;
                                }
                            }
                            else
                            {
                                keepLooking = false;
                            }
                        }

                        // Probes only the cell directly below, since every branch ends the loop
                        // after one cell. If that cell holds an ordinary jem of a different colour
                        // from checkType, the downward cells form a separate run (downType) of
                        // that colour, starting with this compass; otherwise they extend the
                        // upward list.
                        check = new IVector2(buffer.X, buffer.Y + 1);
                        bool typeChange = true;
                        bool downType = false;
                        while (typeChange)
                        {
                            if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                            {
                                if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                    {
                                        if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type != checkType && this.Board.Tile[check.X, check.Y].JemAtLocation.Type != JemType.MultiCompass && this.Board.Tile[check.X, check.Y].JemAtLocation.Type != JemType.BlackHole)
                                        {
                                            typeChange = false;
                                            downType = true;
                                            checkType = this.Board.Tile[check.X, check.Y].JemAtLocation.Type;
                                        }
                                        else
                                        {
                                            typeChange = false;
                                        }
                                    }
                                    else
                                    {
                                        typeChange = false;
                                    }
                                }
                                else
                                {
                                    typeChange = false;
                                }
                            }
                            else
                            {
                                typeChange = false;
                            }
                            check.Y = check.Y + 1;
                        }

                        // Example, top to bottom: Red, compass, Blue, Blue. The upward list is
                        // [compass, Red], too short. The probe sees Blue, so the downward list is
                        // [compass, Blue, Blue], a combo. With Red, compass, Red instead, the
                        // probe finds no change and the list becomes [compass, Red, Red].
                        List<Jem> downList = new List<Jem>();
                        if (downType)
                        {
                            // The split-off run starts with this compass, so two matching jems
                            // below are enough to reach three.
                            downList.Add(this.Board.Tile[buffer.X, buffer.Y].JemAtLocation);
                        }
                        check = new IVector2(buffer.X, buffer.Y + 1);
                        keepLooking = true;
                        while (keepLooking)
                        {
                            if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                            {
                                if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                    {
                                        if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                        {
                                            if (downType)
                                            {
                                                downList.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                            }
                                            else
                                            {
                                                localJemList.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                            }
                                            check.Y = check.Y + 1;
                                        }
                                        else
                                        {
                                            keepLooking = false;
                                        }
                                    }
                                    else
                                    {
                                        keepLooking = false;
                                    }
                                }
                                else
                                {
                                    keepLooking = false;
                                }
                            }
                            else
                            {
                                keepLooking = false;
                            }
                        }

                        // Either list can become a combo, so one compass can sit in two vertical
                        // combos at once.
                        if (localJemList.Count >= 3)
                        {
                            Combos.Add(localJemList);
                        }
                        if (downList.Count >= 3)
                        {
                            Combos.Add(downList);
                        }

                        // The horizontal pass resets checkType to the compass's own type, so the
                        // colour fixed vertically does not carry over.
                        List<Jem> localJemList2 = new List<Jem>();
                        localJemList2.Add(this.Board.Tile[buffer.X, buffer.Y].JemAtLocation);
                        checkType = this.Board.Tile[buffer.X, buffer.Y].JemAtLocation.Type;
                        check = new IVector2(buffer.X - 1, buffer.Y);
                        keepLooking = true;
                        while (keepLooking)
                        {
                            if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                            {
                                if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                    {
                                        if (checkType == JemType.MultiCompass)
                                        {
                                            if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                            {
                                                localJemList2.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                                check.X = check.X - 1;
                                            }
                                            else if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type != JemType.MultiCompass && this.Board.Tile[check.X, check.Y].JemAtLocation.Type != JemType.BlackHole)
                                            {
                                                checkType = this.Board.Tile[check.X, check.Y].JemAtLocation.Type;
                                                localJemList2.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                                check.X = check.X - 1;
                                            }
                                            else
                                            {
                                                keepLooking = false;
                                            }
                                        }
                                        else
                                        {
                                            if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                            {
                                                localJemList2.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                                check.X = check.X - 1;
                                            }
                                            else
                                            {
                                                keepLooking = false;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        keepLooking = false;
                                    }
                                }
                                else
                                {
                                    keepLooking = false;
                                }
                            }
                            else
                            {
                                keepLooking = false;
                            }
                        }

                        // Same single-cell probe to the right, splitting off rightList when the
                        // colour differs from the one fixed on the left.
                        check = new IVector2(buffer.X + 1, buffer.Y);
                        typeChange = true;
                        downType = false;
                        while (typeChange)
                        {
                            if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                            {
                                if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                    {
                                        if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type != checkType && this.Board.Tile[check.X, check.Y].JemAtLocation.Type != JemType.MultiCompass && this.Board.Tile[check.X, check.Y].JemAtLocation.Type != JemType.BlackHole)
                                        {
                                            typeChange = false;
                                            downType = true;
                                            checkType = this.Board.Tile[check.X, check.Y].JemAtLocation.Type;
                                        }
                                        else
                                        {
                                            typeChange = false;
                                        }
                                    }
                                    else
                                    {
                                        typeChange = false;
                                    }
                                }
                                else
                                {
                                    typeChange = false;
                                }
                            }
                            else
                            {
                                typeChange = false;
                            }
                            check.X = check.X + 1;
                        }

                        List<Jem> rightList = new List<Jem>();
                        if (downType)
                        {
                            rightList.Add(this.Board.Tile[buffer.X, buffer.Y].JemAtLocation);
                        }
                        check = new IVector2(buffer.X + 1, buffer.Y);
                        keepLooking = true;
                        while (keepLooking)
                        {
                            if (check.X >= 0 && check.X <= 7 && check.Y >= 0 && check.Y <= 7)
                            {
                                if (!this.Board.Tile[check.X, check.Y].NonLocation && !this.Board.Tile[check.X, check.Y].LostLocation)
                                {
                                    if (this.Board.Tile[check.X, check.Y].JemAtLocation != null)
                                    {
                                        if (this.Board.Tile[check.X, check.Y].JemAtLocation.Type == checkType || this.Board.Tile[check.X, check.Y].JemAtLocation.Type == JemType.MultiCompass)
                                        {
                                            if (downType)
                                            {
                                                rightList.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                            }
                                            else
                                            {
                                                localJemList2.Add(this.Board.Tile[check.X, check.Y].JemAtLocation);
                                            }
                                            check.X = check.X + 1;
                                        }
                                        else
                                        {
                                            keepLooking = false;
                                        }
                                    }
                                    else
                                    {
                                        keepLooking = false;
                                    }
                                }
                                else
                                {
                                    keepLooking = false;
                                }
                            }
                            else
                            {
                                keepLooking = false;
                            }
                        }

                        if (localJemList2.Count >= 3)
                        {
                            Combos.Add(localJemList2);
                        }
                        if (rightList.Count >= 3)
                        {
                            Combos.Add(rightList);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Destroys a black hole when its orthogonal neighbours all share one type, with
        /// MultiCompass counting as any type. Neighbours are checked up, down, left, right,
        /// stopping at the first failure. Each destroyed black hole adds BlackHoleMultiplyer and
        /// puts itself and its matching neighbours into BlackHoleCombo.
        /// </summary>
        private void BoardBlackHoleDestructionMediation()
        {
            for (int x = 0; x < this.BoardSize.X; x++)
            {
                for (int y = 0; y < this.BoardSize.Y; y++)
                {
                    // Only black holes on usable tiles are checked; this scan uses BoardSize for
                    // its bounds.
                    if (!this.Board.Tile[x, y].NonLocation && !this.Board.Tile[x, y].LostLocation && this.Board.Tile[x, y].JemAtLocation != null && this.Board.Tile[x, y].JemAtLocation.Type == JemType.BlackHole)
                    {
                        // typeCheck starts as None and is set by the first occupied neighbour. If
                        // that neighbour is a MultiCompass, typeCheck is replaced by the next
                        // neighbour that is not a black hole.
                        JemType typeCheck = JemType.None;
                        bool keepChecking = true;
                        List<Jem> blackHoleJems = new List<Jem>();
                        blackHoleJems.Add(this.Board.Tile[x, y].JemAtLocation);
                        if (keepChecking)
                        {
                            // Off-board, NonLocation and LostLocation neighbours are skipped
                            // without failing. A black hole in a corner therefore needs only its
                            // two on-board neighbours to match, and one with no usable neighbour
                            // passes on its own.
                            if (y - 1 >= 0)
                            {
                                if (!this.Board.Tile[x, y - 1].NonLocation && !this.Board.Tile[x, y - 1].LostLocation)
                                {
                                    if (this.Board.Tile[x, y - 1].JemAtLocation != null)
                                    {
                                        if (typeCheck != JemType.None)
                                        {
                                            if (typeCheck == JemType.MultiCompass && this.Board.Tile[x, y - 1].JemAtLocation.Type != JemType.BlackHole)
                                            {
                                                typeCheck = this.Board.Tile[x, y - 1].JemAtLocation.Type;
                                            }
                                            // Example: Red above, Red below, MultiCompass left and
                                            // Red right destroy the black hole together with all
                                            // four neighbours; a Blue anywhere among them makes
                                            // the check fail.
                                            if (this.Board.Tile[x, y - 1].JemAtLocation.Type != typeCheck && this.Board.Tile[x, y - 1].JemAtLocation.Type != JemType.MultiCompass)
                                            {
                                                keepChecking = false;
                                            }
                                            else
                                            {
                                                blackHoleJems.Add(this.Board.Tile[x, y - 1].JemAtLocation);
                                            }
                                        }
                                        else
                                        {
                                            typeCheck = this.Board.Tile[x, y - 1].JemAtLocation.Type;
                                            blackHoleJems.Add(this.Board.Tile[x, y - 1].JemAtLocation);
                                        }
                                    }
                                    else
                                    {
                                        // An empty usable neighbour fails the check.
                                        keepChecking = false;
                                    }
                                }
                            }
                        }
                        if (keepChecking)
                        {
                            if (y + 1 < this.BoardSize.Y)
                            {
                                if (!this.Board.Tile[x, y + 1].NonLocation && !this.Board.Tile[x, y + 1].LostLocation)
                                {
                                    if (this.Board.Tile[x, y + 1].JemAtLocation != null)
                                    {
                                        if (typeCheck != JemType.None)
                                        {
                                            if (typeCheck == JemType.MultiCompass && this.Board.Tile[x, y + 1].JemAtLocation.Type != JemType.BlackHole)
                                            {
                                                typeCheck = this.Board.Tile[x, y + 1].JemAtLocation.Type;
                                            }
                                            if (this.Board.Tile[x, y + 1].JemAtLocation.Type != typeCheck && this.Board.Tile[x, y + 1].JemAtLocation.Type != JemType.MultiCompass)
                                            {
                                                keepChecking = false;
                                            }
                                            else
                                            {
                                                blackHoleJems.Add(this.Board.Tile[x, y + 1].JemAtLocation);
                                            }
                                        }
                                        else
                                        {
                                            typeCheck = this.Board.Tile[x, y + 1].JemAtLocation.Type;
                                            blackHoleJems.Add(this.Board.Tile[x, y + 1].JemAtLocation);
                                        }
                                    }
                                    else
                                    {
                                        keepChecking = false;
                                    }
                                }
                            }
                        }
                        if (keepChecking)
                        {
                            if (x - 1 >= 0)
                            {
                                if (!this.Board.Tile[x - 1, y].NonLocation && !this.Board.Tile[x - 1, y].LostLocation)
                                {
                                    if (this.Board.Tile[x - 1, y].JemAtLocation != null)
                                    {
                                        if (typeCheck != JemType.None)
                                        {
                                            if (typeCheck == JemType.MultiCompass && this.Board.Tile[x - 1, y].JemAtLocation.Type != JemType.BlackHole)
                                            {
                                                typeCheck = this.Board.Tile[x - 1, y].JemAtLocation.Type;
                                            }
                                            if (this.Board.Tile[x - 1, y].JemAtLocation.Type != typeCheck && this.Board.Tile[x - 1, y].JemAtLocation.Type != JemType.MultiCompass)
                                            {
                                                keepChecking = false;
                                            }
                                            else
                                            {
                                                blackHoleJems.Add(this.Board.Tile[x - 1, y].JemAtLocation);
                                            }
                                        }
                                        else
                                        {
                                            typeCheck = this.Board.Tile[x - 1, y].JemAtLocation.Type;
                                            blackHoleJems.Add(this.Board.Tile[x - 1, y].JemAtLocation);
                                        }
                                    }
                                    else
                                    {
                                        keepChecking = false;
                                    }
                                }
                            }
                        }
                        if (keepChecking)
                        {
                            if (x + 1 < this.BoardSize.X)
                            {
                                if (!this.Board.Tile[x + 1, y].NonLocation && !this.Board.Tile[x + 1, y].LostLocation)
                                {
                                    if (this.Board.Tile[x + 1, y].JemAtLocation != null)
                                    {
                                        if (typeCheck != JemType.None)
                                        {
                                            if (typeCheck == JemType.MultiCompass && this.Board.Tile[x + 1, y].JemAtLocation.Type != JemType.BlackHole)
                                            {
                                                typeCheck = this.Board.Tile[x + 1, y].JemAtLocation.Type;
                                            }
                                            if (this.Board.Tile[x + 1, y].JemAtLocation.Type != typeCheck && this.Board.Tile[x + 1, y].JemAtLocation.Type != JemType.MultiCompass)
                                            {
                                                keepChecking = false;
                                            }
                                            else
                                            {
                                                blackHoleJems.Add(this.Board.Tile[x + 1, y].JemAtLocation);
                                            }
                                        }
                                        else
                                        {
                                            typeCheck = this.Board.Tile[x + 1, y].JemAtLocation.Type;
                                            blackHoleJems.Add(this.Board.Tile[x + 1, y].JemAtLocation);
                                        }
                                    }
                                    else
                                    {
                                        keepChecking = false;
                                    }
                                }
                            }
                        }
                        if (keepChecking)
                        {
                            // Counts the destroyed black hole, adds the bonus, and queues it with
                            // its neighbours for RemoveJems.
                            this.NumberOfBlackHolesDestroyed++;
                            this.Multiplyer = this.Multiplyer + this.BlackHoleMultiplyer;
                            foreach (Jem jemToCombo in blackHoleJems)
                            {
                                this.BlackHoleCombo.Add(jemToCombo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ages every jem once per placement. An ordinary jem's CountToBlackHole falls by one: at 5
        /// or below its Hectic becomes 1, at 1 or below 2, and at 0 it collapses into a black hole.
        /// A black hole's CountToNegative ages the same way; at 0 it expires and leaves a
        /// LostLocation. Hectic sets the point rates in PlaceJems.
        /// </summary>
        private void BoardBlackHoleCreationMediation()
        {
            for (int x = 0; x < this.BoardSize.X; x++)
            {
                for (int y = 0; y < this.BoardSize.Y; y++)
                {
                    if (this.Board.Tile[x, y].JemAtLocation != null)
                    {
                        if (this.Board.Tile[x, y].JemAtLocation.Type != JemType.BlackHole)
                        {
                            // Example: a count of 6 becomes 5 (Hectic 1), later 1 (Hectic 2), and
                            // then 0, when the jem collapses that turn.
                            this.Board.Tile[x, y].JemAtLocation.CountToBlackHole--;
                            if (this.Board.Tile[x, y].JemAtLocation.CountToBlackHole <= 5)
                            {
                                this.Board.Tile[x, y].JemAtLocation.Hectic = 1;
                            }
                            if (this.Board.Tile[x, y].JemAtLocation.CountToBlackHole <= 1)
                            {
                                this.Board.Tile[x, y].JemAtLocation.Hectic = 2;
                            }
                            if (this.Board.Tile[x, y].JemAtLocation.CountToBlackHole <= 0)
                            {
                                // The collapsing jem and every occupied, usable orthogonal
                                // neighbour go into BlackHoleCombo for removal, and each
                                // neighbour's target is set to the collapsing cell.
                                this.BlackHoleCombo.Add(this.Board.Tile[x, y].JemAtLocation);
                                if (y - 1 >= 0)
                                {
                                    if (!this.Board.Tile[x, y - 1].NonLocation && !this.Board.Tile[x, y - 1].LostLocation)
                                    {
                                        if (this.Board.Tile[x, y - 1].JemAtLocation != null)
                                        {
                                            if (this.Board.Tile[x, y - 1].JemAtLocation.Type != JemType.None)
                                            {
                                                this.BlackHoleCombo.Add(this.Board.Tile[x, y - 1].JemAtLocation);
                                                Board.Tile[x, y - 1].JemAtLocation.moveToPosition = Board.Tile[x, y].TilePosition;
                                            }
                                        }
                                    }
                                }
                                if (y + 1 < this.BoardSize.Y)
                                {
                                    if (!this.Board.Tile[x, y + 1].NonLocation && !this.Board.Tile[x, y + 1].LostLocation)
                                    {
                                        if (this.Board.Tile[x, y + 1].JemAtLocation != null)
                                        {
                                            if (this.Board.Tile[x, y + 1].JemAtLocation.Type != JemType.None)
                                            {
                                                this.BlackHoleCombo.Add(this.Board.Tile[x, y + 1].JemAtLocation);
                                                Board.Tile[x, y + 1].JemAtLocation.moveToPosition = Board.Tile[x, y].TilePosition;
                                            }
                                        }
                                    }
                                }
                                if (x - 1 >= 0)
                                {
                                    if (!this.Board.Tile[x - 1, y].NonLocation && !this.Board.Tile[x - 1, y].LostLocation)
                                    {
                                        if (this.Board.Tile[x - 1, y].JemAtLocation != null)
                                        {
                                            if (this.Board.Tile[x - 1, y].JemAtLocation.Type != JemType.None)
                                            {
                                                this.BlackHoleCombo.Add(this.Board.Tile[x - 1, y].JemAtLocation);
                                                Board.Tile[x - 1, y].JemAtLocation.moveToPosition = Board.Tile[x, y].TilePosition;
                                            }
                                        }
                                    }
                                }
                                if (x + 1 < this.BoardSize.X)
                                {
                                    if (!this.Board.Tile[x + 1, y].NonLocation && !this.Board.Tile[x + 1, y].LostLocation)
                                    {
                                        if (this.Board.Tile[x + 1, y].JemAtLocation != null)
                                        {
                                            if (this.Board.Tile[x + 1, y].JemAtLocation.Type != JemType.None)
                                            {
                                                this.BlackHoleCombo.Add(this.Board.Tile[x + 1, y].JemAtLocation);
                                                Board.Tile[x + 1, y].JemAtLocation.moveToPosition = Board.Tile[x, y].TilePosition;
                                            }
                                        }
                                    }
                                }
                                // A new black hole is queued unless one already queued this turn
                                // sits orthogonally next to this cell. The scan runs x then y, so
                                // when jems at (2,2) and (2,3) collapse together, (2,2) gets the
                                // black hole and (2,3) only empties.
                                bool add = true;
                                foreach (Jem blackHoleAdd in this.BlackHoleAddList)
                                {
                                    if (((blackHoleAdd.BoardPosition.X == x && blackHoleAdd.BoardPosition.Y == y - 1) || (blackHoleAdd.BoardPosition.X == x && blackHoleAdd.BoardPosition.Y == y + 1) || (blackHoleAdd.BoardPosition.X == x - 1 && blackHoleAdd.BoardPosition.Y == y) || (blackHoleAdd.BoardPosition.X == x + 1 && blackHoleAdd.BoardPosition.Y == y)))
                                    {
                                        add = false;
                                    }
                                }
                                if (add)
                                {
                                    this.blackHoleSound = true;
                                    // Created at the tile position with its board cell set; it
                                    // stays off the grid, in BlackHoleAddList, until AddBlackHoles
                                    // writes it.
                                    Jem black = new Jem(this.Owner, JemType.BlackHole, this.Board.Tile[x, y].TilePosition, new IVector2(x, y));
                                    black.moveToPosition = new Vector2(this.Board.TilePosition(x, y).X, this.Board.TilePosition(x, y).Y);
                                    black.BoardPhysicalPosition = new Vector2(this.Board.TilePosition(x, y).X, this.Board.TilePosition(x, y).Y);
                                    this.BlackHoleAddList.Add(black);
                                }
                            }
                        }
                        else if (this.Board.Tile[x, y].JemAtLocation.Type == JemType.BlackHole)
                        {
                            // Black holes use their own countdown with the same Hectic thresholds.
                            this.Board.Tile[x, y].JemAtLocation.CountToNegative--;
                            if (this.Board.Tile[x, y].JemAtLocation.CountToNegative <= 5)
                            {
                                this.Board.Tile[x, y].JemAtLocation.Hectic = 1;
                            }
                            if (this.Board.Tile[x, y].JemAtLocation.CountToNegative <= 1)
                            {
                                this.Board.Tile[x, y].JemAtLocation.Hectic = 2;
                            }
                            // An expired black hole is removed by the next RemoveJems and its cell
                            // becomes a LostLocation, which ValidLocation lets only a MultiCompass
                            // occupy.
                            if (this.Board.Tile[x, y].JemAtLocation.CountToNegative <= 0)
                            {
                                this.blackHoleSound = true;
                                this.BlackHoleCombo.Add(this.Board.Tile[x, y].JemAtLocation);
                                this.Board.Tile[x, y].LostLocation = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A LostLocation tile holding a MultiCompass becomes usable again and is counted.
        /// PlaceJems runs this right after the combo and destruction checks, so a compass placed
        /// this turn restores its tile at once; the compass stays on the board unless one of those
        /// checks matched it.
        /// </summary>
        private void LostLocationMediation()
        {
            for (int x = 0; x < this.BoardSize.X; x++)
            {
                for (int y = 0; y < this.BoardSize.Y; y++)
                {
                    if (this.Board.Tile[x, y].LostLocation)
                    {
                        if (this.Board.Tile[x, y].JemAtLocation != null)
                        {
                            if (this.Board.Tile[x, y].JemAtLocation.Type == JemType.MultiCompass)
                            {
                                this.NumberOfLostLocationsRestored++;
                                this.Board.Tile[x, y].LostLocation = false;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ends the game; Process shows the overlay from the next call on.
        /// </summary>
        private void Lose()
        {
            this.GameOver = true;
            AudioManager.PlaySoundEffect("GameOverSound");
        }

        /// <summary>
        /// This turn's points are ScoreBase × Multiplyer × level, computed before IncrementLevel
        /// changes the level. Example: one 3-run and one 4-run of calm jems give ScoreBase 14 and
        /// Multiplyer 4, so at level 2 the turn earns 112. A turn with no combo and no destroyed
        /// black hole has Multiplyer 0 and earns nothing.
        /// </summary>
        private void IncrementScore()
        {
            int turnScore = this.ScoreBase * this.Multiplyer * this.level;
            // Updates the best-turn record before Score changes.
            if (turnScore >= this.GreatestNumberOfPointsEarnedInASingleTurn)
                this.GreatestNumberOfPointsEarnedInASingleTurn = turnScore;
            this.Score = this.Score + (this.ScoreBase * this.Multiplyer * this.level);
        }

        /// <summary>
        /// Makes sure there is one digit image per digit, adding images further left as the number
        /// gains digits. It then sets each image's animation to its digit, with index 0 as the ones
        /// digit.
        /// </summary>
        private void DisplayScore(List<int> scoreNumberToDisplay)
        {
            while (scoreNumberToDisplay.Count > this.ScoreImage.Count)
            {
                this.CreateNewScoreDisplayNumber(ScoreImage.Count);
            }
            int i = 0;
            foreach (int x in scoreNumberToDisplay)
            {
                this.ScoreImage[i].Animation.ChangeAnimation(x, true);
                i++;
            }
        }

        /// <summary>
        /// Adds one digit image. position counts digits from the right, each 64 pixels further left
        /// of BoardPosition.X + 380, so the hundreds digit (position 2) sits at +252. Animation d
        /// shows the single frame listed at index d of the table: digit 0 uses frame 9, and digit n
        /// from 1 to 9 uses frame n - 1 of the 3 by 4 sheet.
        /// </summary>
        private void CreateNewScoreDisplayNumber(int position)
        {
            AnimatedImage number = new AnimatedImage(this.Owner, "Images\\\\Jemboree\\\\numbers", new Vector2(this.BoardPosition.X + 380f - (64 * position), this.BoardPosition.Y - 430f), 0, Vector2.One, new IVector2(3, 4), new int[][]{
                    new int[]{9},
                    new int[]{0},
                    new int[]{1},
                    new int[]{2},
                    new int[]{3},
                    new int[]{4},
                    new int[]{5},
                    new int[]{6},
                    new int[]{7},
                    new int[]{8}
                }, 0, false);
            number.Layer = 20;
            this.ScoreImage.Add(number);
        }

        /// <summary>
        /// Called once per placement. When levelUpCount reaches 0, the level rises and the count
        /// for the next level comes from the style's table. At maxLevel the count is set so high
        /// that no further rise happens.
        /// </summary>
        private void IncrementLevel()
        {
            this.levelUpCount--;
            if (this.levelUpCount <= 0)
            {
                this.level++;
                switch(this.GameStyle)
                {
                    // Zen intervals after level 1's five placements: 10, 10, 20, 20, 40, 40, 50
                    // and 100 placements to reach levels 3 through 10. A fresh Zen game reaches
                    // level 2 after 5 placements and level 3 after 15.
                    case JemboreeGameType.Zen :
                        if (this.level == 2)
                        {
                            this.levelUpCount = 10;
                        }
                        else if (this.level == 3)
                        {
                            this.levelUpCount = 10;
                        }
                        else if (this.level == 4)
                        {
                            this.levelUpCount = 20;
                        }
                        else if (this.level == 5)
                        {
                            this.levelUpCount = 20;
                        }
                        else if (this.level == 6)
                        {
                            this.levelUpCount = 40;
                        }
                        else if (this.level == 7)
                        {
                            this.levelUpCount = 40;
                        }
                        else if (this.level == 8)
                        {
                            this.levelUpCount = 50;
                        }
                        else if (this.level == 9)
                        {
                            this.levelUpCount = 100;
                        }
                        else if (this.level == 10)
                        {
                            this.levelUpCount = 150;
                        }
                        if (this.level >= this.maxLevel)
                        {
                            this.levelUpCount = 999999999;
                            this.level = this.maxLevel;
                        }
                        break;
                    // TimeAttack intervals: 5, 7, 12, 17, 25, 32, 40 and 50 placements to reach
                    // levels 3 through 10, so levels come faster than in Zen.
                    case JemboreeGameType.TimeAttack :
                        if (this.level == 2)
                        {
                            this.levelUpCount = 5;
                        }
                        else if (this.level == 3)
                        {
                            this.levelUpCount = 7;
                        }
                        else if (this.level == 4)
                        {
                            this.levelUpCount = 12;
                        }
                        else if (this.level == 5)
                        {
                            this.levelUpCount = 17;
                        }
                        else if (this.level == 6)
                        {
                            this.levelUpCount = 25;
                        }
                        else if (this.level == 7)
                        {
                            this.levelUpCount = 32;
                        }
                        else if (this.level == 8)
                        {
                            this.levelUpCount = 40;
                        }
                        else if (this.level == 9)
                        {
                            this.levelUpCount = 50;
                        }
                        else if (this.level == 10)
                        {
                            this.levelUpCount = 60;
                        }
                        if (this.level >= this.maxLevel)
                        {
                            this.levelUpCount = 999999999;
                            this.level = this.maxLevel;
                        }
                        break;
                    default :
                        break;
                }
            }
        }

        /// <summary>
        /// Clears every jem in Combos and BlackHoleCombo from the board, shrinks it to zero size
        /// and flags DeleteJem, then empties both lists so the next pass starts fresh. Cells are
        /// looked up by each jem's BoardPosition and skipped once empty, so a jem listed twice is
        /// counted and cleared only once.
        /// </summary>
        private void RemoveJems()
        {
            foreach (List<Jem> jemSet in this.Combos)
            {
                foreach (Jem jem in jemSet)
                {
                    if (this.Board.Tile[jem.BoardPosition.X, jem.BoardPosition.Y].JemAtLocation != null)
                    {
                        this.NumberOfJemsDestroyed++;
                        this.NumberOfJemsRemovedThisTurn++;
                        this.Board.Tile[jem.BoardPosition.X, jem.BoardPosition.Y].JemAtLocation = null;
                        jem.Size = Vector2.Zero;
                        jem.DeleteJem = true;
                    }
                }
            }

            // Black-hole entries have their cell cleared and size zeroed while the cell is still
            // occupied. They are counted only if the combo loop has not already set DeleteJem on
            // them.
            foreach (Jem jem in this.BlackHoleCombo)
            {
                if (this.Board.Tile[jem.BoardPosition.X, jem.BoardPosition.Y].JemAtLocation != null)
                {
                    this.Board.Tile[jem.BoardPosition.X, jem.BoardPosition.Y].JemAtLocation = null;
                    jem.Size = Vector2.Zero;
                    if (!jem.DeleteJem)
                    {
                        this.NumberOfJemsDestroyed++;
                        this.NumberOfJemsRemovedThisTurn++;
                        jem.DeleteJem = true;
                    }
                }
            }

            this.Combos = new List<List<Jem>>();
            this.BlackHoleCombo = new List<Jem>();
        }

        /// <summary>
        /// Writes each queued black hole into its cell and sets both its target and resting
        /// position to that tile. BlackHoleAddList stays filled until the next placement resets it.
        /// </summary>
        private void AddBlackHoles()
        {
            foreach (Jem addBlackHole in this.BlackHoleAddList)
            {
                this.Board.Tile[addBlackHole.BoardPosition.X, addBlackHole.BoardPosition.Y].JemAtLocation = addBlackHole;
                addBlackHole.moveToPosition = new Vector2(this.Board.TilePosition(addBlackHole.BoardPosition.X, addBlackHole.BoardPosition.Y).X, this.Board.TilePosition(addBlackHole.BoardPosition.X, addBlackHole.BoardPosition.Y).Y);
                addBlackHole.BoardPhysicalPosition = new Vector2(this.Board.TilePosition(addBlackHole.BoardPosition.X, addBlackHole.BoardPosition.Y).X, this.Board.TilePosition(addBlackHole.BoardPosition.X, addBlackHole.BoardPosition.Y).Y);
            }
        }

        /// <summary>
        /// Returns a random jem type from 1 to 4 for Zen and TimeAttack (Next's upper bound is
        /// exclusive), and 0 for any other style. Each call seeds a new Random from the first eight
        /// hex digits of a fresh GUID rather than the clock, so calls made in quick succession do
        /// not repeat.
        /// </summary>
        public JemType StarterJemType()
        {
            Random random = new Random(Int32.Parse((Guid.NewGuid().ToString()).Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
            int lookingForType = 0;
            switch(this.GameStyle)
            {
                case JemboreeGameType.Zen :
                case JemboreeGameType.TimeAttack :
                    lookingForType = random.Next(1, 5);
                    break;
                default :
                    break;
            }
            return (JemType)lookingForType;
        }

        /// <summary>
        /// Picks the type of a new held jem by rolling 0 to 1000 (1001 values) against the current
        /// level's table. Each level block tests this.level, not the roll, so overwriting
        /// lookingForType cannot trigger a second table. A level outside 1 to 10 returns the raw
        /// roll cast to JemType.
        /// </summary>
        public JemType NewJem()
        {
            Random random = new Random(Int32.Parse((Guid.NewGuid().ToString()).Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
            int lookingForType = 0;
            lookingForType = random.Next(0, 1001);
            switch(this.GameStyle)
            {
                case JemboreeGameType.Zen :
                case JemboreeGameType.TimeAttack :
                    // Level 1: types 1 to 4, about a quarter each (rolls 0–250, 251–500, 501–750
                    // and 751–1000).
                    if (this.level == 1)
                    {
                        if (lookingForType <= 250)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 250 && lookingForType <= 500)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 500 && lookingForType <= 750)
                        {
                            lookingForType = 3;
                        }
                        else
                        {
                            lookingForType = 4;
                        }
                    }
                    // Levels 2 to 4: types 1 to 4 share the rolls up to 989, and type 9 takes
                    // 990–1000, 11 of the 1001 rolls.
                    if (this.level == 2)
                    {
                        if (lookingForType <= 248)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 248 && lookingForType <= 495)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 495 && lookingForType <= 743)
                        {
                            lookingForType = 3;
                        }
                        else if (lookingForType > 743 && lookingForType <= 989)
                        {
                            lookingForType = 4;
                        }
                        else
                        {
                            lookingForType = 9;
                        }
                    }
                    if (this.level == 3)
                    {
                        if (lookingForType <= 248)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 248 && lookingForType <= 495)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 495 && lookingForType <= 743)
                        {
                            lookingForType = 3;
                        }
                        else if (lookingForType > 743 && lookingForType <= 989)
                        {
                            lookingForType = 4;
                        }
                        else
                        {
                            lookingForType = 9;
                        }
                    }
                    if (this.level == 4)
                    {
                        if (lookingForType <= 248)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 248 && lookingForType <= 495)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 495 && lookingForType <= 743)
                        {
                            lookingForType = 3;
                        }
                        else if (lookingForType > 743 && lookingForType <= 989)
                        {
                            lookingForType = 4;
                        }
                        else
                        {
                            lookingForType = 9;
                        }
                    }
                    // Level 5 adds type 5; types 1 to 5 take about a fifth each of the rolls up to
                    // 980, and type 9 takes 981–1000, 20 rolls.
                    if (this.level == 5)
                    {
                        if (lookingForType <= 196)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 196 && lookingForType <= 392)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 392 && lookingForType <= 588)
                        {
                            lookingForType = 3;
                        }
                        else if (lookingForType > 588 && lookingForType <= 784)
                        {
                            lookingForType = 4;
                        }
                        else if (lookingForType > 784 && lookingForType <= 980)
                        {
                            lookingForType = 5;
                        }
                        else
                        {
                            lookingForType = 9;
                        }
                    }
                    // Levels 6 and 7 add type 6, level 8 adds type 7, and levels 9 and 10 add type
                    // 8. Each splits the rolls up to 980 roughly evenly, and type 9 keeps
                    // 981–1000.
                    if (this.level == 6)
                    {
                        if (lookingForType <= 164)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 164 && lookingForType <= 328)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 328 && lookingForType <= 491)
                        {
                            lookingForType = 3;
                        }
                        else if (lookingForType > 491 && lookingForType <= 654)
                        {
                            lookingForType = 4;
                        }
                        else if (lookingForType > 654 && lookingForType <= 817)
                        {
                            lookingForType = 5;
                        }
                        else if (lookingForType > 817 && lookingForType <= 980)
                        {
                            lookingForType = 6;
                        }
                        else
                        {
                            lookingForType = 9;
                        }
                    }
                    if (this.level == 7)
                    {
                        if (lookingForType <= 164)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 164 && lookingForType <= 328)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 328 && lookingForType <= 491)
                        {
                            lookingForType = 3;
                        }
                        else if (lookingForType > 491 && lookingForType <= 654)
                        {
                            lookingForType = 4;
                        }
                        else if (lookingForType > 654 && lookingForType <= 817)
                        {
                            lookingForType = 5;
                        }
                        else if (lookingForType > 817 && lookingForType <= 980)
                        {
                            lookingForType = 6;
                        }
                        else
                        {
                            lookingForType = 9;
                        }
                    }
                    if (this.level == 8)
                    {
                        if (lookingForType <= 140)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 140 && lookingForType <= 280)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 280 && lookingForType <= 420)
                        {
                            lookingForType = 3;
                        }
                        else if (lookingForType > 420 && lookingForType <= 560)
                        {
                            lookingForType = 4;
                        }
                        else if (lookingForType > 560 && lookingForType <= 700)
                        {
                            lookingForType = 5;
                        }
                        else if (lookingForType > 700 && lookingForType <= 840)
                        {
                            lookingForType = 6;
                        }
                        else if (lookingForType > 840 && lookingForType <= 980)
                        {
                            lookingForType = 7;
                        }
                        else
                        {
                            lookingForType = 9;
                        }
                    }
                    if (this.level == 9)
                    {
                        if (lookingForType <= 122)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 122 && lookingForType <= 244)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 244 && lookingForType <= 366)
                        {
                            lookingForType = 3;
                        }
                        else if (lookingForType > 366 && lookingForType <= 488)
                        {
                            lookingForType = 4;
                        }
                        else if (lookingForType > 488 && lookingForType <= 611)
                        {
                            lookingForType = 5;
                        }
                        else if (lookingForType > 611 && lookingForType <= 734)
                        {
                            lookingForType = 6;
                        }
                        else if (lookingForType > 734 && lookingForType <= 857)
                        {
                            lookingForType = 7;
                        }
                        else if (lookingForType > 857 && lookingForType <= 980)
                        {
                            lookingForType = 8;
                        }
                        else
                        {
                            lookingForType = 9;
                        }
                    }
                    if (this.level == 10)
                    {
                        if (lookingForType <= 122)
                        {
                            lookingForType = 1;
                        }
                        else if (lookingForType > 122 && lookingForType <= 244)
                        {
                            lookingForType = 2;
                        }
                        else if (lookingForType > 244 && lookingForType <= 366)
                        {
                            lookingForType = 3;
                        }
                        else if (lookingForType > 366 && lookingForType <= 488)
                        {
                            lookingForType = 4;
                        }
                        else if (lookingForType > 488 && lookingForType <= 611)
                        {
                            lookingForType = 5;
                        }
                        else if (lookingForType > 611 && lookingForType <= 734)
                        {
                            lookingForType = 6;
                        }
                        else if (lookingForType > 734 && lookingForType <= 857)
                        {
                            lookingForType = 7;
                        }
                        else if (lookingForType > 857 && lookingForType <= 980)
                        {
                            lookingForType = 8;
                        }
                        else
                        {
                            lookingForType = 9;
                        }
                    }
                    break;
                default :
                    break;
            }
            return (JemType)lookingForType;
        }

        /// <summary>
        /// Refills the held group after a placement, choosing which slots get new jems from a roll
        /// of 0 to 1000. The possible shapes are slot 0 alone, a top pair (0, 1), a diagonal pair
        /// (0, 3), an L of three (0, 1, 2) or, at level 10, all four. Higher levels make the
        /// multi-jem shapes more likely.
        /// </summary>
        private void NewCursorPlacmentJemGroup()
        {
            Random random = new Random(Int32.Parse((Guid.NewGuid().ToString()).Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
            int lookingForType = 0;
            lookingForType = random.Next(0, 1001);
            switch (GameStyle)
            {
                case JemboreeGameType.Zen :
                case JemboreeGameType.TimeAttack :
                    switch(this.level)
                    {
                        // Level 1 always gives one jem. Level 2 gives the top pair on rolls
                        // 801–1000 (200 of 1001); level 3 gives it on 501–1000.
                        case 1 :
                            this.JemPlacementGroupJem(0);
                            break;
                        case 2 :
                            if (lookingForType <= 800)
                            {
                                this.JemPlacementGroupJem(0);
                            }
                            else
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                            }
                            break;
                        case 3 :
                            if (lookingForType <= 500)
                            {
                                this.JemPlacementGroupJem(0);
                            }
                            else
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                            }
                            break;
                        // Levels 4 to 6: a single jem on 0–400, the top pair on 401–700, and the
                        // diagonal pair on 701–1000.
                        case 4 :
                            if (lookingForType <= 400)
                            {
                                this.JemPlacementGroupJem(0);
                            }
                            else if (lookingForType > 400 && lookingForType <= 700)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                            }
                            else
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(3);
                            }
                            break;
                        case 5 :
                            if (lookingForType <= 400)
                            {
                                this.JemPlacementGroupJem(0);
                            }
                            else if (lookingForType > 400 && lookingForType <= 700)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                            }
                            else
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(3);
                            }
                            break;
                        case 6 :
                            if (lookingForType <= 400)
                            {
                                this.JemPlacementGroupJem(0);
                            }
                            else if (lookingForType > 400 && lookingForType <= 700)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                            }
                            else
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(3);
                            }
                            break;
                        // Levels 7 to 9 add the L shape for the highest rolls: 951–1000 at level
                        // 7, and 901–1000 at levels 8 and 9.
                        case 7 :
                            if (lookingForType <= 350)
                            {
                                this.JemPlacementGroupJem(0);
                            }
                            else if (lookingForType > 350 && lookingForType <= 650)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                            }
                            else if (lookingForType > 650 && lookingForType <= 950)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(3);
                            }
                            else
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                                this.JemPlacementGroupJem(2);
                            }
                            break;
                        case 8 :
                            if (lookingForType <= 300)
                            {
                                this.JemPlacementGroupJem(0);
                            }
                            else if (lookingForType > 300 && lookingForType <= 600)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                            }
                            else if (lookingForType > 600 && lookingForType <= 900)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(3);
                            }
                            else
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                                this.JemPlacementGroupJem(2);
                            }
                            break;
                        case 9 :
                            if (lookingForType <= 300)
                            {
                                this.JemPlacementGroupJem(0);
                            }
                            else if (lookingForType > 300 && lookingForType <= 600)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                            }
                            else if (lookingForType > 600 && lookingForType <= 900)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(3);
                            }
                            else
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                                this.JemPlacementGroupJem(2);
                            }
                            break;
                        // Level 10: single on 0–300, top pair on 301–525, diagonal on 526–750, L
                        // on 751–975, and the full group on 976–1000 (25 rolls).
                        case 10 :
                            if (lookingForType <= 300)
                            {
                                this.JemPlacementGroupJem(0);
                            }
                            else if (lookingForType > 300 && lookingForType <= 525)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                            }
                            else if (lookingForType > 525 && lookingForType <= 750)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(3);
                            }
                            else if (lookingForType > 750 && lookingForType <= 975)
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                                this.JemPlacementGroupJem(2);
                            }
                            else
                            {
                                this.JemPlacementGroupJem(0);
                                this.JemPlacementGroupJem(1);
                                this.JemPlacementGroupJem(2);
                                this.JemPlacementGroupJem(3);
                            }
                            break;
                        default :
                            this.JemPlacementGroupJem(0);
                            break;
                    }
                    break;
                default :
                    break;
            }            
        }

        /// <summary>
        /// Creates one new held jem of a NewJem type in the given slot, at its footprint cell: 0 at
        /// the cursor cell, 1 one right, 2 one down, and any other value at slot 3, diagonally
        /// down-right. It starts on its tile rather than moving in, at layer 10 above the board.
        /// Callers pass 0 to 3, since position also indexes Jems directly.
        /// </summary>
        private void JemPlacementGroupJem(int position)
        {
            if (position == 0)
            {
                JemPlacementGroup[0].Jems[0] = new Jem(this.Owner, this.NewJem(), this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y), new IVector2(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y));
            }
            else if (position == 1)
            {
                JemPlacementGroup[0].Jems[1] = new Jem(this.Owner, this.NewJem(), this.Board.TilePosition(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y), new IVector2(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y));
            }
            else if (position == 2)
            {
                JemPlacementGroup[0].Jems[2] = new Jem(this.Owner, this.NewJem(), this.Board.TilePosition(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y + 1), new IVector2(this.Cursor.BoardPosition.X, this.Cursor.BoardPosition.Y + 1));
            }
            else
            {
                JemPlacementGroup[0].Jems[3] = new Jem(this.Owner, this.NewJem(), this.Board.TilePosition(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y + 1), new IVector2(this.Cursor.BoardPosition.X + 1, this.Cursor.BoardPosition.Y + 1));
            }
            JemPlacementGroup[0].Jems[position].Layer = 10;
        }

        /// <summary>
        /// Answers whether the group fits anywhere. For each anchor cell with room for a 2x2
        /// footprint, it asks JemboreeTestGroup to test all four slots. This repeats after one and
        /// two calls to Rotate, three passes in all. The result checks let the remaining loops fall
        /// through once a fit is found.
        /// </summary>
        private bool ValidPlaceLocationExists(JemboreeJemPlacementGroup group)
        {
            bool result = false;
            JemboreeTestGroup test = new JemboreeTestGroup(this, group);
            for (int rotate = 1; rotate <= 3; rotate++)
            {
                if (!result)
                {
                    // Anchors run up to BoardSize - 2, so the +1 cells stay on the board.
                    for (int x = 0; x < this.BoardSize.X - 1; x++)
                    {
                        if (!result)
                        {
                            for (int y = 0; y < this.BoardSize.Y - 1; y++)
                            {
                                if (!result)
                                {
                                    if (test.TestJemLocation(0, x, y))
                                    {
                                        if (test.TestJemLocation(1, x + 1, y))
                                        {
                                            if (test.TestJemLocation(2, x, y + 1))
                                            {
                                                if (test.TestJemLocation(3, x + 1, y + 1))
                                                {
                                                    result = true;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Rotate runs after every pass, including the last; the test group is local and is
                // discarded afterwards.
                test.Rotate();
            }
            return result;
        }

        /// <summary>
        /// Queues the JemboreePauseMenu scene for PlayerAlpha on controller 0 and moves this
        /// controller's scene from that player's active list to its inactive list. The flag passed
        /// to the menu is true only for Zen games.
        /// </summary>
        private void PauseMenu()
        {
            List<Player> pauseMenuPlayer = new List<Player>();
            pauseMenuPlayer.Add(PlayerManager.PlayerAlpha);
            List<int> pauseMenuPlayerController = new List<int>();
            pauseMenuPlayerController.Add(0);
            bool isZenGame = true;
            if (this.GameStyle == JemboreeGameType.TimeAttack)
            {
                isZenGame = false;
            }
            if (this.GameStyle != JemboreeGameType.Zen)
            {
                isZenGame = false;
            }
            SceneToLoad scene = new SceneToLoad("JemboreePauseMenu", pauseMenuPlayer, pauseMenuPlayerController, isZenGame);
            GameManager.ScenesToLoad.Add(scene);

            PlayerManager.PlayerAlpha.InactiveScenes.Add(this.Owner);
            PlayerManager.PlayerAlpha.ActiveScenes.Remove(this.Owner);
        }

        /// <summary>
        /// Maps a saved type name back to JemType; any unrecognised name falls back to BlueSquare.
        /// The restoring constructor filters out "None" before calling this.
        /// </summary>
        public JemType StringToJemType(string jemType)
        {
            switch (jemType)
            {
                case "BlueSquare" :
                    return JemType.BlueSquare;
                case "GreenCircle" :
                    return JemType.GreenCircle;
                case "RedDiamond":
                    return JemType.RedDiamond;
                case "PurpleHexagon":
                    return JemType.PurpleHexagon;
                case "TealTriangle":
                    return JemType.TealTriangle;
                case "OrangeOctagon":
                    return JemType.OrangeOctagon;
                case "GoldStar":
                    return JemType.GoldStar;
                case "SilverMoon":
                    return JemType.SilverMoon;
                case "MultiCompass":
                    return JemType.MultiCompass;
                case "BlackHole":
                    return JemType.BlackHole;
                default :
                    return JemType.BlueSquare;
            }
        }
    }
}
