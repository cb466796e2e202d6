/*
 * Polls the keyboard and four gamepads once per game update and keeps both the current and the
 * previous reading in static fields, so any code can ask whether a key or button is down, up,
 * newly pressed or newly released without holding a reference to the component. Update first saves
 * every old reading, then polls new ones, then turns each analog stick into four on/off direction
 * flags using two thresholds, so a stick resting near one threshold does not flicker.
 * ButtonPressed reads those flags for left-stick directions and the raw gamepad state for
 * everything else. ButtonProcessingUpdate is called separately and polls nothing; it rebuilds
 * lists of the names of held keys and buttons from whatever Update stored last.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using System.Collections.Generic;

namespace MRPG.Input
{
    /// <summary>
    /// A game component whose Update has to run once per frame before game code queries input. All
    /// its state is static, so the constructor of any later instance reassigns the shared arrays
    /// and resets every flag and reading for all callers.
    /// </summary>
    public class InputManager : GameComponent
    {
        /// <summary>
        /// Deflection at or beyond which a direction flag turns on. Because it is public and
        /// static, a change applies to every player and both sticks from the next Update onward.
        /// </summary>
        public static float ThumbstickButtonDeadZoneOn = 0.55f;
        /// <summary>
        /// Deflection at or inside which a direction flag turns off. A value between 0.4 and 0.55
        /// passes neither test and leaves the flag as it was. For example, Y rises to 0.6 and Up
        /// turns on, drops to 0.5 and Up stays on, then drops to 0.35 and Up turns off.
        /// </summary>
        public static float ThumbstickButtonDeadZoneOff = 0.4f;

        /// <summary>
        /// Holds the names, from Keys.ToString, of held keys that KeyDown finds.
        /// ButtonProcessingUpdate swaps in an empty list before refilling it. Any other KeyDown
        /// call also appends here, so a name can appear more than once.
        /// </summary>
        public static List<string> KeyStatesList = new List<string>();
        /// <summary>
        /// These are the per-player lists of held button names, filled by ButtonDown in the same
        /// way as KeyStatesList and chosen by PlayerIndex One to Four.
        /// </summary>
        public static List<string> PlayerOneGamePadeStateList = new List<string>();
        public static List<string> PlayerTwoGamePadeStateList = new List<string>();
        public static List<string> PlayerThreeGamePadeStateList = new List<string>();
        public static List<string> PlayerFourGamePadeStateList = new List<string>();

        //State Representations
        private static KeyboardState keyboardState;
        /// <summary>
        /// Holds the reading from the previous Update, which KeyPressed and KeyReleased compare
        /// with keyboardState. Update copies keyboardState into it before polling, so the
        /// constructor's reading becomes the first previous state.
        /// </summary>
        private static KeyboardState lastKeyboardState;
        /// <summary>
        /// Has four entries indexed by (int)PlayerIndex, from 0 for One through 3 for Four. Every
        /// query indexes it directly, so a PlayerIndex outside that range throws
        /// IndexOutOfRangeException.
        /// </summary>
        private static GamePadState[] gamePadStates;
        /// <summary>
        /// This array is kept separate from gamePadStates and filled by Clone. Because GamePadState
        /// is a struct, the clone holds copies that later polling into gamePadStates does not
        /// overwrite.
        /// </summary>
        private static GamePadState[] lastGamePadStates;
        /// <summary>
        /// The array properties hand out the arrays themselves. A caller writing into GamePadStates
        /// or LastGamePadStates therefore changes what every other query sees.
        /// </summary>
        public static KeyboardState KeyboardState { get { return keyboardState; } }
        public static KeyboardState LastKeyboardState { get { return lastKeyboardState; } }
        public static GamePadState[] GamePadStates { get { return gamePadStates; } }
        public static GamePadState[] LastGamePadStates { get { return lastGamePadStates; } }

        //Thumbstick Button Representations
        private static bool[] leftThumbStickUpButton;
        /// <summary>
        /// Each of these flag arrays has one entry per player, set by GetThumbstickButton. An entry
        /// is true while that stick direction counts as held under the on/off thresholds.
        /// </summary>
        private static bool[] leftThumbStickDownButton;
        private static bool[] leftThumbStickLeftButton;
        private static bool[] leftThumbStickRightButton;

        private static bool[] leftThumbStick8UpButton;
        private static bool[] leftThumbStick8DownButton;
        private static bool[] leftThumbStick8LeftButton;
        private static bool[] leftThumbStick8RightButton;
        private static bool[] leftThumbStick8UpLeftButton;
        private static bool[] leftThumbStick8UpRightButton;
        private static bool[] leftThumbStick8DownLeftButton;
        private static bool[] leftThumbStick8DownRightButton;

        /// <summary>
        /// Copies of the left-stick flags from the previous Update. ButtonPressed compares them
        /// with the current flags to find the frame on which a flag turned on.
        /// </summary>
        private static bool[] lastLeftThumbStickUpButton;
        private static bool[] lastLeftThumbStickDownButton;
        private static bool[] lastLeftThumbStickLeftButton;
        private static bool[] lastLeftThumbStickRightButton;

        private static bool[] lastLeftThumbStick8UpButton;
        private static bool[] lastLeftThumbStick8DownButton;
        private static bool[] lastLeftThumbStick8LeftButton;
        private static bool[] lastLeftThumbStick8RightButton;
        private static bool[] lastLeftThumbStick8UpLeftButton;
        private static bool[] lastLeftThumbStick8UpRightButton;
        private static bool[] lastLeftThumbStick8DownLeftButton;
        private static bool[] lastLeftThumbStick8DownRightButton;

        /// <summary>
        /// The same per-player direction flags for the right stick, with their previous-frame
        /// copies below, kept in step by Update.
        /// </summary>
        private static bool[] rightThumbStickUpButton;
        private static bool[] rightThumbStickDownButton;
        private static bool[] rightThumbStickLeftButton;
        private static bool[] rightThumbStickRightButton;

        private static bool[] rightThumbStick8UpButton;
        private static bool[] rightThumbStick8DownButton;
        private static bool[] rightThumbStick8LeftButton;
        private static bool[] rightThumbStick8RightButton;
        private static bool[] rightThumbStick8UpLeftButton;
        private static bool[] rightThumbStick8UpRightButton;
        private static bool[] rightThumbStick8DownLeftButton;
        private static bool[] rightThumbStick8DownRightButton;

        private static bool[] lastRightThumbStickUpButton;
        private static bool[] lastRightThumbStickDownButton;
        private static bool[] lastRightThumbStickLeftButton;
        private static bool[] lastRightThumbStickRightButton;

        private static bool[] lastRightThumbStick8UpButton;
        private static bool[] lastRightThumbStick8DownButton;
        private static bool[] lastRightThumbStick8LeftButton;
        private static bool[] lastRightThumbStick8RightButton;
        private static bool[] lastRightThumbStick8UpLeftButton;
        private static bool[] lastRightThumbStick8UpRightButton;
        private static bool[] lastRightThumbStick8DownLeftButton;
        private static bool[] lastRightThumbStick8DownRightButton;

        private List<MRPGObject> ControlHierarchy;

        /// <summary>
        /// Takes the first readings so that queries made before the first Update see real device
        /// state. lastGamePadStates starts as a copy of that same reading, so no button counts as
        /// newly pressed or released at start-up.
        /// </summary>
        public InputManager(Game game)
            : base(game)
        {
            keyboardState = Keyboard.GetState();
            gamePadStates = new GamePadState[4];
            gamePadStates[(int)PlayerIndex.One] = GamePad.GetState(PlayerIndex.One);
            gamePadStates[(int)PlayerIndex.Two] = GamePad.GetState(PlayerIndex.Two);
            gamePadStates[(int)PlayerIndex.Three] = GamePad.GetState(PlayerIndex.Three);
            gamePadStates[(int)PlayerIndex.Four] = GamePad.GetState(PlayerIndex.Four);
            // Clone is used rather than assignment. If both fields shared one array, the next poll
            // would overwrite the previous entries as well, and ButtonPressed and ButtonReleased
            // could never see a change.
            lastGamePadStates = (GamePadState[])gamePadStates.Clone();

            // Only the four-direction flags and their previous copies are allocated here, one slot
            // per player in each array.
            leftThumbStickUpButton = new bool[4];
            leftThumbStickDownButton = new bool[4];
            leftThumbStickLeftButton = new bool[4];
            leftThumbStickRightButton = new bool[4];

            lastLeftThumbStickUpButton = new bool[4];
            lastLeftThumbStickDownButton = new bool[4];
            lastLeftThumbStickLeftButton = new bool[4];
            lastLeftThumbStickRightButton = new bool[4];

            rightThumbStickUpButton = new bool[4];
            rightThumbStickDownButton = new bool[4];
            rightThumbStickLeftButton = new bool[4];
            rightThumbStickRightButton = new bool[4];

            lastRightThumbStickUpButton = new bool[4];
            lastRightThumbStickDownButton = new bool[4];
            lastRightThumbStickLeftButton = new bool[4];
            lastRightThumbStickRightButton = new bool[4];

            // Every flag starts off, both current and previous. A stick already pushed past 0.55
            // at start-up therefore turns its flag on in the first Update, and ButtonPressed
            // reports it as a press on that frame.
            for (int i = 0; i <= 3; i++)
            {
                leftThumbStickUpButton[i] = false;
                leftThumbStickDownButton[i] = false;
                leftThumbStickLeftButton[i] = false;
                leftThumbStickRightButton[i] = false;

                lastLeftThumbStickUpButton[i] = false;
                lastLeftThumbStickDownButton[i] = false;
                lastLeftThumbStickLeftButton[i] = false;
                lastLeftThumbStickRightButton[i] = false;

                rightThumbStickUpButton[i] = false;
                rightThumbStickDownButton[i] = false;
                rightThumbStickLeftButton[i] = false;
                rightThumbStickRightButton[i] = false;

                lastRightThumbStickUpButton[i] = false;
                lastRightThumbStickDownButton[i] = false;
                lastRightThumbStickLeftButton[i] = false;
                lastRightThumbStickRightButton[i] = false;
            }
        }
        /// <summary>
        /// Only defers to the base initialization; all set-up happens in the constructor.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Order matters here. Every previous value is saved from the current one before any new
        /// reading replaces it. Polling first would make previous and current equal and hide every
        /// press and release.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            //Update Last States First
            lastKeyboardState = keyboardState;
            keyboardState = Keyboard.GetState();
            // Cloned for the same reason as in the constructor, so the new poll below leaves these
            // saved entries untouched.
            lastGamePadStates = (GamePadState[])gamePadStates.Clone();
            // Flags are copied into their previous arrays before the GetThumbstickButton calls
            // below recompute them from the fresh stick values.
            for (int i = 0; i <= 3; i++)
            {
                lastLeftThumbStickUpButton[i] = leftThumbStickUpButton[i];
                lastLeftThumbStickDownButton[i] = leftThumbStickDownButton[i];
                lastLeftThumbStickLeftButton[i] = leftThumbStickLeftButton[i];
                lastLeftThumbStickRightButton[i] = leftThumbStickRightButton[i];

                lastRightThumbStickUpButton[i] = rightThumbStickUpButton[i];
                lastRightThumbStickDownButton[i] = rightThumbStickDownButton[i];
                lastRightThumbStickLeftButton[i] = rightThumbStickLeftButton[i];
                lastRightThumbStickRightButton[i] = rightThumbStickRightButton[i];
            }

            //Update Current States
            gamePadStates[(int)PlayerIndex.One] = GamePad.GetState(PlayerIndex.One);
            gamePadStates[(int)PlayerIndex.Two] = GamePad.GetState(PlayerIndex.Two);
            gamePadStates[(int)PlayerIndex.Three] = GamePad.GetState(PlayerIndex.Three);
            gamePadStates[(int)PlayerIndex.Four] = GamePad.GetState(PlayerIndex.Four);

            //Update Left Thumbstick Buttons
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.One, ThumbstickDirection4.Up);
            // Each GetThumbstickButton call updates one flag from the newly stored stick position.
            // With 4 players, 2 sticks and 4 directions, this makes 32 calls. They must follow the
            // polling above, or the flags would trail the readings by one frame.
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.One, ThumbstickDirection4.Down);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.One, ThumbstickDirection4.Left);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.One, ThumbstickDirection4.Right);

            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Two, ThumbstickDirection4.Up);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Two, ThumbstickDirection4.Down);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Two, ThumbstickDirection4.Left);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Two, ThumbstickDirection4.Right);

            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Three, ThumbstickDirection4.Up);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Three, ThumbstickDirection4.Down);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Three, ThumbstickDirection4.Left);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Three, ThumbstickDirection4.Right);

            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Four, ThumbstickDirection4.Up);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Four, ThumbstickDirection4.Down);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Four, ThumbstickDirection4.Left);
            GetThumbstickButton(ControllerSide.Left, PlayerIndex.Four, ThumbstickDirection4.Right);

            //Update Right Thumbstick Buttons
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.One, ThumbstickDirection4.Up);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.One, ThumbstickDirection4.Down);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.One, ThumbstickDirection4.Left);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.One, ThumbstickDirection4.Right);

            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Two, ThumbstickDirection4.Up);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Two, ThumbstickDirection4.Down);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Two, ThumbstickDirection4.Left);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Two, ThumbstickDirection4.Right);

            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Three, ThumbstickDirection4.Up);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Three, ThumbstickDirection4.Down);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Three, ThumbstickDirection4.Left);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Three, ThumbstickDirection4.Right);

            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Four, ThumbstickDirection4.Up);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Four, ThumbstickDirection4.Down);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Four, ThumbstickDirection4.Left);
            GetThumbstickButton(ControllerSide.Right, PlayerIndex.Four, ThumbstickDirection4.Right);

            base.Update(gameTime);
        }

        /// <summary>
        /// This method is static and is not called from Update, so the caller decides when it runs.
        /// It checks only the keys and buttons named below; other held keys never appear in the
        /// lists. Running it before Update in a frame reports the previous frame's state.
        /// </summary>
        public static void ButtonProcessingUpdate()
        {
            // A fresh list drops the names from the last call. KeyDown appends to whichever list
            // this field holds, so the swap must come before the checks.
            KeyStatesList = new List<string>();
            //Checking Keyboard States
            //Arrow Keys
            KeyDown(Keys.Up);
            KeyDown(Keys.Down);
            KeyDown(Keys.Left);
            KeyDown(Keys.Right);

            //NumPad
            KeyDown(Keys.NumPad0);
            KeyDown(Keys.NumPad1);
            KeyDown(Keys.NumPad2);
            KeyDown(Keys.NumPad3);
            KeyDown(Keys.NumPad4);
            KeyDown(Keys.NumPad5);
            KeyDown(Keys.NumPad6);
            KeyDown(Keys.NumPad7);
            KeyDown(Keys.NumPad8);
            KeyDown(Keys.NumPad9);
            KeyDown(Keys.Add);
            KeyDown(Keys.Subtract);
            KeyDown(Keys.Multiply);
            KeyDown(Keys.Divide);

            //ABC
            KeyDown(Keys.A);
            KeyDown(Keys.B);
            KeyDown(Keys.C);
            KeyDown(Keys.D);
            KeyDown(Keys.E);
            KeyDown(Keys.F);
            KeyDown(Keys.G);
            KeyDown(Keys.H);
            KeyDown(Keys.I);
            KeyDown(Keys.J);
            KeyDown(Keys.K);
            KeyDown(Keys.L);
            KeyDown(Keys.M);
            KeyDown(Keys.N);
            KeyDown(Keys.O);
            KeyDown(Keys.P);
            KeyDown(Keys.Q);
            KeyDown(Keys.R);
            KeyDown(Keys.S);
            KeyDown(Keys.T);
            KeyDown(Keys.U);
            KeyDown(Keys.V);
            KeyDown(Keys.W);
            KeyDown(Keys.X);
            KeyDown(Keys.Y);
            KeyDown(Keys.Z);

            //Spacebar
            KeyDown(Keys.Space);

            // Each player's list is replaced just before that player's checks. Names found for one
            // player never carry over into another player's list or into the next call.
            PlayerOneGamePadeStateList = new List<string>();

            //Checking Player One Gamepad States
            try
            {
                //DPad
                ButtonDown(Buttons.DPadUp, PlayerIndex.One);
                ButtonDown(Buttons.DPadDown, PlayerIndex.One);
                ButtonDown(Buttons.DPadLeft, PlayerIndex.One);
                ButtonDown(Buttons.DPadRight, PlayerIndex.One);

                //Buttons A-Y
                ButtonDown(Buttons.A, PlayerIndex.One);
                ButtonDown(Buttons.B, PlayerIndex.One);
                ButtonDown(Buttons.X, PlayerIndex.One);
                ButtonDown(Buttons.Y, PlayerIndex.One);

                //Start and Back
                ButtonDown(Buttons.Start, PlayerIndex.One);
                ButtonDown(Buttons.Back, PlayerIndex.One);

                //Bumpers
                ButtonDown(Buttons.LeftShoulder, PlayerIndex.One);
                ButtonDown(Buttons.RightShoulder, PlayerIndex.One);

                //Trigger "Buttons"
                ButtonDown(Buttons.LeftTrigger, PlayerIndex.One);
                ButtonDown(Buttons.RightTrigger, PlayerIndex.One);

                //Left Thumbstick Buttons and Click
                ButtonDown(Buttons.LeftThumbstickUp, PlayerIndex.One);
                // These thumbstick-direction checks use the gamepad state's own IsButtonDown. They
                // do not read the flags that Update computes with ThumbstickButtonDeadZoneOn and
                // ThumbstickButtonDeadZoneOff.
                ButtonDown(Buttons.LeftThumbstickDown, PlayerIndex.One);
                ButtonDown(Buttons.LeftThumbstickLeft, PlayerIndex.One);
                ButtonDown(Buttons.LeftThumbstickRight, PlayerIndex.One);
                ButtonDown(Buttons.LeftStick, PlayerIndex.One);

                //Right Thumbstick Buttons and Click
                ButtonDown(Buttons.RightThumbstickUp, PlayerIndex.One);
                ButtonDown(Buttons.RightThumbstickDown, PlayerIndex.One);
                ButtonDown(Buttons.RightThumbstickLeft, PlayerIndex.One);
                ButtonDown(Buttons.RightThumbstickRight, PlayerIndex.One);
                ButtonDown(Buttons.RightStick, PlayerIndex.One);
            }
            catch
            {
            }
            // The empty catch above swallows any exception from player one's checks. The checks
            // after the failing call are skipped, and that list keeps the names found so far.
            // Player two's block still runs, and the same holds for each later player.
            PlayerTwoGamePadeStateList = new List<string>();
            //Checking Player Two Gamepad States
            try
            {
                //DPad
                ButtonDown(Buttons.DPadUp, PlayerIndex.Two);
                ButtonDown(Buttons.DPadDown, PlayerIndex.Two);
                ButtonDown(Buttons.DPadLeft, PlayerIndex.Two);
                ButtonDown(Buttons.DPadRight, PlayerIndex.Two);

                //Buttons A-Y
                ButtonDown(Buttons.A, PlayerIndex.Two);
                ButtonDown(Buttons.B, PlayerIndex.Two);
                ButtonDown(Buttons.X, PlayerIndex.Two);
                ButtonDown(Buttons.Y, PlayerIndex.Two);

                //Start and Back
                ButtonDown(Buttons.Start, PlayerIndex.Two);
                ButtonDown(Buttons.Back, PlayerIndex.Two);

                //Bumpers
                ButtonDown(Buttons.LeftShoulder, PlayerIndex.Two);
                ButtonDown(Buttons.RightShoulder, PlayerIndex.Two);

                //Trigger "Buttons"
                ButtonDown(Buttons.LeftTrigger, PlayerIndex.Two);
                ButtonDown(Buttons.RightTrigger, PlayerIndex.Two);

                //Left Thumbstick Buttons and Click
                ButtonDown(Buttons.LeftThumbstickUp, PlayerIndex.Two);
                ButtonDown(Buttons.LeftThumbstickDown, PlayerIndex.Two);
                ButtonDown(Buttons.LeftThumbstickLeft, PlayerIndex.Two);
                ButtonDown(Buttons.LeftThumbstickRight, PlayerIndex.Two);
                ButtonDown(Buttons.LeftStick, PlayerIndex.Two);

                //Right Thumbstick Buttons and Click
                ButtonDown(Buttons.RightThumbstickUp, PlayerIndex.Two);
                ButtonDown(Buttons.RightThumbstickDown, PlayerIndex.Two);
                ButtonDown(Buttons.RightThumbstickLeft, PlayerIndex.Two);
                ButtonDown(Buttons.RightThumbstickRight, PlayerIndex.Two);
                ButtonDown(Buttons.RightStick, PlayerIndex.Two);
            }
            catch
            {
            }
            PlayerThreeGamePadeStateList = new List<string>();
            //Checking Player Three Gamepad States
            try
            {
                //DPad
                ButtonDown(Buttons.DPadUp, PlayerIndex.Three);
                ButtonDown(Buttons.DPadDown, PlayerIndex.Three);
                ButtonDown(Buttons.DPadLeft, PlayerIndex.Three);
                ButtonDown(Buttons.DPadRight, PlayerIndex.Three);

                //Buttons A-Y
                ButtonDown(Buttons.A, PlayerIndex.Three);
                ButtonDown(Buttons.B, PlayerIndex.Three);
                ButtonDown(Buttons.X, PlayerIndex.Three);
                ButtonDown(Buttons.Y, PlayerIndex.Three);

                //Start and Back
                ButtonDown(Buttons.Start, PlayerIndex.Three);
                ButtonDown(Buttons.Back, PlayerIndex.Three);

                //Bumpers
                ButtonDown(Buttons.LeftShoulder, PlayerIndex.Three);
                ButtonDown(Buttons.RightShoulder, PlayerIndex.Three);

                //Trigger "Buttons"
                ButtonDown(Buttons.LeftTrigger, PlayerIndex.Three);
                ButtonDown(Buttons.RightTrigger, PlayerIndex.Three);

                //Left Thumbstick Buttons and Click
                ButtonDown(Buttons.LeftThumbstickUp, PlayerIndex.Three);
                ButtonDown(Buttons.LeftThumbstickDown, PlayerIndex.Three);
                ButtonDown(Buttons.LeftThumbstickLeft, PlayerIndex.Three);
                ButtonDown(Buttons.LeftThumbstickRight, PlayerIndex.Three);
                ButtonDown(Buttons.LeftStick, PlayerIndex.Three);

                //Right Thumbstick Buttons and Click
                ButtonDown(Buttons.RightThumbstickUp, PlayerIndex.Three);
                ButtonDown(Buttons.RightThumbstickDown, PlayerIndex.Three);
                ButtonDown(Buttons.RightThumbstickLeft, PlayerIndex.Three);
                ButtonDown(Buttons.RightThumbstickRight, PlayerIndex.Three);
                ButtonDown(Buttons.RightStick, PlayerIndex.Three);
            }
            catch
            {
            }
            PlayerFourGamePadeStateList = new List<string>();
            //Checking Player Four Gamepad States
            try
            {
                //DPad
                ButtonDown(Buttons.DPadUp, PlayerIndex.Four);
                ButtonDown(Buttons.DPadDown, PlayerIndex.Four);
                ButtonDown(Buttons.DPadLeft, PlayerIndex.Four);
                ButtonDown(Buttons.DPadRight, PlayerIndex.Four);

                //Buttons A-Y
                ButtonDown(Buttons.A, PlayerIndex.Four);
                ButtonDown(Buttons.B, PlayerIndex.Four);
                ButtonDown(Buttons.X, PlayerIndex.Four);
                ButtonDown(Buttons.Y, PlayerIndex.Four);

                //Start and Back
                ButtonDown(Buttons.Start, PlayerIndex.Four);
                ButtonDown(Buttons.Back, PlayerIndex.Four);

                //Bumpers
                ButtonDown(Buttons.LeftShoulder, PlayerIndex.Four);
                ButtonDown(Buttons.RightShoulder, PlayerIndex.Four);

                //Trigger "Buttons"
                ButtonDown(Buttons.LeftTrigger, PlayerIndex.Four);
                ButtonDown(Buttons.RightTrigger, PlayerIndex.Four);

                //Left Thumbstick Buttons and Click
                ButtonDown(Buttons.LeftThumbstickUp, PlayerIndex.Four);
                ButtonDown(Buttons.LeftThumbstickDown, PlayerIndex.Four);
                ButtonDown(Buttons.LeftThumbstickLeft, PlayerIndex.Four);
                ButtonDown(Buttons.LeftThumbstickRight, PlayerIndex.Four);
                ButtonDown(Buttons.LeftStick, PlayerIndex.Four);

                //Right Thumbstick Buttons and Click
                ButtonDown(Buttons.RightThumbstickUp, PlayerIndex.Four);
                ButtonDown(Buttons.RightThumbstickDown, PlayerIndex.Four);
                ButtonDown(Buttons.RightThumbstickLeft, PlayerIndex.Four);
                ButtonDown(Buttons.RightThumbstickRight, PlayerIndex.Four);
                ButtonDown(Buttons.RightStick, PlayerIndex.Four);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Use this method to check if the indicated key was pressed this frame.
        /// </summary>
        public static bool KeyPressed(Keys key)
        {
            // Returns true only on the first frame a key is down, meaning down now and up in the
            // previous reading. Holding the key gives true once, then false until it is released
            // and pressed again.
            return (keyboardState.IsKeyDown(key) && lastKeyboardState.IsKeyUp(key));
        }

        /// <summary>
        /// Use this method to check if the indicated key is down this frame.
        /// </summary>
        public static bool KeyDown(Keys key)
        {
            #region Mirrored States
            // Side effect: every call that finds the key down appends its name to KeyStatesList,
            // whoever the caller is. Game code calling KeyDown directly also adds names, and
            // several calls in one frame add the same name several times.
            if (keyboardState.IsKeyDown(key))
            {
                KeyStatesList.Add(key.ToString());
            }
            #endregion

            // The return value is the same test, read again from the stored state, so it does not
            // depend on the list.
            return (keyboardState.IsKeyDown(key));
        }

        /// <summary>
        /// Use this method to check if the indicated key was released this frame.
        /// </summary>
        public static bool KeyReleased(Keys key)
        {
            // Returns true only on the single frame the key went from down to up between the
            // previous and current readings.
            return (keyboardState.IsKeyUp(key) && lastKeyboardState.IsKeyDown(key));
        }

        /// <summary>
        /// Use this method to check if the indicated key is up this frame
        /// </summary>
        public static bool KeyUp(Keys key)
        {
            return (keyboardState.IsKeyUp(key));
        }

        /// <summary>
        /// Use this method to clear the last state of the keyboard
        /// </summary>
        public static void KeybardClearLastState()
        {
            // Makes the previous reading equal the current one, so KeyPressed and KeyReleased
            // return false for every key until the next Update polls again. A key pressed this
            // frame is not reported again as pressed afterwards, and a key still held is not
            // reported as pressed on the next frame either.
            lastKeyboardState = keyboardState;
        }

        /// <summary>
        /// Use this method to check if the indicated button was pressed this frame.
        /// </summary>
        public static bool ButtonPressed(Buttons button, PlayerIndex index)
        {
            //Buttons Thumbstick Buttons
            if (button == Buttons.LeftThumbstickUp)
            {
                // The four left-stick directions use the flags from Update. The result is true
                // only when the flag is on now and was off after the previous Update. Right-stick
                // directions are not listed here, so they take the gamepad-state comparison
                // further down, like any other button.
                if (leftThumbStickUpButton[(int)index])
                {
                    return !(lastLeftThumbStickUpButton[(int)index]);
                }
                return false;
            }
            else if (button == Buttons.LeftThumbstickDown)
            {
                if (leftThumbStickDownButton[(int)index])
                {
                    return !(lastLeftThumbStickDownButton[(int)index]);
                }
                return false;
            }
            else if (button == Buttons.LeftThumbstickLeft)
            {
                if (leftThumbStickLeftButton[(int)index])
                {
                    return !(lastLeftThumbStickLeftButton[(int)index]);
                }
                return false;
            }
            else if (button == Buttons.LeftThumbstickRight)
            {
                if (leftThumbStickRightButton[(int)index])
                {
                    return !(lastLeftThumbStickRightButton[(int)index]);
                }
                return false;
            }


            //Normal Buttons
            else if (gamePadStates[(int)index].IsButtonDown(button))
            {
                // Reached only when the button is down in the current reading. The result is true
                // only if the same button was up in the reading saved at the start of Update.
                return lastGamePadStates[(int)index].IsButtonUp(button);
            }

            // The button is up now, so it cannot have been pressed on this frame.
            return false;
        }

        /// <summary>
        /// Use this method to check if the indicated button is down this frame.
        /// </summary>
        public static bool ButtonDown(Buttons button, PlayerIndex index)
        {
            #region Mirrored States
            // Like KeyDown, every call that finds the button down appends its name to the list for
            // that player, whether or not ButtonProcessingUpdate made the call.
            if (gamePadStates[(int)index].IsButtonDown(button))
            {
                // Picks the list by player. An index outside One to Four matches no case and adds
                // nothing here.
                switch (index)
                {
                    case PlayerIndex.One:
                        PlayerOneGamePadeStateList.Add(button.ToString());
                        break;
                    case PlayerIndex.Two:
                        PlayerTwoGamePadeStateList.Add(button.ToString());
                        break;
                    case PlayerIndex.Three:
                        PlayerThreeGamePadeStateList.Add(button.ToString());
                        break;
                    case PlayerIndex.Four:
                        PlayerFourGamePadeStateList.Add(button.ToString());
                        break;
                }
            }
            #endregion

            // The return value is the same test, read again from the stored state.
            return (gamePadStates[(int)index].IsButtonDown(button));
        }

        /// <summary>
        /// Use this method to check if the indicated button was released this frame.
        /// </summary>
        public static bool ButtonReleased(Buttons button, PlayerIndex index)
        {
            // Returns true only on the frame the button went from down to up. For thumbstick
            // directions it compares gamepad states and does not read the hysteresis flags.
            return (gamePadStates[(int)index].IsButtonUp(button) && lastGamePadStates[(int)index].IsButtonDown(button));
        }

        /// <summary>
        /// Use this method to check if the indicated button is up this frame.
        /// </summary>
        public static bool ButtonUp(Buttons button, PlayerIndex index)
        {
            return (gamePadStates[(int)index].IsButtonUp(button));
        }

        /// <summary>
        /// Returns the trigger value stored by the last Update, from 0 to 1. Any side other than
        /// Left gives the right trigger.
        /// </summary>
        public static float TriggerValue(ControllerSide trigger, PlayerIndex index)
        {
            if (trigger == ControllerSide.Left)
            {
                return gamePadStates[(int)index].Triggers.Left;
            }
            else
            {
                return gamePadStates[(int)index].Triggers.Right;
            }
        }

        /// <summary>
        /// Returns the stick position stored by the last Update, each axis from -1 to 1 with Y
        /// positive upward. Any side other than Left gives the right stick; the direction flags are
        /// built from these values.
        /// </summary>
        public static Vector2 ThumbstickValue(ControllerSide thumbstick, PlayerIndex index)
        {
            if (thumbstick == ControllerSide.Left)
            {
                return gamePadStates[(int)index].ThumbSticks.Left;
            }
            else
            {
                return gamePadStates[(int)index].ThumbSticks.Right;
            }
        }

        /// <summary>
        /// Internal method to check the thumbstick buttons
        /// </summary>
        private static void GetThumbstickButton(ControllerSide thumbstick, PlayerIndex index, ThumbstickDirection4 direction)
        {
            // Sets or clears one flag. It turns on when the axis passes the on threshold in that
            // direction, turns off when the axis comes back inside the off threshold, and
            // otherwise stays unchanged. Down and Left negate both thresholds, so Y at or below
            // -0.55 turns Down on and Y at or above -0.4 turns it off.
            switch (thumbstick)
            {
                case ControllerSide.Left:
                    switch (direction)
                    {
                        // Any other direction returns with no flag changed. Because this default
                        // and every case return, the end of the outer Left case cannot be reached,
                        // which lets C# accept it without a break before the Right case.
                        default: return;
                        case ThumbstickDirection4.Up:
                            // Worked example for player one's left Up: Y of 0.6 sets the flag, a
                            // later 0.5 fails both tests and keeps it on, and 0.35 clears it.
                            if (ThumbstickValue(thumbstick,index).Y >= ThumbstickButtonDeadZoneOn)
                            {
                                leftThumbStickUpButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick,index).Y <= ThumbstickButtonDeadZoneOff)
                            {
                                leftThumbStickUpButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection4.Down:
                            // Mirrors Up on negative Y. Y of -0.7 sets the flag, -0.45 keeps it,
                            // and -0.3 clears it.
                            if (ThumbstickValue(thumbstick, index).Y <= -ThumbstickButtonDeadZoneOn)
                            {
                                leftThumbStickDownButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick, index).Y >= -ThumbstickButtonDeadZoneOff)
                            {
                                leftThumbStickDownButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection4.Left:
                            // Uses negative X with the same mirrored thresholds as Down.
                            if (ThumbstickValue(thumbstick, index).X <= -ThumbstickButtonDeadZoneOn)
                            {
                                leftThumbStickLeftButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick, index).X >= -ThumbstickButtonDeadZoneOff)
                            {
                                leftThumbStickLeftButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection4.Right:
                            // Uses positive X with the same thresholds as Up.
                            if (ThumbstickValue(thumbstick, index).X >= ThumbstickButtonDeadZoneOn)
                            {
                                leftThumbStickRightButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick, index).X <= ThumbstickButtonDeadZoneOff)
                            {
                                leftThumbStickRightButton[(int)index] = false;
                            }
                            return;
                    }
                // Applies the same tests to the right stick and writes only the right-stick flags,
                // so the two sticks never affect each other's flags.
                case ControllerSide.Right:
                    switch (direction)
                    {
                        default: return;
                        case ThumbstickDirection4.Up:
                            if (ThumbstickValue(thumbstick, index).Y >= ThumbstickButtonDeadZoneOn)
                            {
                                rightThumbStickUpButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick, index).Y <= ThumbstickButtonDeadZoneOff)
                            {
                                rightThumbStickUpButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection4.Down:
                            if (ThumbstickValue(thumbstick, index).Y <= -ThumbstickButtonDeadZoneOn)
                            {
                                rightThumbStickDownButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick, index).Y >= -ThumbstickButtonDeadZoneOff)
                            {
                                rightThumbStickDownButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection4.Left:
                            if (ThumbstickValue(thumbstick, index).X <= -ThumbstickButtonDeadZoneOn)
                            {
                                rightThumbStickLeftButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick, index).X >= -ThumbstickButtonDeadZoneOff)
                            {
                                rightThumbStickLeftButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection4.Right:
                            if (ThumbstickValue(thumbstick, index).X >= ThumbstickButtonDeadZoneOn)
                            {
                                rightThumbStickRightButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick, index).X <= ThumbstickButtonDeadZoneOff)
                            {
                                rightThumbStickRightButton[(int)index] = false;
                            }
                            return;
                    }
            }
        }

        /// <summary>
        /// Overload taking ThumbstickDirection8. Its Up, Down, Left and Right cases make the same
        /// tests and write the same four-direction flags as the other overload. Any other direction
        /// value returns without changing anything.
        /// </summary>
        private static void GetThumbstickButton(ControllerSide thumbstick, PlayerIndex index, ThumbstickDirection8 direction)
        {
            switch (thumbstick)
            {
                case ControllerSide.Left:
                    switch (direction)
                    {
                        default: return;
                        case ThumbstickDirection8.Up:
                            // Same test as the Up case of the four-direction overload, on the same
                            // thresholds and the same flag array.
                            if (ThumbstickValue(thumbstick,index).Y>= ThumbstickButtonDeadZoneOn)
                            {
                                leftThumbStickUpButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick,index).Y<= ThumbstickButtonDeadZoneOff)
                            {
                                leftThumbStickUpButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection8.Down:
                            if (ThumbstickValue(thumbstick,index).Y<= -ThumbstickButtonDeadZoneOn)
                            {
                                leftThumbStickDownButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick,index).Y>= -ThumbstickButtonDeadZoneOff)
                            {
                                leftThumbStickDownButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection8.Left:
                            if (ThumbstickValue(thumbstick,index).X<= -ThumbstickButtonDeadZoneOn)
                            {
                                leftThumbStickLeftButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick,index).X>=-ThumbstickButtonDeadZoneOff)
                            {
                                leftThumbStickLeftButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection8.Right:
                            if (ThumbstickValue(thumbstick,index).X>= ThumbstickButtonDeadZoneOn)
                            {
                                leftThumbStickRightButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick,index).X<=ThumbstickButtonDeadZoneOff)
                            {
                                leftThumbStickRightButton[(int)index] = false;
                            }
                            return;
                    }
                case ControllerSide.Right:
                    switch (direction)
                    {
                        default: return;
                        case ThumbstickDirection8.Up:
                            if (ThumbstickValue(thumbstick,index).Y>= ThumbstickButtonDeadZoneOn)
                            {
                                rightThumbStickUpButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick,index).Y<= ThumbstickButtonDeadZoneOff)
                            {
                                rightThumbStickUpButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection8.Down:
                            if (ThumbstickValue(thumbstick,index).Y<= -ThumbstickButtonDeadZoneOn)
                            {
                                rightThumbStickDownButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick,index).Y>= -ThumbstickButtonDeadZoneOff)
                            {
                                rightThumbStickDownButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection8.Left:
                            if (ThumbstickValue(thumbstick,index).X<= -ThumbstickButtonDeadZoneOn)
                            {
                                rightThumbStickLeftButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick,index).X>= -ThumbstickButtonDeadZoneOff)
                            {
                                rightThumbStickLeftButton[(int)index] = false;
                            }
                            return;
                        case ThumbstickDirection8.Right:
                            if (ThumbstickValue(thumbstick,index).X>= ThumbstickButtonDeadZoneOn)
                            {
                                rightThumbStickRightButton[(int)index] = true;
                            }
                            else if (ThumbstickValue(thumbstick,index).X<= ThumbstickButtonDeadZoneOff)
                            {
                                rightThumbStickRightButton[(int)index] = false;
                            }
                            return;
                    }
            }
        }
    }
}
