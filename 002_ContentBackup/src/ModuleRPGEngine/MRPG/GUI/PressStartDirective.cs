/*
 * PressStartDirective is a drawable, animated prompt that waits until any of four gamepads presses
 * one of twelve buttons, then makes that pad's player the alpha player and hands input to a menu.
 * While Active, Process polls the pads. A press from a signed-in gamer goes to SaveDeviceCreation,
 * which asks for a storage device and, once one is selected, loads settings and calls
 * AlphaPlayerContinue; a press with nobody signed in shows an error message box instead.
 * AlphaPlayerContinue hides the prompt, activates Purchase and the menu, and runs the queued
 * Actions. After that, Process counts five calls before making the menu items and cursors visible.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using EasyStorage;
using MRPG.Input;

namespace MRPG.GUI
{
    public class PressStartDirective : MRPGDrawableObject
    {
        /// <summary>
        /// Constructors leave this false; ResetPressStart sets it, and while it is false Process
        /// only runs the menu-reveal countdown.
        /// </summary>
        public bool Active;
        /// <summary>
        /// Process polls the gamepads only while this is false.
        /// </summary>
        private bool HasInitiated;
        public Animate Animation;
        /// <summary>
        /// Frame index returned by Animation.AnimateSprite in Process and drawn by Draw.
        /// </summary>
        private int frameToDraw;
        private GameMenu Menu;
        /// <summary>
        /// Null when built by the constructor without subMenus; AlphaPlayerContinue checks for
        /// that.
        /// </summary>
        private List<GameMenu> SubMenus;
        /// <summary>
        /// Together with countShow, delays showing the menu: once Active is false, five Process
        /// calls pass before the menu items and cursors are made visible, then this drops to false
        /// so the reveal happens only once.
        /// </summary>
        public bool MenuShow;
        public int countShow;
        /// <summary>
        /// Empty after construction; AlphaPlayerContinue runs each entry, in list order, for the
        /// new alpha player.
        /// </summary>
        public List<GameMenuItemAction> Actions;
        private PurchaseCheck Purchase;
        IAsyncSaveDevice saveDevice;

        /// <summary>
        /// Title and text of the message box Process shows when a pad is pressed but no gamer is
        /// signed in on it.
        /// </summary>
        string accountErrorTitle = "Xbox LIVE Account Error";
        string accountErrorMessage = "We're sorry. This game requires" 
                + " an Xbox LIVE account to play. Please make sure you are"
                + " correctly logged in with an Xbox LIVE account and try" 
                + " again.";

        /// <summary>
        /// Owner is assigned first because LoadTexture and InitializeDraw both go through it;
        /// InitializeDraw comes last so the object is registered only after all its fields are set.
        /// </summary>
        public PressStartDirective(Scene s, GameMenu menu, PurchaseCheck purchase, 
                string image, Vector2 pos, float rot, Vector2 size, 
                IVector2 framesOnSheet, int[][] animations, int fps, 
                bool startOnCreation, List<GameMenu> subMenus)
        {
            Owner = s;
            Menu = menu;
            Actions = new List<GameMenuItemAction>();
            SubMenus = subMenus;

            Purchase = purchase;

            Texture2D baseImage = Owner.LoadTexture(image);

            sprite = new SpriteSheet(baseImage, framesOnSheet);

            position = pos;
            rotation = rot;
            scale = size;

            visibility = 1.0f;
            visible = true;
            color = Color.White;

            MenuShow = true;

            // When startOnCreation is set, animation index 0 starts playing at once.
            Animation = new Animate(animations, fps, false);
            if (startOnCreation)
            {
                Animation.Play(0, true);
            }

            InitializeDraw();
        }

        /// <summary>
        /// Same setup without sub-menus, so AlphaPlayerContinue hands input only to Menu.
        /// </summary>
        public PressStartDirective(Scene s, GameMenu menu, PurchaseCheck purchase,
                string image, Vector2 pos, float rot, Vector2 size, 
                IVector2 framesOnSheet, int[][] animations, int fps, bool startOnCreation)
        {
            Owner = s;
            Menu = menu;
            Actions = new List<GameMenuItemAction>();
            
            Purchase = purchase;

            Texture2D baseImage = Owner.LoadTexture(image);

            sprite = new SpriteSheet(baseImage, framesOnSheet);

            position = pos;
            rotation = rot;
            scale = size;

            visibility = 1.0f;
            visible = true;
            color = Color.White;

            MenuShow = true;
            SubMenus = null;

            Animation = new Animate(animations, fps, false);
            if (startOnCreation)
            {
                Animation.Play(0, true);
            }

            InitializeDraw();
        }

        /// <summary>
        /// Shows and re-arms the prompt; MenuShow and countShow are not reset, so once the
        /// countdown has run it does not re-show the menu items.
        /// </summary>
        public void ResetPressStart()
        {
            Active = true;
            visible = true;
        }

        /// <summary>
        /// Maps 0 to 3 onto PlayerIndex One to Four, with any other value falling back to One, and
        /// asks that player to choose a storage device.
        /// </summary>
        private void SaveDeviceCreation(int player)
        {
            PlayerSaveDevice saveDevicePlayer;
            switch (player)
            {
                case 0:
                    saveDevicePlayer = new PlayerSaveDevice(PlayerIndex.One);
                    break;
                case 1:
                    saveDevicePlayer = new PlayerSaveDevice(PlayerIndex.Two);
                    break;
                case 2:
                    saveDevicePlayer = new PlayerSaveDevice(PlayerIndex.Three);
                    break;
                case 3:
                    saveDevicePlayer = new PlayerSaveDevice(PlayerIndex.Four);
                    break;
                default:
                    saveDevicePlayer = new PlayerSaveDevice(PlayerIndex.One);
                    break;
            }

            // Registered in the game's component collection, so the game loop updates it along
            // with the other components.
            GameManager.GameReference.Components.Add(saveDevicePlayer);

            saveDevicePlayer.DeviceSelectorCanceled += (s, e) =>
                        e.Response = SaveDeviceEventResponse.Force;
            saveDevicePlayer.DeviceDisconnected += (s, e) =>
                        e.Response = SaveDeviceEventResponse.Force;

            saveDevicePlayer.PromptForDevice();

            //Hooking up an event thats fired when the user selects the storage
            //device 
            saveDevicePlayer.DeviceSelected += (s, e) =>
            {
                // Hands the chosen device to DataManager before LoadSettings runs.
                DataManager.SaveDevice = (SaveDevice)s;
                // Settings are loaded and control passes to the menu only while the component is
                // enabled.
                if (saveDevicePlayer.Enabled)
                {
                    //read settings from the file
                    DataManager.LoadSettings();
                    AlphaPlayerContinue(player);
                }
            };
        }

        /// <summary>
        /// Makes the given pad's player the alpha player and passes control from the prompt to the
        /// menu; it is reached from the DeviceSelected handler.
        /// </summary>
        public void AlphaPlayerContinue(int player)
        {
            Active = false;
            visible = false;
            Purchase.Active = true;

            // Keeps only the last active scene, so [A, B, C] becomes [C]. The list needs at least
            // one entry, because an empty one gives RemoveRange a count of -1, which throws.
            PlayerManager.PlayerAlpha.ActiveScenes.RemoveRange(0, PlayerManager.PlayerAlpha.ActiveScenes.Count - 1);
            // Comes before the next calls so that PlayerAlpha already names the new player when it
            // is activated and given this scene.
            PlayerManager.ChangeAlphaPlayer(player);
            PlayerManager.SetAllPlayersInactive();
            PlayerManager.SetPlayerActive(PlayerManager.PlayerAlpha, true);
            PlayerManager.PlayerAlpha.AddActiveScene(Owner);
            PlayerManager.AlphaPlayerAssigned = true;
            // One list, shared by Menu and every sub-menu, limits menu input to the alpha player
            // alone.
            List<Player> a = new List<Player> { PlayerManager.PlayerAlpha };
            Menu.PlayerAllowedInput = a;
            Menu.Active = true;
            Menu.Display();
            Menu.ResetSelectability();
            if (SubMenus != null)
            {
                foreach (GameMenu subMenu in SubMenus)
                {
                    subMenu.PlayerAllowedInput = a;
                }
            }
            // Runs after the menu is set up, so the actions find it active and displayed.
            foreach (GameMenuItemAction ga in Actions)
                ga.Act(PlayerManager.PlayerAlpha);
        }

        /// <summary>
        /// While active, each call checks all four pads in turn; several pads pressing in the same
        /// call each trigger their own sign-in check and device prompt.
        /// </summary>
        public override void Process()
        {
            if (Active)
            {
                if (!HasInitiated)
                {
                    // Any of these twelve buttons on pad one counts as a press.
                    if (InputManager.ButtonPressed(Buttons.Start, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.A, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.B, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.X, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.Y, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.LeftStick, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.RightStick, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.LeftShoulder, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.RightShoulder, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.Back, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.RightTrigger, PlayerIndex.One)
                            || InputManager.ButtonPressed(Buttons.LeftTrigger, PlayerIndex.One))
                    {
                        // A signed-in gamer goes on to device selection; otherwise the error box
                        // is shown, but not while the Guide is already visible.
                        if (Gamer.SignedInGamers[PlayerIndex.One] != null)
                            SaveDeviceCreation(0);
                        else if (!Guide.IsVisible)
                            Guide.BeginShowMessageBox(accountErrorTitle,
                                accountErrorMessage,
                                new[] { "Ok" }, 0, MessageBoxIcon.Error,
                                null, null);
                    }
                    // Same check for pad two, which leads to player 1.
                    if (InputManager.ButtonPressed(Buttons.Start, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.A, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.B, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.X, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.Y, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.LeftStick, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.RightStick, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.LeftShoulder, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.RightShoulder, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.Back, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.RightTrigger, PlayerIndex.Two)
                            || InputManager.ButtonPressed(Buttons.LeftTrigger, PlayerIndex.Two))
                    {
                        if (Gamer.SignedInGamers[PlayerIndex.Two] != null)
                            SaveDeviceCreation(1);
                        else if (!Guide.IsVisible)
                            Guide.BeginShowMessageBox(accountErrorTitle,
                                accountErrorMessage,
                                new[] { "Ok" }, 0, MessageBoxIcon.Error,
                                null, null);
                    }
                    if (InputManager.ButtonPressed(Buttons.Start, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.A, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.B, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.X, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.Y, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.LeftStick, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.RightStick, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.LeftShoulder, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.RightShoulder, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.Back, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.RightTrigger, PlayerIndex.Three)
                            || InputManager.ButtonPressed(Buttons.LeftTrigger, PlayerIndex.Three))
                    {
                        if (Gamer.SignedInGamers[PlayerIndex.Three] != null)
                            SaveDeviceCreation(2);
                        else if (!Guide.IsVisible)
                            Guide.BeginShowMessageBox(accountErrorTitle,
                                accountErrorMessage,
                                new[] { "Ok" }, 0, MessageBoxIcon.Error,
                                null, null);
                    }
                    if (InputManager.ButtonPressed(Buttons.Start, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.A, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.B, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.X, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.Y, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.LeftStick, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.RightStick, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.LeftShoulder, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.RightShoulder, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.Back, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.RightTrigger, PlayerIndex.Four)
                            || InputManager.ButtonPressed(Buttons.LeftTrigger, PlayerIndex.Four))
                    {
                        if (Gamer.SignedInGamers[PlayerIndex.Four] != null)
                            SaveDeviceCreation(3);
                        else if (!Guide.IsVisible)
                            Guide.BeginShowMessageBox(accountErrorTitle,
                                accountErrorMessage,
                                new[] { "Ok" }, 0, MessageBoxIcon.Error,
                                null, null);
                    }
                }

                // Effects and animation advance only while the prompt is active, so the sprite
                // stops changing once it is hidden.
                foreach (ImageEffect ie in Effects)
                {
                    ie.Process();
                }
                frameToDraw = Animation.AnimateSprite();
            }
            else
            {
                // Example: the first five calls after Active goes false raise countShow to 5, and
                // the fifth makes every menu item and cursor visible.
                if (MenuShow)
                {
                    countShow++;
                    if (countShow >= 5)
                    {
                        MenuShow = false;
                        foreach (GameMenuItem gmi in Menu.MenuItems)
                        {
                            gmi.Visible = true;
                        }
                        foreach (GameMenuCursor gmc in Menu.MenuCursors)
                        {
                            gmc.Visible = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Draws the current frame at position plus PositionAdjust; multiplying color by visibility
        /// scales every channel, so 0.5 draws it half faded.
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                sprite.Draw(spriteBatch, frameToDraw, position + PositionAdjust, color * visibility,
               rotation, scale);
            }
        }


        public override void PreRender()
        {
        }
    }
}
