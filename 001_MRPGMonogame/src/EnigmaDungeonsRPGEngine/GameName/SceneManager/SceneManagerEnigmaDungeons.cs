/*
 * Sets up the levels of the second dungeon chapter by calling
 * EnigmaDungeonsLevelCreator.CreateLevel(2, n) for n from 1 to 10. Levels 02-01 and 02-10 also
 * build a screen-fixed dialogue scene. Each has a camera, a DialogueController with one window,
 * scripts, portrait avatars, and an enter and an exit action list for each script. Once those
 * lists are filled, the controller is switched on, the first script's enter actions are run by
 * hand, and the scene is added to PlayerAlpha's active scenes. Level 02-01 pauses its level scene
 * during the dialogue, while level 02-10 switches character movement off through an action.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using MRPG;
using MRPG.Dialogue;
using Dialogue = MRPG.Dialogue;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Builds level 02-01 and opens a five-script dialogue over it. CreateLevel must run first,
        /// because the end of this method looks up the scene named "EnigmaDungeonsLevel02-01" in
        /// PlayerAlpha.ActiveScenes. That lookup has no null check, so if the scene is missing or
        /// renamed, the calls on it throw NullReferenceException.
        /// </summary>
        public void EnigmaDungeonsLevel0201()
        {
            // Load level map from tmx file and create player and selector sprites:
            EnigmaDungeonsLevelCreator.CreateLevel(2, 1);

            // Create dialogue scene:
            Scene DialogueScene = new Scene(ScenePlacementType.ScreenConstant);

            // The camera is built for this dialogue scene and anchored at
            // CameraScreenPosition.TopLeft, then placed in the scene's own Cameras list.
            Camera2D DialogueSceneCamera = new Camera2D(DialogueScene, CameraScreenPosition.TopLeft);
            DialogueScene.Cameras.Add(DialogueSceneCamera);

            // The DeactivateAndRemoveScene action in Exit 5 matches this name character for
            // character, so the two strings must be changed together.
            DialogueScene.Name = "Level02-01Dialogue";

            // Creating dialogue controller:
            List<Dialogue.DialogueScript> dialogueScripts = new List<Dialogue.DialogueScript>();
            // These lists start empty and are handed to the controller. Nothing in this method
            // fills the action lists before CreateBlankActionSets runs, so the indexed access to
            // DialogueActionsEnter and DialogueActionsExit further down depends on that call.
            List<List<Dialogue.DialogueAction>> dialogueActionsEnter = new List<List<Dialogue.DialogueAction>>();
            List<List<Dialogue.DialogueAction>> dialogueActionsExit = new List<List<Dialogue.DialogueAction>>();

            // The trailing flags and numbers are passed through unchanged. Level 02-10 builds its
            // controller with the same values.
            Dialogue.DialogueController DialogueSceneDialogueController = new Dialogue.DialogueController(
                DialogueScene, dialogueScripts, dialogueActionsEnter, dialogueActionsExit,
                true, 8, true, 10, false);

            // Creating the dialogue window:
            DialogueSceneDialogueController.DialogueWindows.Add(new Dialogue.DialogueWindow(
                DialogueScene, DialogueSceneDialogueController,
                @"Images\\Enigma Dungeons\\dialogueBox",
                @"FontImages\\Enigma Dungeons\\dialogueFont",
                @"Images\\Enigma Dungeons\\dialogueContinueButton",
                new Vector2(0, 240),
                new Vector2(-400, 150),
                new Vector2(400, 330),
                800, 8));

            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueWindows[0].ContinueButton).Effects.Add(
                ImageEffectCreator.PressStartFade(
                    (MRPGDrawableObject)DialogueSceneDialogueController.DialogueWindows[0].ContinueButton,
                    2, 0.025f));

            // Creating the DialogueScripts:

            DialogueScript Script1 = new DialogueScript("You did a great job solving the first dungeon! Hopefully you'll make it through this one too.");
            // ScriptID counts from 1 while the controller's lists count from 0. So Script1 sits at
            // DialogueScripts[0], and its actions are in DialogueActionsEnter[0] and
            // DialogueActionsExit[0]; Script5 pairs with index 4.
            Script1.ScriptID = 1;

            DialogueScript Script2 = new DialogueScript("Now this dungeon has a few more tricks to throw your way. Do you see those cracks in the floor over there?");
            Script2.ScriptID = 2;

            DialogueScript Script3 = new DialogueScript("Yeah. I see them.");
            Script3.ScriptID = 3;

            DialogueScript Script4 = new DialogueScript("Those cracks mean that the floor is unstable there. Once you walk over them the floor will start to crumble away. Some places will crumble faster " +
                "than others, so be careful.");
            Script4.ScriptID = 4;

            DialogueScript Script5 = new DialogueScript("There are also the vines to watch out for. Though they are not dangerous, they will trap you for a short while. -/- That should be all you need to know. Good luck!");
            Script5.ScriptID = 5;

            // The order of these Add calls sets each script's list position, and the action-set
            // indexes and the GoToScript arguments rely on it. Exit 1 is set 0 and passes
            // GoToScript 1, the next position, which is Script2. Inserting a script in the middle
            // shifts every later index.
            DialogueSceneDialogueController.DialogueScripts.Add(Script1);
            DialogueSceneDialogueController.DialogueScripts.Add(Script2);
            DialogueSceneDialogueController.DialogueScripts.Add(Script3);
            DialogueSceneDialogueController.DialogueScripts.Add(Script4);
            DialogueSceneDialogueController.DialogueScripts.Add(Script5);

            // Creating the Avatars:
            DialogueSceneDialogueController.DialogueAvatars.Add(new Dialogue.DialogueAvatar(
                DialogueScene,
                @"Images\\Enigma Dungeons\\portraitHero",
                new Vector2(-350, -100),
                -5));
            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[0]).Visible = true;

            // Avatar 1 is placed at x 350, mirroring the hero's avatar 0 at x -350. Only this
            // avatar gets a 0.7 Visibility and a PositionYWave effect.
            DialogueSceneDialogueController.DialogueAvatars.Add(new Dialogue.DialogueAvatar(
                DialogueScene,
                @"Images\\Enigma Dungeons\\portraitBallOfLight",
                new Vector2(350, -100),
                -5));
            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[1]).Visible = true;
            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[1]).Visibility = 0.7f;
            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[1]).Effects.Add(
                ImageEffectCreator.PositionYWave(
                    (MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[1],
                    0, 0.02f, 15));

            // Creating the DialogueActions:
            DialogueSceneDialogueController.CreateBlankActionSets();

            // Enter 1
            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Only Enter 1 includes DialogueBoxFullVisible, SetVoice and the DialogueScript
            // action. Later enter sets only re-show the window and, for some scripts, a continue
            // button.
            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.DialogueBoxFullVisible));

            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.SetVoice));

            // The argument 0 points at the first list position, Script1, which matches the
            // ScriptID-minus-one convention used for GoToScript.
            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.DialogueScript, 0));

            // ShowContinueButton takes a 0 or 1 followed by 0.5f. Enter 1 and Enter 4 pass 0,
            // Enter 3 passes 1, and Enter 2 and Enter 5 add no ShowContinueButton here.
            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowContinueButton, 0, 0.5f));

            // Exit 1
            DialogueSceneDialogueController.DialogueActionsExit[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.GoToScript, 1));

            // Enter 2
            DialogueSceneDialogueController.DialogueActionsEnter[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Exit 2
            DialogueSceneDialogueController.DialogueActionsExit[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.GoToScript, 2));

            // Each exit that hides the continue button calls HideContinueButton for both 0 and 1,
            // so neither one is left showing when the next script starts.
            DialogueSceneDialogueController.DialogueActionsExit[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 0));

            DialogueSceneDialogueController.DialogueActionsExit[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 1));

            // Enter 3
            DialogueSceneDialogueController.DialogueActionsEnter[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Enter 3 is the only set in this level that uses continue button 1; Exit 3 clears it
            // again with the 0 and 1 pair.
            DialogueSceneDialogueController.DialogueActionsEnter[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowContinueButton, 1, 0.5f));

            // Exit 3
            DialogueSceneDialogueController.DialogueActionsExit[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.GoToScript, 3));

            // Exit 3 moves to position 3, which is Script4, and then hides both continue buttons.
            DialogueSceneDialogueController.DialogueActionsExit[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 0));

            DialogueSceneDialogueController.DialogueActionsExit[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 1));

            // Enter 4
            DialogueSceneDialogueController.DialogueActionsEnter[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Enter 4 goes back to continue button 0, the same one used by Enter 1.
            DialogueSceneDialogueController.DialogueActionsEnter[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowContinueButton, 0, 0.5f));

            // Exit 4
            DialogueSceneDialogueController.DialogueActionsExit[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.GoToScript, 4));

            // Enter 5
            DialogueSceneDialogueController.DialogueActionsEnter[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Exit 5
            DialogueSceneDialogueController.DialogueActionsExit[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.DeactivateAndRemoveScene, "Level02-01Dialogue"));

            // Exit 5 first removes the dialogue scene by the name set above, then runs
            // ReactivateScenes. That action pairs with the ChangeSceneActivity(..., false) call at
            // the end of this method, which is the only deactivation done here.
            DialogueSceneDialogueController.DialogueActionsExit[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ReactivateScenes));
                
            // Timer and PlayMusic come after the scene changes and are built without extra
            // arguments. Level 02-10's final exit ends with the same two actions.
            DialogueSceneDialogueController.DialogueActionsExit[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.Timer));

            DialogueSceneDialogueController.DialogueActionsExit[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.PlayMusic));

            // PlayerAlpha is registered in AllowedInput; this is the same player whose
            // ActiveScenes receive the dialogue scene at the end.
            DialogueSceneDialogueController.AllowedInput.Add(PlayerManager.PlayerAlpha);

            // Activate dialogue controller:
            DialogueSceneDialogueController.Active = true;

            // Trigger first action set:
            foreach (Dialogue.DialogueAction DialogueActionToDo in DialogueSceneDialogueController.DialogueActionsEnter[0])
            {
                // Active is set to true before set 0 runs. Only set 0 is run here, and this method
                // calls no later enter or exit set.
                DialogueActionToDo.Act();
            }

            // Process dungeon scene:
            const Int32 SceneProcessLoops = 100;

            // Times runs from 0 to SceneProcessLoops inclusive, so the level scene is stepped 101
            // times while it is still active, before it is paused and the dialogue is added.
            for (Int32 Times = 0; Times <= SceneProcessLoops; Times++)
            {
                // Each pass looks up the level scene by name again and follows Process with
                // ResetProcess in the same pass.
                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault<Scene>(n => n.Name == "EnigmaDungeonsLevel02-01").Process();
                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault<Scene>(n => n.Name == "EnigmaDungeonsLevel02-01").ResetProcess();
            }

            // Change scene activity:
            PlayerManager.PlayerAlpha.ChangeSceneActivity(
                    PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault<Scene>(n => n.Name == "EnigmaDungeonsLevel02-01"),
                false);

            // Play this dialogue:
            PlayerManager.PlayerAlpha.AddActiveScene(DialogueScene);
        }

        /// <summary>
        /// Levels 02-02 to 02-09 have no dialogue. Each one only builds level (2, n), where n
        /// equals the last two digits of the method name.
        /// </summary>
        public void EnigmaDungeonsLevel0202()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(2, 2);
        }

        public void EnigmaDungeonsLevel0203()
        {
            // No scene lookup or player setup follows, so whatever CreateLevel leaves in place is
            // the whole level.
            EnigmaDungeonsLevelCreator.CreateLevel(2, 3);
        }

        public void EnigmaDungeonsLevel0204()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(2, 4);
        }

        public void EnigmaDungeonsLevel0205()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(2, 5);
        }

        public void EnigmaDungeonsLevel0206()
        {
            // Same as the other plain levels: a single CreateLevel call for chapter 2, level 6.
            EnigmaDungeonsLevelCreator.CreateLevel(2, 6);
        }

        public void EnigmaDungeonsLevel0207()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(2, 7);
        }

        public void EnigmaDungeonsLevel0208()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(2, 8);
        }

        public void EnigmaDungeonsLevel0209()
        {
            // The last level without dialogue before 02-10.
            EnigmaDungeonsLevelCreator.CreateLevel(2, 9);
        }

        /// <summary>
        /// Repeats the 02-01 setup with six scripts and a third avatar, but does not step or
        /// deactivate the level scene. Instead, Enter 1 turns character movement off and Exit 6
        /// turns it back on.
        /// </summary>
        public void EnigmaDungeonsLevel0210()
        {
            // Load level map from tmx file and create player and selector sprites:
            EnigmaDungeonsLevelCreator.CreateLevel(2, 10);

            // Create dialogue scene:
            Scene DialogueScene = new Scene(ScenePlacementType.ScreenConstant);

            Camera2D DialogueSceneCamera = new Camera2D(DialogueScene, CameraScreenPosition.TopLeft);
            DialogueScene.Cameras.Add(DialogueSceneCamera);

            // This name must match the DeactivateAndRemoveScene argument in Exit 6.
            DialogueScene.Name = "Level02-10Dialogue";

            // Creating dialogue controller:
            List<Dialogue.DialogueScript> dialogueScripts = new List<Dialogue.DialogueScript>();
            List<List<Dialogue.DialogueAction>> dialogueActionsEnter = new List<List<Dialogue.DialogueAction>>();
            List<List<Dialogue.DialogueAction>> dialogueActionsExit = new List<List<Dialogue.DialogueAction>>();

            // Built with the same arguments as the 02-01 controller.
            Dialogue.DialogueController DialogueSceneDialogueController = new Dialogue.DialogueController(
                DialogueScene, dialogueScripts, dialogueActionsEnter, dialogueActionsExit,
                true, 8, true, 10, false);

            // Creating the dialogue window:
            DialogueSceneDialogueController.DialogueWindows.Add(new Dialogue.DialogueWindow(
                DialogueScene, DialogueSceneDialogueController,
                @"Images\\Enigma Dungeons\\dialogueBox",
                @"FontImages\\Enigma Dungeons\\dialogueFont",
                @"Images\\Enigma Dungeons\\dialogueContinueButton",
                new Vector2(0, 240),
                new Vector2(-400, 150),
                new Vector2(400, 330),
                800, 8));

            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueWindows[0].ContinueButton).Effects.Add(
                ImageEffectCreator.PressStartFade(
                    (MRPGDrawableObject)DialogueSceneDialogueController.DialogueWindows[0].ContinueButton,
                    2, 0.025f));

            // Creating the DialogueScripts:

            DialogueScript Script1 = new DialogueScript("Yous not belong here. Go away.");
            // Six scripts here, so they occupy list positions 0 to 5, and the action sets run from
            // DialogueActionsEnter[0] and DialogueActionsExit[0] through [5].
            Script1.ScriptID = 1;

            DialogueScript Script2 = new DialogueScript("Oh my, a troll. This could get dangeorus.");
            Script2.ScriptID = 2;

            DialogueScript Script3 = new DialogueScript("Leave, or I hurt yous. I means it!");
            Script3.ScriptID = 3;

            DialogueScript Script4 = new DialogueScript("Be careful. These types of trolls are known for being able to hurt others just from the vibrations of their steps.");
            Script4.ScriptID = 4;

            DialogueScript Script5 = new DialogueScript("So what should I do?");
            Script5.ScriptID = 5;

            DialogueScript Script6 = new DialogueScript("Just don't get too close to him.");
            Script6.ScriptID = 6;

            // As in 02-01, this Add order fixes the positions that GoToScript and the enter and
            // exit indexes refer to.
            DialogueSceneDialogueController.DialogueScripts.Add(Script1);
            DialogueSceneDialogueController.DialogueScripts.Add(Script2);
            DialogueSceneDialogueController.DialogueScripts.Add(Script3);
            DialogueSceneDialogueController.DialogueScripts.Add(Script4);
            DialogueSceneDialogueController.DialogueScripts.Add(Script5);
            DialogueSceneDialogueController.DialogueScripts.Add(Script6);

            // Creating the Avatars:
            DialogueSceneDialogueController.DialogueAvatars.Add(new Dialogue.DialogueAvatar(
                DialogueScene,
                @"Images\\Enigma Dungeons\\portraitHero",
                new Vector2(-350, -100),
                -5));
            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[0]).Visible = true;

            // Avatar 1 gets the same placement, 0.7 Visibility and PositionYWave effect as in
            // level 02-01.
            DialogueSceneDialogueController.DialogueAvatars.Add(new Dialogue.DialogueAvatar(
                DialogueScene,
                @"Images\\Enigma Dungeons\\portraitBallOfLight",
                new Vector2(350, -100),
                -5));
            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[1]).Visible = true;
            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[1]).Visibility = 0.7f;
            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[1]).Effects.Add(
                ImageEffectCreator.PositionYWave(
                    (MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[1],
                    0, 0.02f, 15));

            // This avatar is index 2, placed at x 0 and y -150. The ShowAvatar actions below refer
            // to it by the index 2.
            DialogueSceneDialogueController.DialogueAvatars.Add(new Dialogue.DialogueAvatar(
                DialogueScene,
                @"Images\\Enigma Dungeons\\portraitTroll",
                new Vector2(0, -150),
                -5));
            ((MRPGDrawableObject)DialogueSceneDialogueController.DialogueAvatars[0]).Visible = false;

            // Creating the DialogueActions:
            DialogueSceneDialogueController.CreateBlankActionSets();

            // Enter 1
            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // As in 02-01, only Enter 1 includes DialogueBoxFullVisible, SetVoice and the
            // DialogueScript action.
            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.DialogueBoxFullVisible));

            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.SetVoice));

            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.DialogueScript, 0));

            // ShowAvatar takes a flag and an avatar index. Enter 1 passes false for 0 and 1 and
            // true for 2. Enter 2 and Enter 4 invert this, Enter 3 repeats Enter 1, and Enter 5
            // and Enter 6 leave the flags as Enter 4 set them.
            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, false, 0));

            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, false, 1));

            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, true, 2));

            // Movement is switched off with the first script and switched back on only in Exit 6,
            // so the dialogue must reach Exit 6 for movement to return.
            DialogueSceneDialogueController.DialogueActionsEnter[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ActivateCharacterMovement, false));

            // Exit 1
            DialogueSceneDialogueController.DialogueActionsExit[0].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.GoToScript, 1));

            // Enter 2
            DialogueSceneDialogueController.DialogueActionsEnter[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Enter 2 sets the flag true for avatars 0 and 1 and false for avatar 2, the reverse
            // of Enter 1.
            DialogueSceneDialogueController.DialogueActionsEnter[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, true, 0));

            DialogueSceneDialogueController.DialogueActionsEnter[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, true, 1));

            DialogueSceneDialogueController.DialogueActionsEnter[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, false, 2));

            // Enter 2 shows continue button 0, and Exit 2 clears it with the 0 and 1 pair.
            DialogueSceneDialogueController.DialogueActionsEnter[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowContinueButton, 0, 0.5f));

            // Exit 2
            DialogueSceneDialogueController.DialogueActionsExit[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.GoToScript, 2));

            DialogueSceneDialogueController.DialogueActionsExit[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 0));

            DialogueSceneDialogueController.DialogueActionsExit[1].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 1));

            // Enter 3
            DialogueSceneDialogueController.DialogueActionsEnter[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Enter 3 repeats Enter 1's flags and adds no continue button.
            DialogueSceneDialogueController.DialogueActionsEnter[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, false, 0));

            DialogueSceneDialogueController.DialogueActionsEnter[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, false, 1));

            DialogueSceneDialogueController.DialogueActionsEnter[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, true, 2));

            // Exit 3
            DialogueSceneDialogueController.DialogueActionsExit[2].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.GoToScript, 3));

            // Enter 4
            DialogueSceneDialogueController.DialogueActionsEnter[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Enter 4 repeats Enter 2's avatar flags and continue button 0.
            DialogueSceneDialogueController.DialogueActionsEnter[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, true, 0));

            DialogueSceneDialogueController.DialogueActionsEnter[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, true, 1));

            DialogueSceneDialogueController.DialogueActionsEnter[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowAvatar, false, 2));

            DialogueSceneDialogueController.DialogueActionsEnter[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowContinueButton, 0, 0.5f));

            // Exit 4
            DialogueSceneDialogueController.DialogueActionsExit[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.GoToScript, 4));

            // Exit 4 moves to position 4, Script5, and then hides both continue buttons.
            DialogueSceneDialogueController.DialogueActionsExit[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 0));

            DialogueSceneDialogueController.DialogueActionsExit[3].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 1));

            // Enter 5
            DialogueSceneDialogueController.DialogueActionsEnter[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Enter 5 uses continue button 1, whereas Enter 2, Enter 4 and Enter 6 use button 0.
            DialogueSceneDialogueController.DialogueActionsEnter[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowContinueButton, 1, 0.5f));

            // Exit 5
            DialogueSceneDialogueController.DialogueActionsExit[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.GoToScript, 5));

            // Exit 5 moves to position 5, Script6, and then hides both continue buttons.
            DialogueSceneDialogueController.DialogueActionsExit[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 0));

            DialogueSceneDialogueController.DialogueActionsExit[4].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.HideContinueButton, 1));

            // Enter 6
            DialogueSceneDialogueController.DialogueActionsEnter[5].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowWindow));

            // Enter 6 shows button 0 for the final script; Exit 6 does not hide it before removing
            // the scene.
            DialogueSceneDialogueController.DialogueActionsEnter[5].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ShowContinueButton, 0, 0.5f));

            // Exit 6
            DialogueSceneDialogueController.DialogueActionsExit[5].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.DeactivateAndRemoveScene, "Level02-10Dialogue"));

            // After removing the scene named "Level02-10Dialogue", Exit 6 turns movement back on.
            // There is no ReactivateScenes here, because this method deactivates no scene.
            DialogueSceneDialogueController.DialogueActionsExit[5].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.ActivateCharacterMovement, true));

            // As in 02-01, the final exit set ends with Timer and then PlayMusic.
            DialogueSceneDialogueController.DialogueActionsExit[5].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.Timer));

            DialogueSceneDialogueController.DialogueActionsExit[5].Add(
                new Dialogue.DialogueAction(DialogueSceneDialogueController, Dialogue.DialogueActionType.PlayMusic));

            // PlayerAlpha is registered in AllowedInput, the same player that receives the scene
            // below.
            DialogueSceneDialogueController.AllowedInput.Add(PlayerManager.PlayerAlpha);

            // Activate dialogue controller:
            DialogueSceneDialogueController.Active = true;

            // Trigger first action set:
            foreach (Dialogue.DialogueAction DialogueActionToDo in DialogueSceneDialogueController.DialogueActionsEnter[0])
            {
                // Only Enter 1 is run here, after Active has been set; this method invokes no
                // other set.
                DialogueActionToDo.Act();
            }

            // Unlike 02-01, the level scene is neither stepped nor deactivated first. The dialogue
            // scene is simply added to PlayerAlpha's active scenes alongside it.
            PlayerManager.PlayerAlpha.AddActiveScene(DialogueScene);
        }
    }
}
