/*
 * Draws a single-frame image and, each frame, watches three configured buttons of the alpha
 * player. Purchase opens the marketplace when a gamer is signed in at that index, is on Live and
 * may buy content. Return queues SceneToLoad and unloads the scene named SceneToUnload, and exit
 * quits the game. Whenever the game is no longer in trial mode, it queues ThankYouScene instead.
 * buttonPressed blocks all three buttons after a purchase press until PurchaseError clears it or
 * 25 trial-mode frames pass. Scene changes go through GameManager's load and unload lists rather
 * than happening at once.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

namespace MRPG.GUI
{
    public class PurchaseTeaserButtonPressDirective : MRPGDrawableObject
    {
        #region DataMembers
        string SceneToUnload;
        string SceneToLoad;
        string ThankYouScene;
        Buttons purchaseButton;
        Buttons returnButton;
        Buttons exitButton;
        bool ActionDirectiveBool;
        bool buttonPressed;
        int count;
        /// <summary>
        /// Frames to wait after a purchase press before the buttons work again. They are counted by
        /// count only while still in trial mode.
        /// </summary>
        int countTo = 25;
        /// <summary>
        /// When true, both scene changes made here also stop all music immediately.
        /// </summary>
        public bool HarshStopAllMusic;
        #endregion

        /// <summary>
        /// The image is loaded as a 1x1 sprite sheet, so frame 0 is the whole texture. It is drawn
        /// white, fully visible, on layer 0.
        /// </summary>
        public PurchaseTeaserButtonPressDirective(Scene s, string sceneName, string sceneToLoad, string thankYouScene, bool adb, Buttons pButton, Buttons rButton, Buttons eButton, string image, Vector2 pos, float rot, Vector2 size)
        {
            Owner = s;
            SceneToUnload = sceneName;
            this.SceneToLoad = sceneToLoad;
            ThankYouScene = thankYouScene;
            ActionDirectiveBool = adb;
            purchaseButton = pButton;
            returnButton = rButton;
            exitButton = eButton;
            Texture2D i = Owner.LoadTexture(image);
            sprite = new SpriteSheet(i, new IVector2(1));

            position = pos;
            rotation = rot;
            scale = size;
            layer = 0;
            color = Color.White;
            visibility = 1.0f;
            visible = true;

            InitializeDraw();
        }

        public override void Process()
        {
            // buttonPressed is set before the sign-in checks, so the return and exit checks below
            // are skipped on this frame. Each failing step ends in PurchaseError, which clears the
            // flag again. The failing steps are: no signed-in gamer at that index, not signed in
            // to Live, no purchase privilege, or ShowMarketplace throwing.
            if (!buttonPressed && MRPG.Input.InputManager.ButtonPressed(purchaseButton, PlayerManager.AlphaPlayer))
            {
                buttonPressed = true;
                SignedInGamer g = Gamer.SignedInGamers[(PlayerIndex)PlayerManager.PlayerAlpha.XboxPlayer];
                if (g != null)
                {
                    if (g.IsSignedInToLive)
                    {
                        if (g.Privileges.AllowPurchaseContent)
                        {
                            try
                            {
                                Guide.ShowMarketplace((PlayerIndex)PlayerManager.PlayerAlpha.XboxPlayer);
                            }
                            catch
                            {
                                PurchaseError();
                            }
                        }
                        else
                        {
                            PurchaseError();
                        }
                    }
                    else
                    {
                        PurchaseError();
                    }
                }
                else
                {
                    PurchaseError();
                }
            }
            // The return and exit buttons are tested in the same frame. If no loaded scene has the
            // name SceneToUnload, FirstOrDefault returns null, and that null is still added to
            // ScenesToUnload.
            if (!buttonPressed && MRPG.Input.InputManager.ButtonPressed(returnButton, PlayerManager.AlphaPlayer))
            {
                List<Player> buttonPresser = new List<Player>();
                buttonPresser.Add(PlayerManager.Players[(int)PlayerManager.AlphaPlayer]);
                List<int> sectionsToLoad = new List<int>();
                sectionsToLoad.Add(0);
                SceneToLoad sL = new SceneToLoad(SceneToLoad, buttonPresser, sectionsToLoad, ActionDirectiveBool);
                GameManager.ScenesToLoad.Add(sL);
                GameManager.ScenesToUnload.Add(GameManager.Scenes.FirstOrDefault(n => n.Name == SceneToUnload));
                if (HarshStopAllMusic)
                {
                    AudioManager.StopAllMusic();
                }
            }
            if (!buttonPressed && MRPG.Input.InputManager.ButtonPressed(exitButton, PlayerManager.AlphaPlayer))
            {
                GameManager.GameReference.Exit();
            }

            // This check runs every frame regardless of input, so as soon as IsTrialMode turns
            // false the thank-you scene is queued along with the same unload.
            if (!Guide.IsTrialMode)
            {
                List<Player> buttonPresser = new List<Player>();
                buttonPresser.Add(PlayerManager.Players[(int)PlayerManager.AlphaPlayer]);
                List<int> sectionsToLoad = new List<int>();
                sectionsToLoad.Add(0);
                SceneToLoad sL = new SceneToLoad(ThankYouScene, buttonPresser, sectionsToLoad, ActionDirectiveBool);
                GameManager.ScenesToLoad.Add(sL);
                GameManager.ScenesToUnload.Add(GameManager.Scenes.FirstOrDefault(n => n.Name == SceneToUnload));
                if (HarshStopAllMusic)
                {
                    AudioManager.StopAllMusic();
                }
            }
            else if(Guide.IsTrialMode && buttonPressed)
            {
                count++;
                if (count >= countTo)
                {
                    count = 0;
                    buttonPressed = false;
                }
            }
            // Image effects are processed after the button logic on every frame, whether or not
            // anything was pressed.
            foreach (ImageEffect e in Effects)
            {
                e.Process();
            }
        }

        /// <summary>
        /// Opens a one-button error box asynchronously, with no callback and no state. It clears
        /// buttonPressed so the buttons respond again from the next frame.
        /// </summary>
        public void PurchaseError()
        {
            System.Collections.Generic.List<string> popButtons = new System.Collections.Generic.List<string>();

            popButtons.Add("OK");

            Guide.BeginShowMessageBox("Unable to purchase", "We're sorry. You seem unable to purchase the game at this time. Please make sure you are logged on with an account that is allowed to make purchases, and that your console is correctly connected to the internet.", popButtons, 0, MessageBoxIcon.Error, null, null);
            buttonPressed = false;
        }

        /// <summary>
        /// Multiplying Color.White by visibility scales every channel, alpha included. For example,
        /// visibility 0.5 draws the image premultiplied at half opacity.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                sprite.Draw(spriteBatch, 0, position, color * visibility, rotation, scale);
            }
        }
        public override void PreRender()
        {
        }
    }
}
