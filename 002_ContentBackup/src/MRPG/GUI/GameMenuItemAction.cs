/*
 * Holds one menu command and its parameters, and carries it out when Act is called with the player
 * who triggered it. Each constructor fills a different subset of the ActionDirective fields. Act
 * switches on Type and reads only the fields that command needs, so any field the chosen
 * constructor skipped is used at its default. Most commands act at once: game exit, debug toggles,
 * audio, menu state, and the owning item's animation, scale and visibility. Scene loads and
 * unloads are queued for GameManager instead. A failed purchase check ends in PurchaseError, which
 * picks its response by game name.
 */
using System;
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using System.Linq;
using MRPG.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.GUI
{
    /// <summary>
    /// Directive(s) for menu actions, such as opening a menu, closing a menu, starting a new scene, etc.
    /// </summary>
    public class GameMenuItemAction
    {
        /// <summary>
        /// The menu item this action belongs to. Item-targeted commands change it, and its
        /// MenuOwner is the menu that MoveCursor, MoveMenu and ToggleMenuActive work on.
        /// </summary>
        public GameMenuItem Owner;
        public GameMenuActionType Type;
        public bool ActionDirectiveBool;
        /// <summary>
        /// Depending on Type, ActionDirectiveInteger is a player index, cursor index, animation
        /// index, volume or delta. No constructor sets ActionDirectiveInteger2, so it stays 0
        /// unless the field is assigned directly; only LoadScene reads it.
        /// </summary>
        public int ActionDirectiveInteger, ActionDirectiveInteger2;
        public float ActionDirectiveFloat;
        public Vector2 ActionDirectiveVector2;
        public string ActionDirectiveString;
        public Color ActionDirectiveColor;
        /// <summary>
        /// Only the Scene constructor sets this; otherwise SceneSingleProcess fills it by name on
        /// first use.
        /// </summary>
        public Scene ActionDirectiveScene;
        public GameMenu ActionDirectiveGameMenu;
        public MRPGDrawableObject ActionDirectiveMRPGDrawableObject;
            
        /// <summary>
        /// This overload takes a menu without chaining, so it assigns each field itself.
        /// </summary>
        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type, GameMenu menu, bool adb, int adi, float adf, Vector2 adv2, string ads)
        {
            Owner = owner;
            Type = type;
            ActionDirectiveGameMenu = menu;
            ActionDirectiveBool = adb;
            ActionDirectiveInteger = adi;
            ActionDirectiveFloat = adf;
            ActionDirectiveVector2 = adv2;
            ActionDirectiveString = ads;

        }

        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type, bool adb, int adi, float adf, Vector2 adv2, string ads)
        {
            Owner = owner;
            Type = type;
            ActionDirectiveBool = adb;
            ActionDirectiveInteger = adi;
            ActionDirectiveFloat = adf;
            ActionDirectiveVector2 = adv2;
            ActionDirectiveString = ads;
        }

        /// <summary>
        /// The shorter overloads chain down to here, filling in 0, 0f, Vector2.Zero and an empty
        /// string.
        /// </summary>
        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type, bool adb, int adi, float adf, Vector2 adv2)
            : this(owner, type, adb, adi, adf, adv2, "")
        {
        }

        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type, bool adb, int adi)
            : this(owner, type, adb, adi, 0f, Vector2.Zero, "")
        {
        }

        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type)
            : this(owner, type, false, 0, 0f, Vector2.Zero, "")
        {
        }

        /// <summary>
        /// Chains first and sets the menu afterwards, because the chained constructor has no menu
        /// parameter.
        /// </summary>
        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type, GameMenu menu)
            : this(owner, type, false, 0, 0f, Vector2.Zero, "")
        {
            ActionDirectiveGameMenu = menu;
        }

        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type, GameMenu menu, bool adb)
            : this(owner, type, menu, adb, 0, 0f, Vector2.Zero, "")
        {
        }

        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type, Scene scene)
            : this(owner, type, false, 0, 0f, Vector2.Zero, "")
        {
            ActionDirectiveScene = scene;
        }

        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type, MRPGDrawableObject drawObject, bool adb, int adi, float adf, Vector2 adv2, string ads)
            : this(owner, type, adb, adi, adf, adv2, ads)
        {
            ActionDirectiveMRPGDrawableObject = drawObject;
        }

        public GameMenuItemAction(GameMenuItem owner, GameMenuActionType type, MRPGDrawableObject drawObject, bool adb, int adi)
            : this(owner, type, drawObject, adb, adi, 0f, Vector2.Zero, "")
        {
        }

        /// <summary>
        /// Toggle commands flip state on each call, so two calls cancel each other out.
        /// </summary>
        public void Act(Player initiator)
        {
            switch (Type)
            {
                default:
                    {
                        // This condition should NOT exist, and if it does...act as if it didnt...
                        return;
                    }
                case GameMenuActionType.ENDGAME:
                    {
                        GameManager.GameReference.Exit();
                        return;
                    }
                case GameMenuActionType.RESETGAME:
                    {
                        return;
                    }
                case GameMenuActionType.DISPLAYDEBUG:
                    {
                        GameManager.DebugReference.ToggleDebugInformation();
                        return;
                    }
                case GameMenuActionType.DISPLAYDEBUGBUTTON:
                    {
                        GameManager.DebugReference.ToggleButtonDisplay();
                        return;
                    }
                case GameMenuActionType.PURCHASEGAME:
                    {
                        // Looked up by the initiator's controller; this is null when no gamer is
                        // signed in on it. Each failure path (no gamer, not on Live, no purchase
                        // privilege, or ShowMarketplace throwing) ends in PurchaseError.
                        SignedInGamer g = Gamer.SignedInGamers[initiator.XboxPlayer];
                        if (g != null)
                        {
                            if (g.IsSignedInToLive)
                            {
                                if (g.Privileges.AllowPurchaseContent)
                                {
                                    try
                                    {
                                        Guide.ShowMarketplace(initiator.XboxPlayer);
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
                        
                        break;
                    }
                case GameMenuActionType.IncrementGameSpeed:
                    {
                        // ActionDirectiveInteger may be negative to slow the game. The result is
                        // clamped to the minimum and maximum; for example, speed 9 plus 2 with a
                        // maximum of 10 gives 10.
                        GameProperties.GameSpeed += this.ActionDirectiveInteger;
                        if (GameProperties.GameSpeed >= GameProperties.GameSpeedMaximum)
                        {
                            GameProperties.GameSpeed = GameProperties.GameSpeedMaximum;
                        }
                        if (GameProperties.GameSpeed <= GameProperties.GameSpeedMinimum)
                        {
                            GameProperties.GameSpeed = GameProperties.GameSpeedMinimum;
                        }

                        break;
                    }
                case GameMenuActionType.ChangeHelpDisplay:
                    {
                        GameProperties.GameHelp = !GameProperties.GameHelp;
                        break;
                    }
                case GameMenuActionType.LoadScene:
                    {
                        List<Player> initiators = new List<Player>();
                        // ActionDirectiveInteger picks the player from PlayerManager.Players, and
                        // ActionDirectiveInteger2 is that player's unscaled index. The scene name
                        // comes from ActionDirectiveString.
                        initiators.Add(PlayerManager.Players[ActionDirectiveInteger]);
                        List<int> playerUnscaledIndices = new List<int>();
                        playerUnscaledIndices.Add(ActionDirectiveInteger2);
                        SceneToLoad s = new SceneToLoad(
                                            ActionDirectiveString, 
                                            initiators, 
                                            playerUnscaledIndices, 
                                            ActionDirectiveBool);
                        
                        // The request is only queued here; GameManager loads the scene later, not
                        // during this call.
                        GameManager.ScenesToLoad.Add(s);
                        break;
                    }
                case GameMenuActionType.UnloadScene:
                    {
                       // Queues the first loaded scene with that name for unloading.
                       GameManager.ScenesToUnload.Add(GameManager.Scenes.FirstOrDefault(n => n.Name == ActionDirectiveString));
                       break;
                    }
                case GameMenuActionType.SetPLayerActiveScene:
                    {
                        // Each loaded scene whose name matches is added to the player's active
                        // scenes.
                        foreach (Scene s in GameManager.Scenes)
                        {
                            if (s.Name == ActionDirectiveString)
                            {
                                initiator.ActiveScenes.Add(s);
                            }
                        }

                        // ToList walks a copy, so removing from InactiveScenes inside the loop
                        // does not break the enumeration.
                        foreach (Scene s in initiator.InactiveScenes.ToList())
                        {
                            if (s.Name == ActionDirectiveString)
                            {
                                initiator.InactiveScenes.Remove(s);
                            }

                        }
                        break;
                    }
                case GameMenuActionType.SetPlayerInactiveScene:
                    {
                        // Iterates a copy for the same reason, moving each matching scene from
                        // active to inactive.
                        foreach (Scene s in initiator.ActiveScenes.ToList())
                        {
                            if (s.Name == ActionDirectiveString)
                            {
                                initiator.ActiveScenes.Remove(s);
                                initiator.InactiveScenes.Add(s);
                            }
                        }

                        break;
                    }
                case GameMenuActionType.RevertPlayerActiveScene:
                    {
                        // Moves each inactive scene back to active, then swaps in a new empty list
                        // rather than removing items from the list being iterated.
                        foreach (Scene s in initiator.InactiveScenes)
                        {
                            initiator.ActiveScenes.Add(s);
                        }
                        initiator.InactiveScenes = new List<Scene>();

                        break;
                    }
                case GameMenuActionType.SceneSingleProcess:
                    {
                        // The lookup result is kept in the field, so later calls skip the search
                        // by name.
                        if (ActionDirectiveScene == null)
                        {
                            ActionDirectiveScene = GameManager.Scenes.FirstOrDefault(n => n.Name == ActionDirectiveString);
                        }
                        ActionDirectiveScene.SingleProcess();
                        break;
                    }
                case GameMenuActionType.LoadSharedData:
                    {
                        DataManager.LoadSettings();
                        break;
                    }
                case GameMenuActionType.SaveSharedData:
                    {
                        DataManager.SaveSettings();
                        break;
                    }
                case GameMenuActionType.LoadHighScores:
                    {
                        DataManager.LoadHighScores();
                        break;
                    }
                case GameMenuActionType.SaveHighScores:
                    {
                        DataManager.SaveHighScores();
                        break;
                    }
                case GameMenuActionType.LoadPlayerData:
                    {
                        // Only sets a flag; the load itself happens wherever DataManager checks
                        // that flag.
                        DataManager.LoadGameNow = true;
                        break;
                    }
                case GameMenuActionType.HideMenu:
                    {
                        // Sets Active before calling Hide; DisplayMenu mirrors this with true and
                        // Display.
                        ActionDirectiveGameMenu.Active = false;
                        ActionDirectiveGameMenu.Hide();
                        break;
                    }
                case GameMenuActionType.DisplayMenu:
                    {
                        ActionDirectiveGameMenu.Active = true;
                        ActionDirectiveGameMenu.Display();
                        break;
                    }
                case GameMenuActionType.AddAllowedPlayer:
                    {
                        Player p = initiator;
                        bool contains = false;
                        // Compares players by reference and adds the initiator only when it is
                        // absent, so repeating the action does not add the player twice.
                        foreach (Player p2 in ActionDirectiveGameMenu.PlayerAllowedInput)
                        {
                            if (p2 == p)
                            {
                                contains = true;
                            }
                        }
                        if (!contains)
                        {
                            ActionDirectiveGameMenu.AddAllowedInput(p);
                        }
                        break;
                    }
                case GameMenuActionType.ChangeCurrentSelection:
                    {
                        // ActionDirectiveInteger is the new selection index. The highlight is then
                        // redrawn for PlayerManager.PlayerAlpha, not for the initiator.
                        ActionDirectiveGameMenu.CurrentSelection = ActionDirectiveInteger;
                        ActionDirectiveGameMenu.HighlightSelections(PlayerManager.PlayerAlpha);
                        break;
                    }
                case GameMenuActionType.MoveCursor:
                    {
                        // ActionDirectiveInteger indexes the menu's MenuCursors in registration
                        // order, and ActionDirectiveVector2 is the menu-relative target.
                        Owner.MenuOwner.MenuCursors[ActionDirectiveInteger].MoveToPosition(ActionDirectiveVector2);
                        break;
                    }
                case GameMenuActionType.MoveMenu:
                     {
                         Owner.MenuOwner.MoveToPosition(ActionDirectiveVector2);
                         break;
                    }
                case GameMenuActionType.ToggleMenuActive:
                    {
                        Owner.MenuOwner.Active = !Owner.MenuOwner.Active;
                        break;
                    }
                
                case GameMenuActionType.PlayAnimation:
                {
                    // This case and the animation, scale and visibility cases below act on the
                    // owning menu item, not on its menu.
                    Owner.Animation.Play(ActionDirectiveInteger, true);
                    break;
                }
                case GameMenuActionType.StopAnimation:
                {
                    Owner.Animation.Stop();
                    break;
                }
                case GameMenuActionType.ChangeAnimation:
                {
                    Owner.Animation.ChangeAnimation(ActionDirectiveInteger, true);
                    break;
                }
                case GameMenuActionType.ChangeScale:
                {
                    Owner.Scale = ActionDirectiveVector2;
                    break;
                }
                case GameMenuActionType.ChangeVisible:
                {
                    Owner.Visible = ActionDirectiveBool;
                    break;
                }
                case GameMenuActionType.ChangeVisibility:
                {
                    Owner.Visibility = ActionDirectiveFloat;
                    break;
                }
                case GameMenuActionType.ChangeImageVisible:
                    {
                        // Targets the drawable given to the drawable-object constructors. The next
                        // case instead ties its visibility to GameHelp rather than
                        // ActionDirectiveBool.
                        this.ActionDirectiveMRPGDrawableObject.Visible = ActionDirectiveBool;
                        break;
                    }
                case GameMenuActionType.ChangeImageVisibleHelpDisplay:
                    {
                        this.ActionDirectiveMRPGDrawableObject.Visible = GameProperties.GameHelp;
                        break;
                    }
                case GameMenuActionType.PlaySound:
                {
                    // The audio cases name the sound or music track in ActionDirectiveString.
                    AudioManager.PlaySoundEffect(ActionDirectiveString);
                    break;
                }
                case GameMenuActionType.PlayMusic:
                {
                    AudioManager.PlayMusic(ActionDirectiveString);
                    break;
                }
                case GameMenuActionType.PauseMusic:
                {
                    AudioManager.PauseMusic(ActionDirectiveString);
                    break;
                }
                case GameMenuActionType.StopMusic:
                {
                    AudioManager.StopMusic(ActionDirectiveString);
                    break;
                }
                case GameMenuActionType.StopAllMusic:
                {
                    AudioManager.StopAllMusic();
                    break;
                }
                case GameMenuActionType.StopSound:
                {
                    AudioManager.StopSoundEffect(ActionDirectiveString);
                    break;
                }
                case GameMenuActionType.StopAllSounds:
                {
                    AudioManager.StopAllSoundEffects();
                    break;
                }
                case GameMenuActionType.SetGlobalMusicVolume:
                {
                    AudioManager.SetGlobalMusicVolume(ActionDirectiveInteger);
                    break;
                }
                case GameMenuActionType.IncrementUserSoundEffectsVolume:
                {
                    // Adds ActionDirectiveInteger, which can be negative to lower the volume, to
                    // the current volume and passes the sum to the setter. No range check happens
                    // here.
                    AudioManager.SetUserSoundEffectVolume(AudioManager.UserSoundEffectVolume + ActionDirectiveInteger);
                    break;
                }
                case GameMenuActionType.IncrementUserMusicVolume:
                {
                    AudioManager.SetUserMusicVolume(AudioManager.UserMusicVolume + ActionDirectiveInteger);
                    break;
                }
            }
        }

        /// <summary>
        /// The response depends on GameProperties.GameName: only one named game shows a message,
        /// and any other name does nothing.
        /// </summary>
        public void PurchaseError()
        {
            string game = GameProperties.GameName;

            switch (game)
            {
                case ("Jemboree"):
                    {
                        break;
                    }

                case ("Enigma Dungeons"):
                    {
                        // This is the displayed error message (before guide directs to buy game)
                        List<string> buttons = new List<string>();
                        buttons.Add("OK");

                        // Shows the message without blocking: one OK button, index 0 as the
                        // default, an error icon, and no callback or state, so nothing runs when
                        // it closes.
                        Guide.BeginShowMessageBox(
                            "Unable to purchase",
                            "We're sorry. You seem unable to purchase the game at this time. Please make sure you are logged on with an account that is allowed to make purchases, and that your console is correctly connected to the internet.",
                            buttons,
                            0,
                            MessageBoxIcon.Error,
                            null,
                            null);

                        break;
                    }
            }
            
        }
    }
}
