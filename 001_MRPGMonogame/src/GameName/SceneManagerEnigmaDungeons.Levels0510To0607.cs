/*
 * Builds the levels from 05-10 through 06-07. For 05-10 and 06-01 it also builds a full-screen
 * dialogue scene that plays over the level. Each dialogue method does the same steps: make a scene
 * with a centred camera, attach a DialogueController with one window, a list of scripts and
 * portrait avatars, then fill one enter and one exit action set per script. After that it runs
 * enter set 0 by hand and adds the scene to PlayerManager.PlayerAlpha. The 05-10 and 06-01 methods
 * also run the level scene a number of times and turn it off. Scenes are found only by name
 * strings, so each name in an action must match the Name given to a scene. The 06-02 to 06-07
 * methods only build the level.
 */
using System.Collections.Generic;
using System.Linq;
using MRPG;
using MRPG.Dialogue;
using Microsoft.Xna.Framework;

namespace GameName
{
        public partial class SceneManagerEnigmaDungeons
        {
            /// <summary>
            /// Builds level 05-10 and then the opening dialogue that plays over it. The order
            /// matters. The level is created first, because the loop at the end looks the level
            /// scene up by name. The dialogue scene is added to the player only after the level
            /// scene has been turned off.
            /// </summary>
            public void EnigmaDungeonsLevel0510()
            {
                // Runs before anything looks up "EnigmaDungeonsLevel05-10" in ActiveScenes. That
                // lookup needs a scene with that exact name to be active.
                EnigmaDungeonsLevelCreator.CreateLevel(5, 10);

                // The scene takes up the full screen and has one camera at the centre. The
                // dialogue window and avatar positions below are given relative to this camera.
                Scene newScene = new Scene(ScenePlacementType.FullScreen);
                Camera2D sceneCamera = new Camera2D(newScene, CameraScreenPosition.Center);
                newScene.Cameras.Add(sceneCamera);
                // The final exit action set matches scenes by this name, through
                // ChangeSceneActivity with "Level05-10Dialogue". Renaming the scene here without
                // changing that string breaks the exit.
                newScene.Name = "Level05-10Dialogue";

                // The controller starts with empty script and action lists, which are filled in
                // below. The numeric and boolean arguments are the same in every dialogue method
                // in this class.
                DialogueController controller = new DialogueController(newScene,
                    new List<DialogueScript>(), new List<List<DialogueAction>>(),
                    new List<List<DialogueAction>>(), true, 8, true, 10, false);


                // Only one window is added, so DialogueWindows[0] below always refers to it. The
                // PressStartFade effect is attached to the window's continue button, and the cast
                // lets the effect be added to its Effects list.
                controller.DialogueWindows.Add(new DialogueWindow(
                       newScene, controller,
                       @"Images\\Enigma Dungeons\\dialogueBox",
                       @"FontImages\\Enigma Dungeons\\dialogueFont",
                       @"Images\\Enigma Dungeons\\dialogueContinueButton",
                       new Vector2(0, 240),
                       new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
                ((MRPGDrawableObject)controller.DialogueWindows[0].ContinueButton).Effects.Add(ImageEffectCreator.PressStartFade(((MRPGDrawableObject)controller.DialogueWindows[0].ContinueButton), 2, .025f));

                // ScriptIDs run from 1 to 6. The action sets below are indexed from 0 to 5, by the
                // position in which each script is added to DialogueScripts.
                DialogueScript dialogueScript1 = new DialogueScript("It's really gusty on this platform. I hope the wind doesn't blow me off of it!"); dialogueScript1.ScriptID = 1;
                DialogueScript dialogueScript2 = new DialogueScript("Fool. That is precisely what I am going to do. I hope you enjoy falling to you death!"); dialogueScript2.ScriptID = 2;
                DialogueScript dialogueScript3 = new DialogueScript("Great. An air elemental. How am I supposed to defeat that?"); dialogueScript3.ScriptID = 3;
                DialogueScript dialogueScript4 = new DialogueScript("You can't -/- at least not without a great deal of magic, which you don't have. The best you can do is dodge it's attacks as you make your way to the crystal."); dialogueScript4.ScriptID = 4;
                DialogueScript dialogueScript5 = new DialogueScript("Aaah! I'm so dead."); dialogueScript5.ScriptID = 5;
                DialogueScript dialogueScript6 = new DialogueScript("Just try to concentrate on getting the switches pressed first. We can deal with the air elemental afterword."); dialogueScript6.ScriptID = 6;

                // The order of these Add calls decides each script's list position, and that
                // position is the index used for DialogueActionsEnter and DialogueActionsExit
                // below.
                controller.DialogueScripts.Add(dialogueScript1);
                controller.DialogueScripts.Add(dialogueScript2);
                controller.DialogueScripts.Add(dialogueScript3);
                controller.DialogueScripts.Add(dialogueScript4);
                controller.DialogueScripts.Add(dialogueScript5);
                controller.DialogueScripts.Add(dialogueScript6);
                // Avatars are referred to only by their index in DialogueAvatars. This is index 0,
                // used by CreateAvatar 0, DestroyAvatar 0 and FadeAvatarIn 0.
                controller.DialogueAvatars.Add(new DialogueAvatar(newScene,
                                                            @"Images\\Enigma Dungeons\\portraitHero",
                                                            new Vector2(-350, -100), -5));
                ((MRPGDrawableObject)controller.DialogueAvatars[0]).Visible = true;

                // Avatar 1 is drawn at 0.7 visibility and given a PositionYWave effect, so it
                // moves up and down while shown. The other avatars have no effect attached.
                controller.DialogueAvatars.Add(new DialogueAvatar(newScene,
                                                            @"Images\\Enigma Dungeons\\portraitBallOfLight",
                                                            new Vector2(350, -100), -5));
                ((MRPGDrawableObject)controller.DialogueAvatars[1]).Visible = true;
                ((MRPGDrawableObject)controller.DialogueAvatars[1]).Visibility = .7f;
                ((MRPGDrawableObject)controller.DialogueAvatars[1]).Effects.Add(ImageEffectCreator.PositionYWave(((MRPGDrawableObject)controller.DialogueAvatars[1]), 0, 0.02f, 15));

                // Avatar 2 starts hidden, sits at the origin and uses 0 as its last argument,
                // where the other two use -5. Only the FadeAvatarIn actions in sets 1 and 2 refer
                // to it before the exit sets destroy it.
                controller.DialogueAvatars.Add(new DialogueAvatar(newScene,
                                                    @"Images\\Enigma Dungeons\\portraitDjinn",
                                                    new Vector2(0, 0), 0));
                ((MRPGDrawableObject)controller.DialogueAvatars[2]).Visible = false;

                // Called after all six scripts are added, because the lines that follow index
                // enter and exit sets 0 through 5 directly. If fewer sets existed, those indexers
                // would throw.
                controller.CreateBlankActionSets();

                // Enter set 0 turns the controller on, creates and activates the window, and
                // creates avatar 0, then starts the first script's text with arguments 1 and 0.5.
                // Only this set creates the window, so the later sets assume it already exists.
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.CreateWindow));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.ActivateWindow));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.CreateAvatar, 0));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 1, .5f));
                // Each exit set i from 0 to 4 continues to i + 1. For example, set 0 names 1 and
                // set 4 names 5. Sets 0 and 2 to 4 also destroy avatars 0 and 1, and set 0 also
                // destroys avatar 2.
                controller.DialogueActionsExit[0].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 1));
                controller.DialogueActionsExit[0].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[0].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));
                controller.DialogueActionsExit[0].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 2));

                // Set 1 has no ProgressScriptText. Instead it fades in all three avatars, with
                // false for avatars 0 and 1 and true for avatar 2.
                controller.DialogueActionsEnter[1].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[1].Add(new DialogueAction(controller, DialogueActionType.FadeAvatarIn, false, 0));
                controller.DialogueActionsEnter[1].Add(new DialogueAction(controller, DialogueActionType.FadeAvatarIn, false, 1));
                controller.DialogueActionsEnter[1].Add(new DialogueAction(controller, DialogueActionType.FadeAvatarIn, true, 2));
                controller.DialogueActionsExit[1].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 2));

                // Set 2 reverses set 1's flags: true for avatars 0 and 1, false for avatar 2.
                controller.DialogueActionsEnter[2].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[2].Add(new DialogueAction(controller, DialogueActionType.FadeAvatarIn, true, 0));
                controller.DialogueActionsEnter[2].Add(new DialogueAction(controller, DialogueActionType.FadeAvatarIn, true, 1));
                controller.DialogueActionsEnter[2].Add(new DialogueAction(controller, DialogueActionType.FadeAvatarIn, false, 2));
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 3));
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                // From set 3 on, ProgressScriptText's first argument alternates 0, 1, 0 from one
                // script to the next, always with 0.5 as the second argument.
                controller.DialogueActionsEnter[3].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[3].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 0, .5f));
                controller.DialogueActionsExit[3].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 4));
                controller.DialogueActionsExit[3].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[3].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                controller.DialogueActionsEnter[4].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[4].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 1, .5f));
                controller.DialogueActionsExit[4].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 5));
                controller.DialogueActionsExit[4].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[4].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                controller.DialogueActionsEnter[5].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[5].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 0, .5f));
                // Set 5 belongs to the last script and has no ContinueToScript, so the dialogue
                // ends here. It changes the activity of this dialogue scene by name, returns to
                // the previous scene, and then runs CreateEvent and CreateInventory.
                controller.DialogueActionsExit[5].Add(new DialogueAction(controller, DialogueActionType.ChangeSceneActivity, "Level05-10Dialogue"));
                controller.DialogueActionsExit[5].Add(new DialogueAction(controller, DialogueActionType.ReturnToPreviousScene));
                controller.DialogueActionsExit[5].Add(new DialogueAction(controller, DialogueActionType.CreateEvent));
                controller.DialogueActionsExit[5].Add(new DialogueAction(controller, DialogueActionType.CreateInventory));

                // Only PlayerAlpha is added to AllowedInput, so the dialogue takes input from that
                // player alone.
                controller.AllowedInput.Add(PlayerManager.PlayerAlpha);
                controller.Active = true;
                // Enter set 0 is run here by hand, once, after the controller is set active, and
                // before the scene is added to the player.
                foreach (DialogueAction action in controller.DialogueActionsEnter[0]) { action.Act(); }

                // Prost the scene
                for (int i = 0; i < 101; i++)
                {
                    // The level scene is looked up by name on each call, and for each of the 101
                    // passes Process runs before ResetProcess. If no active scene has that name,
                    // FirstOrDefault returns null and the call throws a NullReferenceException.
                    PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel05-10").Process();
                    PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel05-10").ResetProcess();
                }
                // Passes false for the level scene after the loop, so the level is switched off
                // while the dialogue runs. The same name lookup as in the loop supplies the scene.
                PlayerManager.PlayerAlpha.ChangeSceneActivity(
                                                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel05-10"),
                                                false);
                // Added last, after the level scene has been turned off, so the dialogue scene is
                // the one newly made active.
                PlayerManager.PlayerAlpha.AddActiveScene(newScene);
            }

            /// <summary>
            /// Builds the closing dialogue for level 05-10. It makes no level and runs no
            /// processing loop. It ends by setting the level's contingent flag and asking for a
            /// save.
            /// </summary>
            public void EnigmaDungeonsLevel0510DialogueB()
            {
                Scene newScene = new Scene(ScenePlacementType.FullScreen);
                Camera2D sceneCamera = new Camera2D(newScene, CameraScreenPosition.Center);
                newScene.Cameras.Add(sceneCamera);
                // Uses the same name as the opening dialogue of 05-10, and the final exit set
                // below refers to it by that string.
                newScene.Name = "Level05-10Dialogue";

                DialogueController controller = new DialogueController(newScene,
                    new List<DialogueScript>(), new List<List<DialogueAction>>(),
                    new List<List<DialogueAction>>(), true, 8, true, 10, false);


                controller.DialogueWindows.Add(new DialogueWindow(
                       newScene, controller,
                       @"Images\\Enigma Dungeons\\dialogueBox",
                       @"FontImages\\Enigma Dungeons\\dialogueFont",
                       @"Images\\Enigma Dungeons\\dialogueContinueButton",
                       new Vector2(0, 240),
                       new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
                ((MRPGDrawableObject)controller.DialogueWindows[0].ContinueButton).Effects.Add(ImageEffectCreator.PressStartFade(((MRPGDrawableObject)controller.DialogueWindows[0].ContinueButton), 2, .025f));

                // Seven scripts with IDs 1 to 7, which means the action sets run from index 0 to
                // 6.
                DialogueScript dialogueScript1 = new DialogueScript("We got the crystal. Now we can get out of here and onto solid ground."); dialogueScript1.ScriptID = 1;
                DialogueScript dialogueScript2 = new DialogueScript("By the way - where do you think the air elemental went to -/- he just dissapeared! It's kindof creepy."); dialogueScript2.ScriptID = 2;
                DialogueScript dialogueScript3 = new DialogueScript("You're worried about where he went? Do you have a death wish or something?!"); dialogueScript3.ScriptID = 3;
                DialogueScript dialogueScript4 = new DialogueScript("No. It's just -/- nevermind."); dialogueScript4.ScriptID = 4;
                DialogueScript dialogueScript5 = new DialogueScript("He probably was just supposed to stop us as long as there were unpressed buttons - or some other such ridiculous rule. Malice is weird like that."); dialogueScript5.ScriptID = 5;
                DialogueScript dialogueScript6 = new DialogueScript("Still././."); dialogueScript6.ScriptID = 6;
                DialogueScript dialogueScript7 = new DialogueScript("Let's get going. We still have a lot of work to do."); dialogueScript7.ScriptID = 7;

                controller.DialogueScripts.Add(dialogueScript1);
                controller.DialogueScripts.Add(dialogueScript2);
                controller.DialogueScripts.Add(dialogueScript3);
                controller.DialogueScripts.Add(dialogueScript4);
                controller.DialogueScripts.Add(dialogueScript5);
                controller.DialogueScripts.Add(dialogueScript6);
                controller.DialogueScripts.Add(dialogueScript7);
                // Only two avatars exist here, so the DestroyAvatar actions below refer to indices
                // 0 and 1 only.
                controller.DialogueAvatars.Add(new DialogueAvatar(newScene,
                                                            @"Images\\Enigma Dungeons\\portraitHero",
                                                            new Vector2(-350, -100), -5));
                ((MRPGDrawableObject)controller.DialogueAvatars[0]).Visible = true;

                controller.DialogueAvatars.Add(new DialogueAvatar(newScene,
                                                            @"Images\\Enigma Dungeons\\portraitBallOfLight",
                                                            new Vector2(350, -100), -5));
                ((MRPGDrawableObject)controller.DialogueAvatars[1]).Visible = true;
                ((MRPGDrawableObject)controller.DialogueAvatars[1]).Visibility = .7f;
                ((MRPGDrawableObject)controller.DialogueAvatars[1]).Effects.Add(ImageEffectCreator.PositionYWave(((MRPGDrawableObject)controller.DialogueAvatars[1]), 0, 0.02f, 15));

                // Creates the sets indexed 0 to 6 below. It must follow the seven script Add
                // calls.
                controller.CreateBlankActionSets();

                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.CreateWindow));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.ActivateWindow));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.CreateAvatar, 0));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 1, .5f));
                // Unlike the other exit sets, set 0 destroys no avatar. Set 1's enter actions
                // contain only ActivateController, with no ProgressScriptText.
                controller.DialogueActionsExit[0].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 1));

                controller.DialogueActionsEnter[1].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsExit[1].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 2));
                controller.DialogueActionsExit[1].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[1].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                // Sets 2 to 6 follow the same pattern. Each enter set calls ProgressScriptText
                // with a first argument that alternates 0, 1, 0, 1, 0. Each exit set i continues
                // to i + 1 and destroys both avatars.
                controller.DialogueActionsEnter[2].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[2].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 0, .5f));
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 3));
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                controller.DialogueActionsEnter[3].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[3].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 1, .5f));
                controller.DialogueActionsExit[3].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 4));
                controller.DialogueActionsExit[3].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[3].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                controller.DialogueActionsEnter[4].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[4].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 0, .5f));
                controller.DialogueActionsExit[4].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 5));
                controller.DialogueActionsExit[4].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[4].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                controller.DialogueActionsEnter[5].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[5].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 1, .5f));
                controller.DialogueActionsExit[5].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 6));
                controller.DialogueActionsExit[5].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[5].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                controller.DialogueActionsEnter[6].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[6].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 0, .5f));
                // The last exit set changes the activity of this dialogue scene and of the level
                // scene, both by exact name. Unlike the opening dialogue, it has no
                // ReturnToPreviousScene.
                controller.DialogueActionsExit[6].Add(new DialogueAction(controller, DialogueActionType.ChangeSceneActivity, "Level05-10Dialogue"));
                controller.DialogueActionsExit[6].Add(new DialogueAction(controller, DialogueActionType.ChangeSceneActivity, "EnigmaDungeonsLevel05-10"));
                controller.DialogueActionsExit[6].Add(new DialogueAction(controller, DialogueActionType.MakeImageBorderInvisible));
                // The player argument is PlayerToInt(PlayerAlpha) minus one, so a value of 1 from
                // PlayerToInt is passed as 0. "EnigmaDungeonsWorldMap" is the audio name, with
                // true, 0 and Vector2.Zero as the remaining arguments.
                controller.DialogueActionsExit[6].Add(new DialogueAction(controller, DialogueActionType.PlayAudioOnce, true, (PlayerManager.PlayerToInt(PlayerManager.PlayerAlpha) - 1), 0, Vector2.Zero, "EnigmaDungeonsWorldMap"));
                controller.DialogueActionsExit[6].Add(new DialogueAction(controller, DialogueActionType.CreateEvent));
                controller.DialogueActionsExit[6].Add(new DialogueAction(controller, DialogueActionType.CreateInventory));

                controller.AllowedInput.Add(PlayerManager.PlayerAlpha);
                controller.Active = true;
                // As in the opening dialogue, only enter set 0 is run here, before the scene is
                // added.
                foreach (DialogueAction action in controller.DialogueActionsEnter[0]) { action.Act(); }

                // There is no processing loop here, and the level scene is not turned off before
                // the dialogue scene is added.
                PlayerManager.PlayerAlpha.AddActiveScene(newScene);

                ((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 10")).cBool = true;
                // Set after the "Dungeon 05 - Level 10" contingent's cBool is made true, so any
                // save this leads to already sees the flag. If the search result is not a
                // Contingent, the cast on the line above throws before this line runs.
                DataManager.SaveGameNow = true;
            }

            /// <summary>
            /// Builds level 06-01 and its opening dialogue. The steps are the same as for 05-10,
            /// but with three scripts, two avatars and the scene names for 06-01.
            /// </summary>
            public void EnigmaDungeonsLevel0601()
            {
                // Must run before the loop below, which looks up "EnigmaDungeonsLevel06-01" by
                // name among the active scenes.
                EnigmaDungeonsLevelCreator.CreateLevel(6, 1);

                Scene newScene = new Scene(ScenePlacementType.FullScreen);
                Camera2D sceneCamera = new Camera2D(newScene, CameraScreenPosition.Center);
                newScene.Cameras.Add(sceneCamera);
                // Must match the string in the last exit set's ChangeSceneActivity action.
                newScene.Name = "Level06-01Dialogue";

                DialogueController controller = new DialogueController(newScene,
                    new List<DialogueScript>(), new List<List<DialogueAction>>(),
                    new List<List<DialogueAction>>(), true, 8, true, 10, false);


                controller.DialogueWindows.Add(new DialogueWindow(
                       newScene, controller,
                       @"Images\\Enigma Dungeons\\dialogueBox",
                       @"FontImages\\Enigma Dungeons\\dialogueFont",
                       @"Images\\Enigma Dungeons\\dialogueContinueButton",
                       new Vector2(0, 240),
                       new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
                ((MRPGDrawableObject)controller.DialogueWindows[0].ContinueButton).Effects.Add(ImageEffectCreator.PressStartFade(((MRPGDrawableObject)controller.DialogueWindows[0].ContinueButton), 2, .025f));

                // Three scripts with IDs 1 to 3, so the action sets are indexed 0 to 2.
                DialogueScript dialogueScript1 = new DialogueScript("This is it? Malice is at the end of thes dungeon, right?"); dialogueScript1.ScriptID = 1;
                DialogueScript dialogueScript2 = new DialogueScript("Yes, but be careful. The witch likes to surround herself with her most challenging puzzles. This fortress will have puzzle elements from all of her other dungeons."); dialogueScript2.ScriptID = 2;
                DialogueScript dialogueScript3 = new DialogueScript("Hmm. This could get interesting."); dialogueScript3.ScriptID = 3;

                controller.DialogueScripts.Add(dialogueScript1);
                controller.DialogueScripts.Add(dialogueScript2);
                controller.DialogueScripts.Add(dialogueScript3);
                controller.DialogueAvatars.Add(new DialogueAvatar(newScene,
                                                            @"Images\\Enigma Dungeons\\portraitHero",
                                                            new Vector2(-350, -100), -5));
                ((MRPGDrawableObject)controller.DialogueAvatars[0]).Visible = true;

                controller.DialogueAvatars.Add(new DialogueAvatar(newScene,
                                                            @"Images\\Enigma Dungeons\\portraitBallOfLight",
                                                            new Vector2(350, -100), -5));
                ((MRPGDrawableObject)controller.DialogueAvatars[1]).Visible = true;
                ((MRPGDrawableObject)controller.DialogueAvatars[1]).Visibility = .7f;
                ((MRPGDrawableObject)controller.DialogueAvatars[1]).Effects.Add(ImageEffectCreator.PositionYWave(((MRPGDrawableObject)controller.DialogueAvatars[1]), 0, 0.02f, 15));

                // Called after the three scripts are added, because sets 0, 1 and 2 are indexed
                // directly below.
                controller.CreateBlankActionSets();

                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.CreateWindow));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.ActivateWindow));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.CreateAvatar, 0));
                controller.DialogueActionsEnter[0].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 1, .5f));
                // Exit sets 0 and 1 continue to 1 and 2 and destroy both avatars.
                // ProgressScriptText's first argument goes 1, 0, 1 across the three enter sets.
                controller.DialogueActionsExit[0].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 1));
                controller.DialogueActionsExit[0].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[0].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                controller.DialogueActionsEnter[1].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[1].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 0, .5f));
                controller.DialogueActionsExit[1].Add(new DialogueAction(controller, DialogueActionType.ContinueToScript, 2));
                controller.DialogueActionsExit[1].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 0));
                controller.DialogueActionsExit[1].Add(new DialogueAction(controller, DialogueActionType.DestroyAvatar, 1));

                controller.DialogueActionsEnter[2].Add(new DialogueAction(controller, DialogueActionType.ActivateController));
                controller.DialogueActionsEnter[2].Add(new DialogueAction(controller, DialogueActionType.ProgressScriptText, 1, .5f));
                // Set 2 ends the dialogue. It turns this scene off by name, returns to the
                // previous scene, then runs CreateEvent and CreateInventory.
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.ChangeSceneActivity, "Level06-01Dialogue"));
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.ReturnToPreviousScene));
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.CreateEvent));
                controller.DialogueActionsExit[2].Add(new DialogueAction(controller, DialogueActionType.CreateInventory));

                controller.AllowedInput.Add(PlayerManager.PlayerAlpha);
                controller.Active = true;
                // Enter set 0 runs once, by hand, to open the window and create avatar 0.
                foreach (DialogueAction action in controller.DialogueActionsEnter[0]) { action.Act(); }

                // Prost the scene
                for (int i = 0; i < 101; i++)
                {
                    // Same 101-pass loop of Process then ResetProcess as for 05-10. It throws a
                    // NullReferenceException if no active scene is named
                    // "EnigmaDungeonsLevel06-01".
                    PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel06-01").Process();
                    PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel06-01").ResetProcess();
                }
                PlayerManager.PlayerAlpha.ChangeSceneActivity(
                                                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel06-01"),
                                                false);
                // The dialogue scene is added only after the level scene has been turned off with
                // false.
                PlayerManager.PlayerAlpha.AddActiveScene(newScene);
            }

            /// <summary>
            /// The methods from here on only create the level for the given dungeon and level
            /// numbers. They add no dialogue scene and do no processing or scene switching.
            /// </summary>
            public void EnigmaDungeonsLevel0602()
            {
                // Dungeon 6, level 2.
                EnigmaDungeonsLevelCreator.CreateLevel(6, 2);
            }

            public void EnigmaDungeonsLevel0603()
            {
                // Dungeon 6, level 3.
                EnigmaDungeonsLevelCreator.CreateLevel(6, 3);
            }

            public void EnigmaDungeonsLevel0604()
            {
                // Dungeon 6, level 4.
                EnigmaDungeonsLevelCreator.CreateLevel(6, 4);
            }

            public void EnigmaDungeonsLevel0605()
            {
                // Dungeon 6, level 5.
                EnigmaDungeonsLevelCreator.CreateLevel(6, 5);
            }

            public void EnigmaDungeonsLevel0606()
            {
                // Dungeon 6, level 6.
                EnigmaDungeonsLevelCreator.CreateLevel(6, 6);
            }

            public void EnigmaDungeonsLevel0607()
            {
                // Dungeon 6, level 7, the last level built in this part of the class.
                EnigmaDungeonsLevelCreator.CreateLevel(6, 7);
            }

        }
}
