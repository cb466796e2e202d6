/*
 * Sets up the late dungeon-six levels: three level methods pass their dungeon and level numbers to
 * EnigmaDungeonsLevelCreator, and the tenth level also stacks a dialogue scene on top. Each
 * conversation is data for a DialogueController. Scripts are added in order, CreateBlankActionSets
 * is called, and then per-script enter and exit action lists are filled by list index. GoToScript
 * chains each line to the next, and the last exit set removes scenes. The first script's enter set
 * is run by hand before the new scene is added to PlayerAlpha's active scenes.
 * EnigmaDungeonsLevel0610DialogueB plays the closing conversation, sets the level's Contingent
 * flag, raises a save and sends the player to the world map, while EnigmaDungeonsDeath builds a
 * death screen whose exit leads to the scene owning the RoguePuzzleController.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using MRPG;
using MRPG.Dialogue;
using MRPG.GUI;
using MRPG.RoguePuzzle;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Static, so a single Scene-to-bool delegate is shared by every SceneManagerEnigmaDungeons
        /// instance rather than held per object.
        /// </summary>
        private static Func<Scene, bool> sceneFilter;

        /// <summary>
        /// Builds dungeon 6, level 8 entirely through the shared level creator, with nothing
        /// layered on top.
        /// </summary>
        public void EnigmaDungeonsLevel0608()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(6, 8);
        }

        /// <summary>
        /// Same as level 8 with level number 9; extra setup for a level goes after the CreateLevel
        /// call, as level 10 does.
        /// </summary>
        public void EnigmaDungeonsLevel0609()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(6, 9);
        }

        /// <summary>
        /// Creates the level first and then an opening conversation in its own scene, which is
        /// added to PlayerAlpha's active scenes only at the end, after CreateLevel has run.
        /// </summary>
        public void EnigmaDungeonsLevel0610()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(6, 10);

            // The dialogue lives in its own scene with its own Camera2D; the Name set below is the
            // string script 6's RemoveScene action matches, so the two must stay identical.
            Scene gameScene4 = new Scene(ScenePlacementType.None);
            Camera2D camera4 = new Camera2D(gameScene4, CameraScreenPosition.TopLeft);
            gameScene4.Cameras.Add(camera4);
            gameScene4.Name = "Level06-10Dialogue";

            // The controller starts with empty script and action lists that are filled below; the
            // window, scripts and avatars added afterwards all refer back to this controller and
            // scene. The literal settings after the lists are the same in both conversations here.
            DialogueController dialogueController4 = new DialogueController(gameScene4, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);
            dialogueController4.DialogueWindows.Add(new DialogueWindow(gameScene4, dialogueController4, "Images\\\\Enigma Dungeons\\\\dialogueBox", "FontImages\\\\Enigma Dungeons\\\\dialogueFont", "Images\\\\Enigma Dungeons\\\\dialogueContinueButton", new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
            // The continue button's PressStartFade effect is built from the button itself, so it
            // can only be attached after the window exists, reached through DialogueWindows[0].
            dialogueController4.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogueController4.DialogueWindows[0].ContinueButton, 2, 0.025f));

            // ScriptID counts from 1, while every action list below is indexed from 0 by the order
            // scripts are added, so the script with ScriptID 1 uses DialogueActionsEnter[0] and
            // DialogueActionsExit[0]; seven scripts give indexes 0 to 6.
            DialogueScript dialogueScript4 = new DialogueScript("There she is!");
            dialogueScript4.ScriptID = 1;
            DialogueScript dialogueScript5 = new DialogueScript("Oh ho. So it seems the princess has found herself a champion.");
            dialogueScript5.ScriptID = 2;
            DialogueScript dialogueScript6 = new DialogueScript("That's right! I'm here to save her!");
            dialogueScript6.ScriptID = 3;
            DialogueScript dialogueScript7 = new DialogueScript("Really now. Tell me, who is going to save you?");
            dialogueScript7.ScriptID = 4;
            DialogueScript dialogueScript8 = new DialogueScript("No!");
            dialogueScript8.ScriptID = 5;
            DialogueScript dialogueScript9 = new DialogueScript("Gah! What's going on? What did you do?!");
            dialogueScript9.ScriptID = 6;
            DialogueScript dialogueScript10 = new DialogueScript("Hurry! Go and place all of the crystals into the slots around the room and then come to the witch. I'll keep her from harming you!");
            dialogueScript10.ScriptID = 7;
            // Add order, not ScriptID, decides each script's list index; reordering these Add
            // calls would attach the action sets below to different lines.
            dialogueController4.DialogueScripts.Add(dialogueScript4);
            dialogueController4.DialogueScripts.Add(dialogueScript5);
            dialogueController4.DialogueScripts.Add(dialogueScript6);
            dialogueController4.DialogueScripts.Add(dialogueScript7);
            dialogueController4.DialogueScripts.Add(dialogueScript8);
            dialogueController4.DialogueScripts.Add(dialogueScript9);
            dialogueController4.DialogueScripts.Add(dialogueScript10);

            // Avatar indexes 0 to 2 follow this add order and are what the HideDialogueAvatar
            // actions below refer to; the UserInputButtonsActive actions use the same 0 to 2
            // range. The hero and the ball of light start visible, the princess at index 2 starts
            // hidden.
            dialogueController4.DialogueAvatars.Add(new DialogueAvatar(gameScene4, "Images\\\\Enigma Dungeons\\\\portraitHero", new Vector2(-350, -100), -5));
            dialogueController4.DialogueAvatars[0].Visible = true;
            dialogueController4.DialogueAvatars.Add(new DialogueAvatar(gameScene4, "Images\\\\Enigma Dungeons\\\\portraitBallOfLight", new Vector2(350, -100), -5));
            dialogueController4.DialogueAvatars[1].Visible = true;
            // Only the ball of light gets 0.7 visibility and a PositionYWave effect built against
            // the avatar itself.
            dialogueController4.DialogueAvatars[1].Visibility = .7f;
            dialogueController4.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(dialogueController4.DialogueAvatars[1], 0, .02f, 15));
            dialogueController4.DialogueAvatars.Add(new DialogueAvatar(gameScene4, "Images\\\\Enigma Dungeons\\\\portraitPrincess", new Vector2(0, -100), -5));
            dialogueController4.DialogueAvatars[2].Visible = false;

            // Must come after all seven scripts are added: the controller was built with empty
            // action lists, and the indexing into DialogueActionsEnter and DialogueActionsExit up
            // to 6 below relies on the sets this call creates.
            dialogueController4.CreateBlankActionSets();
            // Script 0's enter set is the only one that runs TriggerDialogue with false, shows the
            // avatars, clears the window and writes script 0; TriggerDialogue with true comes only
            // in script 6's exit set.
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.TriggerDialogue, false));
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.ShowDialogueAvatar));
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.ClearDialogueWindow));
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteScript, 0));
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 1, .5f));
            // Each exit set starts with GoToScript to the next list index, so the lines play 0, 1,
            // 2 up to 6 in order; the actions after it change what is shown for the next line.
            dialogueController4.DialogueActionsExit[0].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 1));
            dialogueController4.DialogueActionsExit[0].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 0));
            dialogueController4.DialogueActionsExit[0].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 1));
            // The three UserInputButtonsActive flags swap on every exit: after scripts 0, 2 and 4
            // indexes 0 and 1 are off and 2 is on, after scripts 1, 3 and 5 the reverse.
            dialogueController4.DialogueActionsExit[0].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 0));
            dialogueController4.DialogueActionsExit[0].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 1));
            dialogueController4.DialogueActionsExit[0].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 2));

            // Scripts 1, 3 and 5 play no sound cue on entry; scripts 0 and 2 play cue 1, and
            // scripts 4 and 6 play cue 0.
            dialogueController4.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsExit[1].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 2));
            dialogueController4.DialogueActionsExit[1].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 0));
            dialogueController4.DialogueActionsExit[1].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 1));
            dialogueController4.DialogueActionsExit[1].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 0));
            dialogueController4.DialogueActionsExit[1].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 1));
            dialogueController4.DialogueActionsExit[1].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 2));

            dialogueController4.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 1, .5f));
            dialogueController4.DialogueActionsExit[2].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 3));
            dialogueController4.DialogueActionsExit[2].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 0));
            dialogueController4.DialogueActionsExit[2].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 1));
            dialogueController4.DialogueActionsExit[2].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 0));
            dialogueController4.DialogueActionsExit[2].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 1));
            dialogueController4.DialogueActionsExit[2].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 2));

            dialogueController4.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            // The witch-magic emitter belongs to the dialogue scene and starts inactive. It is
            // reached later only through its Name, so "WitchMagic" must match the strings given to
            // MoveParticleEmitterByName in scripts 3 and 5. Its origin is the same point script 4
            // moves the BoL emitter to.
            ParticleEmitter witchMagicEmitter = new ParticleEmitter(gameScene4, "Images\\\\Enigma Dungeons\\\\witchMagic", new IVector2(1), new Vector2(-576, -320), 100, new Vector2(.5f), 0, 100, 400, 0, 10, 20, 4, new Vector2(32), 0, 0, new List<ImageEffect>());
            witchMagicEmitter.Active = false;
            witchMagicEmitter.Name = "WitchMagic";
            // Particles get a linear fade and a random velocity direction over the full 0 to 360
            // range, both built against this emitter.
            witchMagicEmitter.ParticleEffects.Add(ImageEffectCreator.LinearFade(witchMagicEmitter, true, .02f, 0));
            witchMagicEmitter.ParticleEffects.Add(ImageEffectCreator.PositionRandomVelocityDirection(witchMagicEmitter, 2, 6, 0, 360));
            // Entering script 3 passes true for WitchMagic and entering script 5 passes false, so
            // these two calls bracket scripts 3 and 4.
            dialogueController4.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController4, DialogueActionType.MoveParticleEmitterByName, "WitchMagic", true));
            dialogueController4.DialogueActionsExit[3].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 4));
            dialogueController4.DialogueActionsExit[3].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 0));
            dialogueController4.DialogueActionsExit[3].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 1));
            dialogueController4.DialogueActionsExit[3].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 0));
            dialogueController4.DialogueActionsExit[3].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 1));
            dialogueController4.DialogueActionsExit[3].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 2));

            dialogueController4.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 0, .5f));
            // The BoL emitter is not created in this method; it is found by name and its origin is
            // moved to the WitchMagic emitter's origin, -576, -320.
            dialogueController4.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController4, DialogueActionType.MoveParticleEmitterOrigin, "BoL", new Vector2(-576, -320)));
            dialogueController4.DialogueActionsExit[4].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 5));
            dialogueController4.DialogueActionsExit[4].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 0));
            dialogueController4.DialogueActionsExit[4].Add(new DialogueAction(dialogueController4, DialogueActionType.HideDialogueAvatar, 1));
            dialogueController4.DialogueActionsExit[4].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 0));
            dialogueController4.DialogueActionsExit[4].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 1));
            dialogueController4.DialogueActionsExit[4].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 2));

            dialogueController4.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController4, DialogueActionType.MoveParticleEmitterByName, "WitchMagic", false));
            // Unlike exits 0 to 4, script 5's exit hides no avatars before moving to script 6.
            dialogueController4.DialogueActionsExit[5].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 6));
            dialogueController4.DialogueActionsExit[5].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 0));
            dialogueController4.DialogueActionsExit[5].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 1));
            dialogueController4.DialogueActionsExit[5].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 2));

            dialogueController4.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 0, .5f));
            // The last exit has no GoToScript. It triggers dialogue with true, removes this
            // dialogue scene by the name set on gameScene4, and then plays and vanishes the input
            // cue.
            dialogueController4.DialogueActionsExit[6].Add(new DialogueAction(dialogueController4, DialogueActionType.TriggerDialogue, true));
            dialogueController4.DialogueActionsExit[6].Add(new DialogueAction(dialogueController4, DialogueActionType.RemoveScene, "Level06-10Dialogue"));
            dialogueController4.DialogueActionsExit[6].Add(new DialogueAction(dialogueController4, DialogueActionType.PlayInputCue));
            dialogueController4.DialogueActionsExit[6].Add(new DialogueAction(dialogueController4, DialogueActionType.VanishInputCue));

            // Only PlayerAlpha's input is accepted by this controller.
            dialogueController4.AllowedInput.Add(PlayerManager.PlayerAlpha);
            dialogueController4.Active = true;
            // The first script's enter set is invoked directly here, after Active is set and
            // before the scene is added to the player; later enter sets are reached through the
            // GoToScript actions in each exit set.
            foreach (DialogueAction action in dialogueController4.DialogueActionsEnter[0])
            {
                action.Act();
            }
            PlayerManager.PlayerAlpha.AddActiveScene(gameScene4);           
        }

        /// <summary>
        /// Closing conversation for level 10. It puts the level scene back into PlayerAlpha's
        /// active scenes by name and plays nine lines; its last exit removes both scenes, ends the
        /// dialogue and sends the player to the world map.
        /// </summary>
        public void EnigmaDungeonsLevel0610DialogueB()
        {
            // This is the same scene name that script 8's exit set removes at the end, so the two
            // strings must stay the same.
            PlayerManager.PlayerAlpha.AddActiveScene((Scene)GameManager.SearchSceneByName("EnigmaDungeonsLevel06-10"));

            Scene gameScene4 = new Scene(ScenePlacementType.None);
            Camera2D camera4 = new Camera2D(gameScene4, CameraScreenPosition.TopLeft);
            gameScene4.Cameras.Add(camera4);
            // Same name as the first conversation's scene, which script 8's exit removes. The two
            // lines after it look up the PlayerAvatar object twice, play its animation 0 and then
            // pause it right away.
            gameScene4.Name = "Level06-10Dialogue";

            ((RoguePuzzleAvatar)GameManager.SearchForFirstObjectName("PlayerAvatar")).Animation.Play(0, true);
            ((RoguePuzzleAvatar)GameManager.SearchForFirstObjectName("PlayerAvatar")).Animation.Pause();

            // Controller and window settings repeat the first conversation's exactly.
            DialogueController dialogueController4 = new DialogueController(gameScene4, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);
            dialogueController4.DialogueWindows.Add(new DialogueWindow(gameScene4, dialogueController4, "Images\\\\Enigma Dungeons\\\\dialogueBox", "FontImages\\\\Enigma Dungeons\\\\dialogueFont", "Images\\\\Enigma Dungeons\\\\dialogueContinueButton", new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
            dialogueController4.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogueController4.DialogueWindows[0].ContinueButton, 2, 0.025f));

            // ScriptIDs 1 to 9 again map to list indexes 0 to 8 by Add order.
            DialogueScript dialogueScript4 = new DialogueScript("Nooo!!!");
            dialogueScript4.ScriptID = 1;
            DialogueScript dialogueScript5 = new DialogueScript("Princess?");
            dialogueScript5.ScriptID = 2;
            DialogueScript dialogueScript6 = new DialogueScript("Princess, are you alright?");
            dialogueScript6.ScriptID = 3;
            DialogueScript dialogueScript7 = new DialogueScript("Yes. I think I am. What about the witch?");
            dialogueScript7.ScriptID = 4;
            DialogueScript dialogueScript8 = new DialogueScript("Her spirit turned into that spirit orb after it left your body.");
            dialogueScript8.ScriptID = 5;
            DialogueScript dialogueScript9 = new DialogueScript("It seems like you're going to be stuck in there for a while, doesn't it Malice?");
            dialogueScript9.ScriptID = 6;
            DialogueScript dialogueScript10 = new DialogueScript("For the momement -/- But this prison won't hold me forever! I don't know about you princess, but I'm a patient woman.");
            dialogueScript10.ScriptID = 7;
            DialogueScript dialogueScript11 = new DialogueScript("Princess, we should leave. I think your kingdom misses you.");
            dialogueScript11.ScriptID = 8;
            DialogueScript dialogueScript12 = new DialogueScript("You're right. Let's go, my hero.");
            dialogueScript12.ScriptID = 9;
            dialogueController4.DialogueScripts.Add(dialogueScript4);
            dialogueController4.DialogueScripts.Add(dialogueScript5);
            dialogueController4.DialogueScripts.Add(dialogueScript6);
            dialogueController4.DialogueScripts.Add(dialogueScript7);
            dialogueController4.DialogueScripts.Add(dialogueScript8);
            dialogueController4.DialogueScripts.Add(dialogueScript9);
            dialogueController4.DialogueScripts.Add(dialogueScript10);
            dialogueController4.DialogueScripts.Add(dialogueScript11);
            dialogueController4.DialogueScripts.Add(dialogueScript12);

            // Four avatars this time. The hero and a princess portrait at the sides start hidden,
            // a second princess portrait at the centre starts visible, and a purple ball of light
            // at index 3 shares that centre position. It is hidden at first and has the same 0.7
            // visibility and wave as the first conversation's ball of light.
            dialogueController4.DialogueAvatars.Add(new DialogueAvatar(gameScene4, "Images\\\\Enigma Dungeons\\\\portraitHero", new Vector2(-350, -100), -5));
            dialogueController4.DialogueAvatars[0].Visible = false;
            dialogueController4.DialogueAvatars.Add(new DialogueAvatar(gameScene4, "Images\\\\Enigma Dungeons\\\\portraitPrincess", new Vector2(350, -100), -5));
            dialogueController4.DialogueAvatars[1].Visible = false;
            dialogueController4.DialogueAvatars.Add(new DialogueAvatar(gameScene4, "Images\\\\Enigma Dungeons\\\\portraitPrincess", new Vector2(0, -100), -5));
            dialogueController4.DialogueAvatars[2].Visible = true;
            dialogueController4.DialogueAvatars.Add(new DialogueAvatar(gameScene4, "Images\\\\Enigma Dungeons\\\\portraitBallOfLightPurple", new Vector2(0, -100), -5));
            dialogueController4.DialogueAvatars[3].Visible = false;
            dialogueController4.DialogueAvatars[3].Visibility = .7f;
            dialogueController4.DialogueAvatars[3].Effects.Add(ImageEffectCreator.PositionYWave(dialogueController4.DialogueAvatars[3], 0, .02f, 15));

            // Needed before the indexes 0 to 8 below can be used, as in the first conversation.
            dialogueController4.CreateBlankActionSets();
            // Unlike the first conversation, script 0's entry runs no TriggerDialogue action. It
            // shows avatars, clears the window, writes script 0 and moves the BoLP emitter, which
            // this method does not create, to a point whose y is 64 less than the BoL point used
            // earlier.
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.ShowDialogueAvatar));
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.ClearDialogueWindow));
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteScript, 0));
            dialogueController4.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController4, DialogueActionType.MoveParticleEmitterOrigin, "BoLP", new Vector2(-576, -384)));
            // Exits here use UpdateDialogueAvatar instead of HideDialogueAvatar.
            // UserInputButtonsActive is switched off for index 2 after script 0; index 0 comes on
            // when script 1 starts, index 1 after script 2, and index 3 when script 6 starts. None
            // of these is switched off again.
            dialogueController4.DialogueActionsExit[0].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 1));
            dialogueController4.DialogueActionsExit[0].Add(new DialogueAction(dialogueController4, DialogueActionType.UpdateDialogueAvatar));
            dialogueController4.DialogueActionsExit[0].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, false, 2));

            // Script 1 exits with only a GoToScript, so no UpdateDialogueAvatar runs between
            // scripts 1 and 2.
            dialogueController4.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 0));
            dialogueController4.DialogueActionsExit[1].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 2));

            dialogueController4.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsExit[2].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 3));
            dialogueController4.DialogueActionsExit[2].Add(new DialogueAction(dialogueController4, DialogueActionType.UpdateDialogueAvatar));
            dialogueController4.DialogueActionsExit[2].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 1));

            dialogueController4.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            // Sound cues: scripts 0 to 2 play none, 3 and 5 play cue 0, 4 plays cue 1, 6 plays
            // cues 0 and 1, 7 plays cues 1 and 3, and 8 plays cues 0 and 3.
            dialogueController4.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 0, .5f));
            dialogueController4.DialogueActionsExit[3].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 4));
            dialogueController4.DialogueActionsExit[3].Add(new DialogueAction(dialogueController4, DialogueActionType.UpdateDialogueAvatar));

            dialogueController4.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 1, .5f));
            dialogueController4.DialogueActionsExit[4].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 5));
            dialogueController4.DialogueActionsExit[4].Add(new DialogueAction(dialogueController4, DialogueActionType.UpdateDialogueAvatar));

            dialogueController4.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 0, .5f));
            dialogueController4.DialogueActionsExit[5].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 6));
            dialogueController4.DialogueActionsExit[5].Add(new DialogueAction(dialogueController4, DialogueActionType.UpdateDialogueAvatar));

            dialogueController4.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 0, .5f));
            dialogueController4.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 1, .5f));
            // Index 3, the purple ball of light, is turned on as script 6 begins, in the same
            // enter set as its two sound cues.
            dialogueController4.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController4, DialogueActionType.UserInputButtonsActive, true, 3));
            dialogueController4.DialogueActionsExit[6].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 7));
            dialogueController4.DialogueActionsExit[6].Add(new DialogueAction(dialogueController4, DialogueActionType.UpdateDialogueAvatar));

            dialogueController4.DialogueActionsEnter[7].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[7].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 1, .5f));
            dialogueController4.DialogueActionsEnter[7].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 3, .5f));
            dialogueController4.DialogueActionsExit[7].Add(new DialogueAction(dialogueController4, DialogueActionType.GoToScript, 8));
            dialogueController4.DialogueActionsExit[7].Add(new DialogueAction(dialogueController4, DialogueActionType.UpdateDialogueAvatar));

            dialogueController4.DialogueActionsEnter[8].Add(new DialogueAction(dialogueController4, DialogueActionType.WriteText));
            dialogueController4.DialogueActionsEnter[8].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 0, .5f));
            dialogueController4.DialogueActionsEnter[8].Add(new DialogueAction(dialogueController4, DialogueActionType.PlaySoundCue, 3, .5f));
            // The final exit removes the dialogue scene and then the level scene re-added at the
            // start. It then ends the dialogue and issues a walk-through-platform command towards
            // EnigmaDungeonsWorldMap, before the input cue actions.
            dialogueController4.DialogueActionsExit[8].Add(new DialogueAction(dialogueController4, DialogueActionType.RemoveScene, "Level06-10Dialogue"));
            dialogueController4.DialogueActionsExit[8].Add(new DialogueAction(dialogueController4, DialogueActionType.RemoveScene, "EnigmaDungeonsLevel06-10"));
            dialogueController4.DialogueActionsExit[8].Add(new DialogueAction(dialogueController4, DialogueActionType.EndDialogue));
            // PlayerToInt is evaluated now, while the action is built, not when script 8 exits;
            // the minus one shifts its result down by one, so a return of 1 becomes 0.
            dialogueController4.DialogueActionsExit[8].Add(new DialogueAction(dialogueController4, DialogueActionType.WalkThroughPlatformCommand, true, PlayerManager.PlayerToInt(PlayerManager.PlayerAlpha) - 1, 0f, Vector2.Zero, "EnigmaDungeonsWorldMap"));
            dialogueController4.DialogueActionsExit[8].Add(new DialogueAction(dialogueController4, DialogueActionType.PlayInputCue));
            dialogueController4.DialogueActionsExit[8].Add(new DialogueAction(dialogueController4, DialogueActionType.VanishInputCue));

            dialogueController4.AllowedInput.Add(PlayerManager.PlayerAlpha);
            dialogueController4.Active = true;
            // As in the first conversation, script 0's enter set is run directly before the scene
            // is added to PlayerAlpha.
            foreach (DialogueAction action in dialogueController4.DialogueActionsEnter[0])
            {
                action.Act();
            }
            PlayerManager.PlayerAlpha.AddActiveScene(gameScene4);
            ((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 10")).cBool = true;
            // The Contingent flag for "Dungeon 06 - Level 10" is set and SaveGameNow raised as
            // soon as this method runs, before the player has stepped through any line of the
            // closing conversation.
            DataManager.SaveGameNow = true;
        }

        /// <summary>
        /// Builds a standalone death screen scene. It must be called while an object named
        /// RoguePuzzleController can still be found, because that object's Owner name becomes the
        /// exit's target.
        /// </summary>
        public void EnigmaDungeonsDeath()
        {
            Scene gameScene0 = new Scene(ScenePlacementType.None);
            Camera2D camera0 = new Camera2D(gameScene0, CameraScreenPosition.TopLeft);
            gameScene0.Cameras.Add(camera0);
            gameScene0.Name = "EnigmaDungeonsDeath";

            // The died image sits at the screen origin on layer 100, the same layer as the prompt
            // below.
            Image titleImage = new MRPG.Image(gameScene0, "Images\\\\Enigma Dungeons\\\\died", new Vector2(0, 0), 0, Vector2.One);
            titleImage.Layer = 100;

            // Pressing A on this directive leads from this scene, by its own name, to the scene
            // that owns the RoguePuzzleController. The prompt image is drawn 150 units below the
            // title and given a PressStartFade effect.
            ExitScreenDirective exitColliderDirective = new ExitScreenDirective(gameScene0, gameScene0.Name, ((RoguePuzzleController)GameManager.SearchForFirstObjectName("RoguePuzzleController")).Owner.Name, true, Buttons.A, "Images\\\\Enigma Dungeons\\\\diedPressA", new Vector2(0, 150), 0, Vector2.One);
            exitColliderDirective.Layer = 100;
            exitColliderDirective.Effects.Add(ImageEffectCreator.PressStartFade(exitColliderDirective, 3, .015f));
            // A second directive is hidden and placed at 2000, 2000. It passes the puzzle scene's
            // name where the first passes this scene's name, passes an empty string as the second
            // name, and is given the same Buttons.A.
            ExitScreenDirective fakeExitColliderDirective = new ExitScreenDirective(gameScene0, ((RoguePuzzleController)GameManager.SearchForFirstObjectName("RoguePuzzleController")).Owner.Name, "", true, Buttons.A, "Images\\\\Enigma Dungeons\\\\diedPressA", new Vector2(2000, 2000), 0, Vector2.One);
            fakeExitColliderDirective.Visible = false;

            // The death scene is only added to PlayerAlpha; the puzzle scene is not removed here.
            PlayerManager.PlayerAlpha.AddActiveScene(gameScene0);
        }
    }
}
