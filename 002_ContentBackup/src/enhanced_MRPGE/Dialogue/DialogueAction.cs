/*
 * Runs one scripted step of a dialogue. Each action holds a type tag and a set of directive values
 * (bool, int, float, string, Vector2), and Act carries out the single effect that the type
 * selects. That effect can land on the owning DialogueController, on a scene object found by name
 * through GameManager, on audio, or on the scene load and unload queues. Every constructor
 * overload passes its values to the full constructor, which fills the unused directives with
 * false, 0, Vector2.Zero and an empty string. If an action is built with the wrong overload for
 * its type, Act reads those defaults. Act keeps no state of its own, so calling it twice repeats
 * the effect.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

using RDController = MRPG.RoguePuzzle.RoguePuzzleController;
using RDAvatar = MRPG.RoguePuzzle.RoguePuzzleAvatar;
using RDAvatarType = MRPG.RoguePuzzle.RoguePuzzleAvatarType;

namespace MRPG.Dialogue
{
    public class DialogueAction
    {
        #region Fields
        /// <summary>
        /// Controller whose windows, avatars, scenery, scripts and current window and section
        /// indices Act reads and changes.
        /// </summary>
        private DialogueController Owner { get; set; }

        /// <summary>
        /// Selects the branch that Act runs; types that have no matching case fall to the default
        /// and do nothing.
        /// </summary>
        private DialogueActionType Type { get; set; }

        private bool ActionDirectiveBool { get; set; }

        /// <summary>
        /// Its meaning depends on the type: an index into DialogueAvatars or DialogueScenery, a
        /// section number, or an index into PlayerManager.Players for LOADSCENE.
        /// </summary>
        private int ActionDirectiveInteger { get; set; }

        private int ActionDirectiveInteger2 { get; set; }

        /// <summary>
        /// Used as the percentage given to PercentColor for AvatarSetDark and as the scenery's
        /// visibilitySet value for SceneryFade.
        /// </summary>
        private float ActionDirectiveFloat { get; set; }

        /// <summary>
        /// Used as the object name searched through GameManager, the sound effect name, or the
        /// scene name to load or unload.
        /// </summary>
        private string ActionDirectiveString { get; set; }

        /// <summary>
        /// Target position handed to an AnimatedImage by SetAnimatedImageMoveToPosition.
        /// </summary>
        private Vector2 ActionDirectiveVector2 { get; set; }
        #endregion

        #region Constructor

        public DialogueAction(DialogueController dc, DialogueActionType type, bool adb, int adi, float adf, Vector2 adv2, string ads)
        {
            Owner = dc;

            Type = type;

            ActionDirectiveBool = adb;
            ActionDirectiveInteger = adi;
            ActionDirectiveFloat = adf;
            ActionDirectiveVector2 = adv2;
            ActionDirectiveString = ads;
        }

        //Bool
        public DialogueAction(DialogueController dc, DialogueActionType type, bool adb)
            : this(dc, type, adb, 0, 0, Vector2.Zero, "") { }

        /// <summary>
        /// Bool plus int suits AvatarSetVisible, where the int is the avatar index and the bool the
        /// visibility to set.
        /// </summary>
        public DialogueAction(DialogueController dc, DialogueActionType type, bool adb, int adi)
            : this(dc, type, adb, adi, 0, Vector2.Zero, "") { }

        //Integer
        public DialogueAction(DialogueController dc, DialogueActionType type, int adi)
            : this(dc, type, false, adi, 0, Vector2.Zero, "") { }

        /// <summary>
        /// Int plus float suits AvatarSetDark and SceneryFade, where the int is the target index
        /// and the float the amount.
        /// </summary>
        public DialogueAction(DialogueController dc, DialogueActionType type, int adi, float adf)
            : this(dc, type, false, adi, adf, Vector2.Zero, "") { }

        //Float
        public DialogueAction(DialogueController dc, DialogueActionType type, float adf)
            : this(dc, type, false, 0, adf, Vector2.Zero, "") { }

        //String
        public DialogueAction(DialogueController dc, DialogueActionType type, string ads)
            : this(dc, type, false, 0, 0, Vector2.Zero, ads) { }

        public DialogueAction(DialogueController dc, DialogueActionType type, string ads, int adi)
            : this(dc, type, false, adi, 0, Vector2.Zero, ads) { }

        /// <summary>
        /// String plus bool suits ChangeParticleEmitterActiveStatus, where the string names the
        /// emitter and the bool sets Active.
        /// </summary>
        public DialogueAction(DialogueController dc, DialogueActionType type, string ads, bool adb)
            : this(dc, type, adb, 0, 0, Vector2.Zero, ads) { }

        /// <summary>
        /// String plus Vector2 suits SetAnimatedImageMoveToPosition, where the string names the
        /// image and the vector is its target.
        /// </summary>
        public DialogueAction(DialogueController dc, DialogueActionType type, string ads, Vector2 adv2)
            : this(dc, type, false, 0, 0, adv2, ads) { }

        //No Directives
        public DialogueAction(DialogueController dc, DialogueActionType type)
            : this(dc, type, false, 0, 0, Vector2.Zero, "") { }
        #endregion

        #region Methods and Events
        public void Act()
        {
            switch (Type)
            {
                case DialogueActionType.WriteText:
                    // Both indices come from Owner, so a ChangeCurrentSection action has to run
                    // before WriteText for the new section's script to be shown.
                    Owner.DialogueWindows[Owner.CurrentWindow].text.NewText(Owner.DialogueScripts[Owner.CurrentDialogueSection].Script);
                    break;
                case DialogueActionType.AvatarSetVisible:
                    Owner.DialogueAvatars[ActionDirectiveInteger].Visible = ActionDirectiveBool;
                    break;
                case DialogueActionType.AvatarSetDark:
                    // Darkens the avatar by tinting it with PercentColor applied to white;
                    // AvatarSetFullColor or AvatarAllSetFullColor undoes this by restoring pure
                    // white.
                    Owner.DialogueAvatars[ActionDirectiveInteger].ObjectColor = Operators.PercentColor(Color.White, ActionDirectiveFloat);
                    break;
                case DialogueActionType.AvatarSetFullColor:
                    Owner.DialogueAvatars[ActionDirectiveInteger].ObjectColor = Color.White;
                    break;
                case DialogueActionType.AvatarAllSetVisible:
                    foreach (DialogueAvatar dA in Owner.DialogueAvatars)
                    {
                        dA.Visible = ActionDirectiveBool;
                    }
                    break;
                case DialogueActionType.AvatarAllSetFullColor:
                    foreach (DialogueAvatar dA in Owner.DialogueAvatars)
                    {
                        dA.ObjectColor = Color.White;
                    }
                    break;
                case DialogueActionType.SceneryFade:
                    Owner.DialogueScenery[ActionDirectiveInteger].visibilitySet = ActionDirectiveFloat;
                    break;
                case DialogueActionType.DialogueBoxFullVisible:
                    // Sets both the flag and full visibility so the window appears at once,
                    // whatever fade level it had before.
                    Owner.DialogueWindows[Owner.CurrentWindow].Visible = true;
                    Owner.DialogueWindows[Owner.CurrentWindow].Visibility = 1;
                    break;
                case DialogueActionType.DialogueTextFullVisible:
                    Owner.DialogueWindows[Owner.CurrentWindow].text.Visible = true;
                    Owner.DialogueWindows[Owner.CurrentWindow].text.Visibility = 1;
                    break;
                case DialogueActionType.SetOnlyActiveWindow:
                    // Clears input on every window first, so afterwards only the window at
                    // CurrentWindow accepts input.
                    foreach (DialogueWindow w in Owner.DialogueWindows)
                    {
                        w.ActiveInput = false;
                    }

                    Owner.DialogueWindows[Owner.CurrentWindow].ActiveInput = true;
                    break;
                case DialogueActionType.SetAnimatedImageMoveToPosition:
                    ((AnimatedImage)GameManager.SearchForFirstObjectName(ActionDirectiveString)).PositionToMoveTo = ActionDirectiveVector2;
                    break;
                case DialogueActionType.ChangeCurrentSection:
                    // Changes which script a later WriteText action writes.
                    Owner.CurrentDialogueSection = ActionDirectiveInteger;
                    break;
                case DialogueActionType.ChangeParticleEmitterActiveStatus:
                    ((ParticleEmitter)GameManager.SearchForFirstObjectName(ActionDirectiveString)).Active = ActionDirectiveBool;
                    break;
                case DialogueActionType.PlaySoundEffect:
                    AudioManager.PlaySoundEffect(ActionDirectiveString);
                    break;
                case DialogueActionType.RoguePUZZLEAllowPlayerInteraction:
                    ((RDController)GameManager.SearchForFirstObjectName("RoguePuzzleController")).AllowPlayerInteraction = ActionDirectiveBool;
                    break;
                case DialogueActionType.RoguePUZZLESetBlockVisibility:
                    RDController rC = (RDController)GameManager.SearchForFirstObjectName("RoguePuzzleController");
                    // Only occupants of type Block are changed; each is set to half visibility.
                    foreach (RDAvatar r in rC.Occupants)
                    {
                        if (r.Type == RDAvatarType.Block)
                        {
                            r.Visibility = 0.5f;
                        }
                    }
                    break;
                case DialogueActionType.RoguePUZZLESetBossInvisible:
                    RDController rC2 = (RDController)GameManager.SearchForFirstObjectName("RoguePuzzleController");
                    foreach (RDAvatar r in rC2.Occupants)
                    {
                        // Hides the MonsterChaseWait occupants completely;
                        // RoguePUZZLESetBossFadeIn can then fade them back in.
                        if (r.Type == RDAvatarType.MonsterChaseWait)
                        {
                            r.Visibility = 0;
                        }
                    }
                    break;
                case DialogueActionType.RoguePUZZLESetBossFadeIn:
                    RDController rC3 = (RDController)GameManager.SearchForFirstObjectName("RoguePuzzleController");
                    foreach (RDAvatar r in rC3.Occupants)
                    {
                        if (r.Type == RDAvatarType.MonsterChaseWait)
                        {
                            // Adds a new LinearFade effect each time it runs, so repeating this
                            // action stacks fades on the same occupant.
                            r.Effects.Add(ImageEffectCreator.LinearFade(r, false, 0.025f, 1f));
                        }
                    }
                    break;
                case DialogueActionType.ENDDIALOGUE:
                    // Only switches the controller off, whereas DELETEDIALOGUE hands removal to
                    // Owner.DeleteDialogue.
                    Owner.Active = false;
                    break;
                case DialogueActionType.DELETEDIALOGUE:
                    Owner.DeleteDialogue();
                    break;
                case DialogueActionType.AvatarSetVisibility:
                    break;
                case DialogueActionType.AvatarFade:
                    break;
                case DialogueActionType.AvatarSetOnlyFullColorID:
                    break;
                case DialogueActionType.ScenerySetVisibility:
                    break;
                case DialogueActionType.ScenerySetFadeSpeed:
                    break;
                case DialogueActionType.LOADSCENE:
                    // The scene load request takes lists, so the single player chosen by
                    // ActionDirectiveInteger is wrapped in a one-item list.
                    List<Player> p = new List<Player>();
                    p.Add(PlayerManager.Players[ActionDirectiveInteger]);

                    List<int> ints = new List<int>();
                    // The matching one-item int list carries ActionDirectiveInteger2.
                    ints.Add(ActionDirectiveInteger2);

                    SceneToLoad sceneToLoad = new SceneToLoad(ActionDirectiveString, p, ints, ActionDirectiveBool);
                    // The scene is only queued on GameManager.ScenesToLoad, not loaded here; the
                    // string directive names it and the bool directive is the request's flag.
                    GameManager.ScenesToLoad.Add(sceneToLoad);
                    break;
                case DialogueActionType.UNLOADSCENE:
                    // If no loaded scene has the given name, FirstOrDefault returns null and that
                    // null is what gets queued for unloading.
                    GameManager.ScenesToUnload.Add(GameManager.Scenes.FirstOrDefault(n => n.Name == ActionDirectiveString));
                    break;
                case DialogueActionType.CHANGEACTIVESCENE:
                    break;
                case DialogueActionType.REVERTTOLASTACTIVESCENE:
                    // Always acts on the alpha player, whatever the directives hold.
                    PlayerManager.PlayerAlpha.ChangeToLastInactiveScene();
                    break;
                case DialogueActionType.STOPALLMUSIC:
                    AudioManager.StopAllMusic();
                    break;
                default:
                    break;
            }
        }
        #endregion
    }
}
