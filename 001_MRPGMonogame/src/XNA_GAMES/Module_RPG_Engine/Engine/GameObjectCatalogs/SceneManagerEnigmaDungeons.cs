/*
 * Sets up Enigma Dungeons levels 1-3 through 1-9. Each method builds its level with
 * EnigmaDungeonsLevelCreator.CreateLevel, passing 1 and the level number. The methods for levels
 * 3, 4 and 5 also lay a full-screen dialogue scene over the level. Those dialogue methods follow
 * one order: scene and camera, a DialogueController with one window, the scripts, two avatars,
 * blank action sets, then enter and exit action lists indexed by script position. The first
 * script's enter actions are run by hand and take control from the player, and the last script's
 * exit actions hand control back and clear the dialogue scene by its name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MRPG;
using MRPG.Dialogue;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Builds level 1-3 and then a six-script dialogue over it. Each script's behaviour comes
        /// from the enter and exit lists at the same zero-based index. For example, ScriptID 3 sits
        /// at index 2 of DialogueScripts, and its actions live in DialogueActionsEnter[2] and
        /// DialogueActionsExit[2].
        /// </summary>
        public void EnigmaDungeonsLevel0103()
        {
            #region Enigma Dungeons Level 01-03 Scene Creation and Activation
                //Create Level Contents
                EnigmaDungeonsLevelCreator.CreateLevel(1, 3);

                //Create Dialogue Scene
                Scene currentScene = new Scene(ScenePlacementType.FullScreen);
                // The camera receives the scene in its constructor and is also added to the
                // scene's Cameras list, so both steps are needed. This camera is the only one the
                // dialogue scene gets.
                Camera2D dialogueCamera = new Camera2D(currentScene, CameraScreenPosition.TopLeft);
                currentScene.Cameras.Add(dialogueCamera);
            #endregion

            #region Cutscene Level01-03Dialogue
                // This exact string is passed to clearActiveDialogueScenes in the last script's
                // exit list, so renaming the scene here means changing that argument as well.
                currentScene.Name = "Level01-03Dialogue";

                //Create a DialogueController for this dialogue screen
                DialogueController Level01DialogueController3 = new DialogueController(currentScene, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);

                // The same asset paths, vectors and sizes are repeated in the 01-04 and 01-05
                // methods. A change to the dialogue layout has to be made in all three places.
                Level01DialogueController3.DialogueWindows.Add(new DialogueWindow(currentScene, Level01DialogueController3, @"Images\\Enigma Dungeons\\dialogueBox",
                                                                             @"FontImages\\Enigma Dungeons\\dialogueFont", @"Images\\Enigma Dungeons\\dialogueContinueButton",
                                                                            new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
                // The index 0 is valid because exactly one window was added just above. Any effect
                // meant for the continue button has to be attached after the window exists.
                Level01DialogueController3.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(Level01DialogueController3.DialogueWindows[0].ContinueButton, 2, .025f));

                //Place text in Scripts
                DialogueScript LevelDialogue0103 = new DialogueScript("Wow! Those statues are colorful."); LevelDialogue0103.ScriptID = 1;
                // ScriptIDs here start at 1, while the action lists below are indexed from 0. The
                // script with ScriptID 2 is therefore driven by DialogueActionsEnter[1] and
                // DialogueActionsExit[1].
                DialogueScript LevelDialogue0104 = new DialogueScript("Yes -/- um -/- one moment."); LevelDialogue0104.ScriptID = 2;
                // This sentence breaks off after "corresponding" and continues at the start of the
                // next script. The two scripts must stay adjacent and in this order.
                DialogueScript LevelDialogue0105 = new DialogueScript("There! Much better! I made the statues transparent so that you can see the buttons underneath them. You will need to move the different colored statues to their corresponding"); LevelDialogue0105.ScriptID = 3;
                DialogueScript LevelDialogue0106 = new DialogueScript("buttons. By pushing down buttons, you can open various locked doors, cover pits, and so on."); LevelDialogue0106.ScriptID = 4;
                // This sentence also runs on into the following script, which begins with "down by
                // statues".
                DialogueScript LevelDialogue0107 = new DialogueScript("There are some other things you should know about buttons. Grey buttons can be pressed down by any color statue, monsters, or even you. Buttons of other colors can only be pressed"); LevelDialogue0107.ScriptID = 5;
                DialogueScript LevelDialogue0108 = new DialogueScript("down by statues of those corresponding colors."); LevelDialogue0108.ScriptID = 6;

                //Add the dialogue scripts to the controller
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0103);
                // The order of the Add calls fixes each script's position in DialogueScripts, and
                // that position is the index used by the action lists. Inserting or removing a
                // script shifts every later index, so all the following enter and exit lists and
                // every speaking argument would have to be renumbered with it.
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0104);
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0105);
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0106);
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0107);
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0108);

                // The avatars are addressed by insertion order. Index 0 is the hero portrait on
                // the left at x -350, and index 1, added next, is the ball-of-light portrait on
                // the right at x 350. modifyTalkingAvatar refers to them by these indices.
                Level01DialogueController3.DialogueAvatars.Add(new DialogueAvatar(currentScene, @"Images\\Enigma Dungeons\\portraitHero",
                                                                                new Vector2(-350, -100), -5));
                // Both avatars are made visible at creation, before any dialogue action runs.
                Level01DialogueController3.DialogueAvatars[0].Visible = true;

                Level01DialogueController3.DialogueAvatars.Add(new DialogueAvatar(currentScene, @"Images\\Enigma Dungeons\\portraitBallOfLight",
                                                                                new Vector2(350, -100), -5));
                Level01DialogueController3.DialogueAvatars[1].Visible = true;
                // Only avatar 1 gets this Visibility value. Avatar 0 keeps whatever the
                // DialogueAvatar constructor gives it.
                Level01DialogueController3.DialogueAvatars[1].Visibility = .7f;
                // The wave effect is attached to avatar 1 only. Its arguments are the same in all
                // three dialogue methods.
                Level01DialogueController3.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(Level01DialogueController3.DialogueAvatars[1], 0, .02f, 15));

                // The controller was built with empty enter and exit lists, and the code below
                // indexes them from 0 up to the last script. For that reason this call comes after
                // every script is added and before any action is attached.
                Level01DialogueController3.CreateBlankActionSets();

                //Action sets for Dialogue Script 1
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));
                // Resetting avatars and windows on the first script's entry gives the dialogue a
                // known starting state, whatever an earlier dialogue left behind.
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.resetDialogueAvatars));
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.resetDialogueWindows));
                // Speaking starts at 0, the index of the first script.
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifySpeaking, 0));
                // The first speaker is avatar 1, the ball-of-light portrait. In the 01-05 method
                // the first speaker is avatar 0 instead.
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyTalkingAvatar, 1, .5f));
                // Player control is switched off here at the start. It is switched back on only in
                // the last script's exit list, so an exit that skips that list leaves the player
                // unable to move.
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyPlayerControllable, false));

                // Each exit list's speaking argument equals the index of the next script. The exit
                // at index 0 passes 1, and the exit at index 4 passes 5. The final script's exit
                // has no speaking action because nothing follows it.
                Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 1));
                // Window indices 0 and 1 are both shown after the first script. In this method
                // they appear only in this exit list.
                Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 0));
                Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 1));

                //Action sets for Dialogue Script 2
                Level01DialogueController3.DialogueActionsEnter[1].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));
                // The second script switches the talking avatar to 0, the hero portrait. Scripts 3
                // to 6 attach no talking-avatar change in this method.
                Level01DialogueController3.DialogueActionsEnter[1].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyTalkingAvatar, 0, .5f));

                Level01DialogueController3.DialogueActionsExit[1].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 2));
                // After advancing speaking to 2, this exit list also issues the only changeScene
                // action in the file, with "Level0103" as its argument.
                Level01DialogueController3.DialogueActionsExit[1].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.changeScene, "Level0103"));

                //Action sets for Dialogue Script 3
                Level01DialogueController3.DialogueActionsEnter[2].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));

                // Scripts 3, 4 and 5 each clear speaking and text styles on entry and only advance
                // speaking on exit, to 3, 4 and 5 in turn.
                Level01DialogueController3.DialogueActionsExit[2].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 3));

                //Action sets for Dialogue Script 4
                Level01DialogueController3.DialogueActionsEnter[3].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));

                Level01DialogueController3.DialogueActionsExit[3].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 4));

                //Action sets for Dialogue Script 5
                Level01DialogueController3.DialogueActionsEnter[4].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));

                Level01DialogueController3.DialogueActionsExit[4].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 5));

                //Action sets for Dialogue Script 6
                Level01DialogueController3.DialogueActionsEnter[5].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));

                // This is the last script's exit, at index 5. It undoes the
                // modifyPlayerControllable false from the first script's entry.
                Level01DialogueController3.DialogueActionsExit[5].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyPlayerControllable, true));
                // The argument must match currentScene.Name set at the top of this region, or the
                // dialogue scene will not be matched by name.
                Level01DialogueController3.DialogueActionsExit[5].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearActiveDialogueScenes, "Level01-03Dialogue"));
                // Text areas and main camera effects are cleared after the dialogue scene is, in
                // list order.
                Level01DialogueController3.DialogueActionsExit[5].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearDialogueTextAreas));
                Level01DialogueController3.DialogueActionsExit[5].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearMainCameraEffects));


                //Add dialogue control permissions
                Level01DialogueController3.AllowedInput.Add(PlayerManager.PlayerAlpha);

                //Start the dialogue
                Level01DialogueController3.Active = true;
                // The controller is marked active before anything runs. Only the first script's
                // enter list is run here by hand, so its reset and its player-control change take
                // effect before the scene is handed to the player.
                foreach (DialogueAction action in Level01DialogueController3.DialogueActionsEnter[0])
                {
                    // Each action is run in the order it was added to DialogueActionsEnter[0].
                    action.Act();
                }

                //Add the scene to the player
                PlayerManager.PlayerAlpha.AddActiveScene(currentScene);
            #endregion
        }

        /// <summary>
        /// Builds level 1-4 with a single-script dialogue. Enter and exit both use index 0, so the
        /// one exit list both ends the dialogue and restores control. The method then steps the
        /// level scene by hand before adding the dialogue scene.
        /// </summary>
        public void EnigmaDungeonsLevel0104()
        {
            #region Enigma Dungeons Level 01-04 Scene Creation and Activation
            //Create Level Contents
            EnigmaDungeonsLevelCreator.CreateLevel(1, 4);

            //Create Dialogue Scene
            Scene currentScene = new Scene(ScenePlacementType.FullScreen);
            Camera2D dialogueCamera = new Camera2D(currentScene, CameraScreenPosition.TopLeft);
            currentScene.Cameras.Add(dialogueCamera);
            #endregion

            #region Cutscene Level01-04Dialogue
            // This string must equal the clearActiveDialogueScenes argument in the exit list at
            // index 0.
            currentScene.Name = "Level01-04Dialogue";

            //Create a DialogueController for this dialogue screen
            DialogueController Level01DialogueController3 = new DialogueController(currentScene, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);

            // Same window setup as the 01-03 and 01-05 methods.
            Level01DialogueController3.DialogueWindows.Add(new DialogueWindow(currentScene, Level01DialogueController3, @"Images\\Enigma Dungeons\\dialogueBox",
                                                                         @"FontImages\\Enigma Dungeons\\dialogueFont", @"Images\\Enigma Dungeons\\dialogueContinueButton",
                                                                        new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
            Level01DialogueController3.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(Level01DialogueController3.DialogueWindows[0].ContinueButton, 2, .025f));

            //Place text in Scripts
            DialogueScript LevelDialogue0201 = new DialogueScript("Alright then, these square 'buttons' are switches. Switches look and act a lot like buttons, but unlike buttons, once they are pressed down they stay down. They don't pop back up like buttons."); LevelDialogue0201.ScriptID = 1;

            //Add the dialogue scripts to the controller
            Level01DialogueController3.DialogueScripts.Add(LevelDialogue0201);

            // Avatar 0 is the hero portrait and avatar 1 is the ball-of-light portrait, in the
            // same layout as the other dialogue methods.
            Level01DialogueController3.DialogueAvatars.Add(new DialogueAvatar(currentScene, @"Images\\Enigma Dungeons\\portraitHero",
                                                                            new Vector2(-350, -100), -5));
            Level01DialogueController3.DialogueAvatars[0].Visible = true;

            Level01DialogueController3.DialogueAvatars.Add(new DialogueAvatar(currentScene, @"Images\\Enigma Dungeons\\portraitBallOfLight",
                                                                            new Vector2(350, -100), -5));
            Level01DialogueController3.DialogueAvatars[1].Visible = true;
            Level01DialogueController3.DialogueAvatars[1].Visibility = .7f;
            Level01DialogueController3.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(Level01DialogueController3.DialogueAvatars[1], 0, .02f, 15));

            // There is one script here, so only index 0 of the enter and exit lists is used below.
            Level01DialogueController3.CreateBlankActionSets();

            //Action sets for Dialogue Script 1
            Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));
            Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.resetDialogueAvatars));
            Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.resetDialogueWindows));
            Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifySpeaking, 0));
            // With one script, avatar 1 stays the talking avatar for the whole dialogue.
            Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyTalkingAvatar, 1, .5f));
            Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyPlayerControllable, false));

            // There is no next script, so there is no speaking action here. The exit list goes
            // straight to restoring control and tearing the dialogue down.
            Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyPlayerControllable, true));
            Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearActiveDialogueScenes, "Level01-04Dialogue"));
            Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearDialogueTextAreas));
            Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearMainCameraEffects));


            //Add dialogue control permissions
            Level01DialogueController3.AllowedInput.Add(PlayerManager.PlayerAlpha);

            //Start the dialogue
            Level01DialogueController3.Active = true;
            // As in the other methods, only the enter list at index 0 is run by hand after Active
            // is set.
            foreach (DialogueAction action in Level01DialogueController3.DialogueActionsEnter[0])
            {
                action.Act();
            }

            //Step through the Dialogue without using the Invoker to Sync it up with the Frame Rate when it is activated
            for (int repetitions = 0; repetitions <= 100; repetitions++)
            {
                // The loop runs 101 times, for repetitions 0 through 100 inclusive. Each pass
                // looks up the level scene by name twice. If no active scene is named
                // "EnigmaDungeonsLevel01-04", FirstOrDefault returns null and the call throws a
                // NullReferenceException. The loop runs before AddActiveScene below, so the
                // dialogue scene itself is not stepped.
                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel01-04").Process();
                // Every Process is followed by ResetProcess in the same pass, so each of the 101
                // steps ends reset.
                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel01-04").ResetProcess();
            }

            //Add the scene to the player
            PlayerManager.PlayerAlpha.AddActiveScene(currentScene);
            #endregion
        }

        /// <summary>
        /// Builds level 1-5 with a seven-script dialogue, indices 0 to 6. The talking avatar
        /// alternates between the two portraits across the scripts.
        /// </summary>
        public void EnigmaDungeonsLevel0105()
        {
            #region Enigma Dungeons Level 01-05 Scene Creation and Activation
                //Create Level Contents
                EnigmaDungeonsLevelCreator.CreateLevel(1, 5);

                //Create Dialogue Scene
                Scene currentScene = new Scene(ScenePlacementType.FullScreen);
                Camera2D dialogueCamera = new Camera2D(currentScene, CameraScreenPosition.TopLeft);
                currentScene.Cameras.Add(dialogueCamera);
            #endregion

            #region Cutscene Level01-05Dialogue
                // This string must equal the clearActiveDialogueScenes argument in the final exit
                // list at index 6.
                currentScene.Name = "Level01-05Dialogue";

                //Create a DialogueController for this dialogue screen
                DialogueController Level01DialogueController3 = new DialogueController(currentScene, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);

                Level01DialogueController3.DialogueWindows.Add(new DialogueWindow(currentScene, Level01DialogueController3, @"Images\\Enigma Dungeons\\dialogueBox",
                                                                             @"FontImages\\Enigma Dungeons\\dialogueFont", @"Images\\Enigma Dungeons\\dialogueContinueButton",
                                                                            new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
                Level01DialogueController3.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(Level01DialogueController3.DialogueWindows[0].ContinueButton, 2, .025f));

                //Place text in Scripts
                DialogueScript LevelDialogue0302 = new DialogueScript("Great, you're doing well! Perhaps you won't die after all."); LevelDialogue0302.ScriptID = 1;
                DialogueScript LevelDialogue0303 = new DialogueScript("-/- Wait -/- die?"); LevelDialogue0303.ScriptID = 2;
                DialogueScript LevelDialogue0304 = new DialogueScript("Honestly princess, this really isn't difficult. I think that you're worrying for nothing. I mean, the only things that could harm me are the goblins, and they're easy to get around."); LevelDialogue0304.ScriptID = 3;
                DialogueScript LevelDialogue0305 = new DialogueScript("Well, no. You should also have to worry about the spike traps."); LevelDialogue0305.ScriptID = 4;
                DialogueScript LevelDialogue0306 = new DialogueScript("Spike traps?"); LevelDialogue0306.ScriptID = 5;
                DialogueScript LevelDialogue0307 = new DialogueScript("Yes. Make sure to look out for them, they trigger with every other step you make, and will continue to do so even if a statue is on top of them, so be careful."); LevelDialogue0307.ScriptID = 6;
                DialogueScript LevelDialogue0308 = new DialogueScript("Well, that's all I can tell you about this dungeon until we get to the 'boss room'. Good luck!"); LevelDialogue0308.ScriptID = 7;
                

                //Add the dialogue scripts to the controller
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0302);
                // Seven scripts are added, so the action lists below run from index 0 to 6, and
                // speaking values run from 0 to 6.
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0303);
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0304);
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0305);
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0306);
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0307);
                Level01DialogueController3.DialogueScripts.Add(LevelDialogue0308);

                // Same two avatars and effects as in the other dialogue methods. Index 0 is the
                // hero portrait and index 1 is the ball-of-light portrait.
                Level01DialogueController3.DialogueAvatars.Add(new DialogueAvatar(currentScene, @"Images\\Enigma Dungeons\\portraitHero",
                                                                                new Vector2(-350, -100), -5));
                Level01DialogueController3.DialogueAvatars[0].Visible = true;

                Level01DialogueController3.DialogueAvatars.Add(new DialogueAvatar(currentScene, @"Images\\Enigma Dungeons\\portraitBallOfLight",
                                                                                new Vector2(350, -100), -5));
                Level01DialogueController3.DialogueAvatars[1].Visible = true;
                Level01DialogueController3.DialogueAvatars[1].Visibility = .7f;
                Level01DialogueController3.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(Level01DialogueController3.DialogueAvatars[1], 0, .02f, 15));

                // Placed after all seven scripts are added and before any action is attached to
                // the lists.
                Level01DialogueController3.CreateBlankActionSets();

                //Action sets for Dialogue Script 1
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.resetDialogueAvatars));
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.resetDialogueWindows));
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifySpeaking, 0));
                // Unlike the 01-03 and 01-04 methods, this dialogue opens with avatar 0 talking.
                // Later entries switch it at indices 1, 3, 4 and 5 to 1, 0, 1 and 0. Indices 2 and
                // 6 attach no avatar change.
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyTalkingAvatar, 0, .5f));
                Level01DialogueController3.DialogueActionsEnter[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyPlayerControllable, false));

                // The speaking arguments run from 1 here up to 6 at index 5, each naming the
                // script that follows.
                Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 1));
                Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 0));
                // Windows 0 and 1 are shown after the scripts at indices 0, 2, 3 and 4. The exit
                // lists at indices 1 and 5 omit them.
                Level01DialogueController3.DialogueActionsExit[0].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 1));

                //Action sets for Dialogue Script 2
                Level01DialogueController3.DialogueActionsEnter[1].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));
                Level01DialogueController3.DialogueActionsEnter[1].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyTalkingAvatar, 1, .5f));

                // This exit only advances speaking.
                Level01DialogueController3.DialogueActionsExit[1].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 2));

                //Action sets for Dialogue Script 3
                Level01DialogueController3.DialogueActionsEnter[2].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));

                Level01DialogueController3.DialogueActionsExit[2].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 3));
                Level01DialogueController3.DialogueActionsExit[2].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 0));
                Level01DialogueController3.DialogueActionsExit[2].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 1));

                //Action sets for Dialogue Script 4
                Level01DialogueController3.DialogueActionsEnter[3].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));
                Level01DialogueController3.DialogueActionsEnter[3].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyTalkingAvatar, 0, .5f));

                Level01DialogueController3.DialogueActionsExit[3].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 4));
                Level01DialogueController3.DialogueActionsExit[3].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 0));
                Level01DialogueController3.DialogueActionsExit[3].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 1));

                //Action sets for Dialogue Script 5
                Level01DialogueController3.DialogueActionsEnter[4].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));
                Level01DialogueController3.DialogueActionsEnter[4].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyTalkingAvatar, 1, .5f));

                Level01DialogueController3.DialogueActionsExit[4].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 5));
                Level01DialogueController3.DialogueActionsExit[4].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 0));
                Level01DialogueController3.DialogueActionsExit[4].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.showDialogueWindow, 1));

                //Action sets for Dialogue Script 6
                Level01DialogueController3.DialogueActionsEnter[5].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));
                Level01DialogueController3.DialogueActionsEnter[5].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyTalkingAvatar, 0, .5f));

                // This is the last speaking change; script index 6 follows and ends the dialogue.
                Level01DialogueController3.DialogueActionsExit[5].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.speaking, 6));

                //Action sets for Dialogue Script 7
                Level01DialogueController3.DialogueActionsEnter[6].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearSpeakingAndTextStyles));

                // The final exit list at index 6 restores player control, clears this dialogue
                // scene by name, and clears text areas and main camera effects, in that order.
                Level01DialogueController3.DialogueActionsExit[6].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.modifyPlayerControllable, true));
                Level01DialogueController3.DialogueActionsExit[6].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearActiveDialogueScenes, "Level01-05Dialogue"));
                Level01DialogueController3.DialogueActionsExit[6].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearDialogueTextAreas));
                Level01DialogueController3.DialogueActionsExit[6].Add(new DialogueAction(Level01DialogueController3, DialogueActionType.clearMainCameraEffects));


                //Add dialogue control permissions
                Level01DialogueController3.AllowedInput.Add(PlayerManager.PlayerAlpha);

                //Start the dialogue
                Level01DialogueController3.Active = true;
                // Only the first script's enter list is run here. It resets avatars and windows,
                // sets speaking to 0 and the talking avatar to 0, and switches off player control.
                foreach (DialogueAction action in Level01DialogueController3.DialogueActionsEnter[0])
                {
                    action.Act();
                }

                //Add the scene to the player
                PlayerManager.PlayerAlpha.AddActiveScene(currentScene);
            #endregion
        }

        /// <summary>
        /// Levels 1-6 to 1-9 only build their level contents. They create no dialogue scene and do
        /// not change player control here.
        /// </summary>
        public void EnigmaDungeonsLevel0106()
        {
            //Create Level Contents
            EnigmaDungeonsLevelCreator.CreateLevel(1, 6);
        }

        /// <summary>
        /// Passes 1 and 7 to CreateLevel, following the same pattern as 1-6.
        /// </summary>
        public void EnigmaDungeonsLevel0107()
        {
            //Create Level Contents
            EnigmaDungeonsLevelCreator.CreateLevel(1, 7);
        }

        /// <summary>
        /// Passes 1 and 8 to CreateLevel.
        /// </summary>
        public void EnigmaDungeonsLevel0108()
        {
            //Create Level Contents
            EnigmaDungeonsLevelCreator.CreateLevel(1, 8);
        }

        /// <summary>
        /// Passes 1 and 9 to CreateLevel.
        /// </summary>
        public void EnigmaDungeonsLevel0109()
        {
            //Create Level Contents
            EnigmaDungeonsLevelCreator.CreateLevel(1, 9);
        }
    }
}
