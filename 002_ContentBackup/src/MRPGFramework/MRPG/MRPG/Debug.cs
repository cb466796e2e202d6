using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace MRPG
{
    /// <summary>
    /// Impliments debugging capabilities
    /// </summary>
    public class Debug
    {
        /// <summary>
        /// A ContentManager for developer use
        /// </summary>
        ContentManager ContentDebug;
        /// <summary>
        /// Debug font
        /// </summary>
        SpriteFont debugFont;
        /// <summary>
        /// Backdrop asset for the debug information
        /// </summary>
        Texture2D backdrop;
        /// <summary>
        /// The amount of time between each FPS update
        /// </summary>
        float updateInterval = 1.0f;
        /// <summary>
        /// Size and position of the debug information backdrop in the display region
        /// </summary>
        Rectangle debugAreaSize;
        /// <summary>
        /// 1920x1080 asset denoting safe display in HDTV
        /// </summary>
        Texture2D titleSafe;
        /// <summary>
        /// Game reference
        /// </summary>
        Game gameRef;
        /// <summary>
        /// Flag denoting display of debug information
        /// </summary>
        bool displayDebugInformation;
        /// <summary>
        /// public interface to display debug information flag
        /// </summary>
        public bool DisplayDebugInformation
        {
            get
            {
                return this.displayDebugInformation;
            }
        }
        /// <summary>
        /// Flag denotign display of input information
        /// </summary>
        bool displayButtonPressInformation;
        /// <summary>
        /// Flag denoting display of the title safe display
        /// </summary>
        bool displayTitleSafeArea;
        /// <summary>
        /// Current frames per second
        /// </summary>
        float fps;
        /// <summary>
        /// The time since the last FPS update
        /// </summary>
        float timeSinceLastUpdate;
        /// <summary>
        /// Current count of frames
        /// </summary>
        float frameCount;
        /// <summary>
        /// Current updates per second
        /// </summary>
        float ups;
        /// <summary>
        /// The time since the last UPS update
        /// </summary>
        float uTimeSinceLastUpdate;
        /// <summary>
        /// Current count of updates
        /// </summary>
        float updateCount;

        /// <summary>
        /// Construct for debug object
        /// </summary>
        /// <param name="service">Service provider for content manager</param>
        /// <param name="reference">Game reference</param>
        public Debug(IServiceProvider service, Game reference)
        {
            // Loads all three assets once, so the fontDebug, blank and titleSafe assets under
            // Debug in the Content folder must exist before a Debug is built.
            gameRef = reference;

            // Debug owns this ContentManager, and every Load below goes through it, rooted at the
            // Content folder.
            ContentDebug = new ContentManager(service, "Content");
            debugFont = ContentDebug.Load<SpriteFont>(@"Debug\\fontDebug");
            backdrop = ContentDebug.Load<Texture2D>(@"Debug\\blank");
            titleSafe = ContentDebug.Load<Texture2D>(@"Debug\\titleSafe");

            // Display recomputes debugAreaSize on every call that does not show the title safe
            // overlay, so this starting size only holds until the first such call.
            debugAreaSize = new Rectangle(0, 0, 1920, 60);
            if (displayButtonPressInformation)
            {
                debugAreaSize = new Rectangle(0, 0, 1920, 128);
            }
        }

        /// <summary>
        /// Toggle the display of the debug information
        /// </summary>
        public void ToggleDebugInformation()
        {
            displayDebugInformation = !displayDebugInformation;
        }

        /// <summary>
        /// Tooggle the display of the button pressed information
        /// </summary>
        public void ToggleButtonDisplay()
        {
            displayButtonPressInformation = !displayButtonPressInformation;
        }

        /// <summary>
        /// Toggle the display of the title safe area
        /// </summary>
        public void ToggleTitleSafeDisplay()
        {
            displayTitleSafeArea = !displayTitleSafeArea;
        }

        /// <summary>
        /// Debug update method
        /// </summary>
        /// <param name="gameTime">game time</param>
        public void Update(GameTime gameTime)
        {
            // Tilde toggles the whole overlay. Tab and LeftShift are read only while it is on.
            if (Input.InputManager.KeyPressed(Keys.OemTilde))
            {
                ToggleDebugInformation();
            }

            if (displayDebugInformation)
            {
                if (Input.InputManager.KeyPressed(Keys.Tab))
                {
                    ToggleButtonDisplay();
                }
                if (Input.InputManager.KeyPressed(Keys.LeftShift))
                {
                    ToggleTitleSafeDisplay();
                }

                // Desire a value accurate for a second of time, so record as seconds in the code
                float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
                // Updates are counted only while the overlay is on, so UPS reads 0 until more than
                // one second of updates has passed with it shown.
                updateCount++;
                uTimeSinceLastUpdate += elapsed;

                // The test is strictly greater than the interval. Example: 61 updates over 1.016 s
                // give 61 / 1.016 ≈ 60.0. Subtracting the interval instead of zeroing it carries
                // the 0.016 s overshoot into the next window.
                if (uTimeSinceLastUpdate > updateInterval)
                {
                    ups = updateCount / uTimeSinceLastUpdate;
                    updateCount = 0f;
                    uTimeSinceLastUpdate -= updateInterval;
                }
            }
        }

        /// <summary>
        /// Debug display method
        /// </summary>
        /// <param name="gameTime">game time</param>
        /// <param name="spriteBatch">sprite batch</param>
        public void Display(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // The title safe overlay replaces the backdrop, so only one of the two is drawn per
            // call.
            if (displayTitleSafeArea)
            {
                spriteBatch.Draw(titleSafe, new Rectangle(0, 0, 1920, 1080), Color.Black * 0.85f);
            }
            else
            {
                // The backdrop grows from 96 to 160 pixels tall to cover the extra rows of input
                // text, which end at y 120.
                debugAreaSize = new Rectangle(0, 0, 1920, 96);
                if (displayButtonPressInformation)
                {
                    debugAreaSize = new Rectangle(0, 0, 1920, 160);
                }
                spriteBatch.Draw(backdrop, debugAreaSize, new Color(0f, 0f, 0f, 0.85f));
            }

            // FPS counts Display calls the same way UPS counts Update calls, with the same one
            // second window and carried overshoot.
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            frameCount++;
            timeSinceLastUpdate += elapsed;

            if (timeSinceLastUpdate > updateInterval)
            {
                fps = frameCount / timeSinceLastUpdate;
                frameCount = 0f;
                timeSinceLastUpdate -= updateInterval;
            }

            // Text sits at x 48 in rows 24 pixels apart. The input listing uses a second column at
            // x 288 with rows from 24 to 120.
            spriteBatch.DrawString(debugFont, "Update Calls Per Second: " + ups.ToString(),
                new Vector2(48, 24), Color.Snow);

            spriteBatch.DrawString(debugFont, "Frames Per Second: " + fps.ToString(),
                new Vector2(48, 48), Color.Snow);

            if (displayButtonPressInformation)
            {
                // The input lists below are read after this call, within the same Display call.
                Input.InputManager.ButtonProcessingUpdate();
                string b = "Keyboard Input: ";
                // c records whether an entry has been written. The first name gets no separator
                // and later ones get a comma. If c is still 0 after the loop, the list was empty.
                // Example: keys A and B give Keyboard Input: A, B.
                int c = 0;
                foreach (string keyName in Input.InputManager.KeyStatesList)
                {
                    if (c == 0)
                    {
                        b += keyName;
                        c++;
                    }
                    else
                    {
                        b += ", " + keyName;
                    }
                }
                if (c == 0)
                {
                    b += "<NONE>";
                }

                spriteBatch.DrawString(debugFont, b, new Vector2(288, 24), Color.Snow,
                    0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);

                string gpPlayerOne = "Player One Gamepad Input: ";
                c = 0;

                foreach (string gp in Input.InputManager.PlayerOneGamePadeStateList)
                {
                    if (c == 0)
                    {
                        c++;
                        gpPlayerOne += gp;
                    }
                    else
                    {
                        gpPlayerOne += ", " + gp;
                    }
                }
                if (c == 0)
                {
                    gpPlayerOne += "<NONE>";
                }

                spriteBatch.DrawString(debugFont, gpPlayerOne, new Vector2(288, 48), Color.Snow,
                    0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);

                string gpPlayerTwo = "Player Two Gamepad Input: ";
                c = 0;

                foreach (string gp in Input.InputManager.PlayerTwoGamePadeStateList)
                {
                    if (c == 0)
                    {
                        c++;
                        gpPlayerTwo += gp;
                    }
                    else
                    {
                        gpPlayerTwo += ", " + gp;
                    }
                }
                if (c == 0)
                {
                    gpPlayerTwo += "<NONE>";
                }

                spriteBatch.DrawString(debugFont, gpPlayerTwo, new Vector2(288, 72), Color.Snow,
                    0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);

                string gpPlayerThree = "Player Three Gamepad Input: ";
                c = 0;

                foreach (string gp in Input.InputManager.PlayerThreeGamePadeStateList)
                {
                    if (c == 0)
                    {
                        c++;
                        gpPlayerThree += gp;
                    }
                    else
                    {
                        gpPlayerThree += ", " + gp;
                    }
                }
                if (c == 0)
                {
                    gpPlayerThree += "<NONE>";
                }

                spriteBatch.DrawString(debugFont, gpPlayerThree, new Vector2(288, 96), Color.Snow,
                    0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);


                string gpPlayerFour = "Player Four Gamepad Input: ";
                c = 0;

                foreach (string gp in Input.InputManager.PlayerFourGamePadeStateList)
                {
                    if (c == 0)
                    {
                        c++;
                        gpPlayerFour += gp;
                    }
                    else
                    {
                        gpPlayerFour += ", " + gp;
                    }
                }
                if (c == 0)
                {
                    gpPlayerFour += "<NONE>";
                }

                spriteBatch.DrawString(debugFont, gpPlayerFour, new Vector2(288, 120), Color.Snow,
                    0f, Vector2.Zero, 1f, SpriteEffects.None, 0f);
            }
        }
    }
}
