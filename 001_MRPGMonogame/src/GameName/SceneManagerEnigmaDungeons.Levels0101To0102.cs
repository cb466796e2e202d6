/*
 * Builds the dialogue scenes for levels 1 and 2 of dungeon 1, plus a second dialogue scene for
 * level 1. Each method follows the same steps. It can first build the level through
 * EnigmaDungeonsLevelCreator.CreateLevel, then makes a world scene with one fullscreen camera. It
 * attaches a DialogueController with one window, a list of scripts and two portrait avatars, and
 * fills one enter list and one exit list of actions per script. It runs enter list 0 by hand and
 * hands the scene to PlayerManager.PlayerAlpha. Scripts are linked only by GoToScript actions in
 * the exit lists; the last exit list has ApplySettings and the Communicate actions instead.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MRPG;
using MRPG.Dialogue;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {

        #region Enigma Dungeon 1 Level 1 Scenes

        /// <summary>
        /// Creates the Scene for the Opening Dialogue of the Enigma Dungeon Test Level.
        /// </summary>
        public void EnigmaDungeonsLevel0101()
        {
            // The level for dungeon 1, level 1 is built before anything else. The dialogue scene
            // made below reaches PlayerAlpha only at the very end of this method.
            EnigmaDungeonsLevelCreator.CreateLevel(1, 1);

            // declare variables
            Scene activeScene;
            // Both locals are assigned below and used only inside this method. The scene leaves
            // through AddActiveScene, and the controller only through the scene passed to its
            // constructor.
            DialogueController dialogueController;


            // create scene
            activeScene = new Scene(ScenePlacementType.World);
            {
                // create camera
                Camera2D camera2D = new Camera2D(activeScene, CameraScreenPosition.Fullscreen);
                // One fullscreen camera is the only camera in this scene; the other two methods
                // here set up their camera the same way.
                activeScene.Cameras.Add(camera2D);

                // set scene name
                activeScene.Name = "Level01-01Dialogue";

                //create dialogue controller
                dialogueController = new DialogueController(activeScene, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);
                {
                    // create dialogue window
                    dialogueController.DialogueWindows.Add(new DialogueWindow(activeScene, dialogueController, "Images\\\\Enigma Dungeons\\\\dialogueBox", "FontImages\\\\Enigma Dungeons\\\\dialogueFont", "Images\\\\Enigma Dungeons\\\\dialogueContinueButton", new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
                        // DialogueWindows[0] is the window added on the line above and the only
                        // window in this controller. The PressStartFade effect is attached to its
                        // continue button, so this line depends on that Add running first.
                        dialogueController.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogueController.DialogueWindows[0].ContinueButton, 2, .025f));

                    // create dialogue scripts
                    DialogueScript dialogueScript = new DialogueScript("This is one of the many dungeons that Malice owns. There is a crystal at the end of each dungeon that you will need to collect in order to open up a path to where Malice resides.");
                        // ScriptID counts from 1, but the positions used by the action lists and
                        // by GoToScript count from 0. This script, ScriptID 1, sits at position 0.
                        dialogueScript.ScriptID = 1;
                    DialogueScript dialogueScript2 = new DialogueScript("There are five such crystals in all.");
                        dialogueScript2.ScriptID = 2;
                    DialogueScript dialogueScript3 = new DialogueScript("It'll be a cinch!");
                        // Each script's ScriptID is one more than its position in DialogueScripts.
                        // For example, ScriptID 3 is at position 2 and is reached by GoToScript 2.
                        dialogueScript3.ScriptID = 3;
                    DialogueScript dialogueScript4 = new DialogueScript("It won't be as easy as you think, I fear. Malice is fond of puzzles and thus made a puzzle that will need to be solved in every room of her dungeons.");
                        dialogueScript4.ScriptID = 4;
                    DialogueScript dialogueScript5 = new DialogueScript("How evil! - - And tedious. How much free time does she have?");
                        dialogueScript5.ScriptID = 5;
                    DialogueScript dialogueScript6 = new DialogueScript("Don't worry too much - I will be helping you through the first few rooms of this dungeon.");
                        dialogueScript6.ScriptID = 6;
                    DialogueScript dialogueScript7 = new DialogueScript("Let's try moving. Do you see the statue over there? Try moving to it. Use the D-Pad or Left Analogue Stick to move in the direction you wish to move.");
                        dialogueScript7.ScriptID = 7;
                    DialogueScript dialogueScript8 = new DialogueScript("-/- Alright. I'm not sure what you mean by 'Use the D-Pad or Left Analogue Stick', but I do know how to walk.");
                        // The text is kept exactly as written, including the leading marks.
                        dialogueScript8.ScriptID = 8;

                    // The order of these Adds gives the scripts positions 0 to 7. The action lists
                    // below use the same indexes, and each GoToScript target equals the position
                    // of the script added next. Reordering these lines therefore changes which
                    // text comes after which.
                    dialogueController.DialogueScripts.Add(dialogueScript);
                    dialogueController.DialogueScripts.Add(dialogueScript2);
                    dialogueController.DialogueScripts.Add(dialogueScript3);
                    dialogueController.DialogueScripts.Add(dialogueScript4);
                    dialogueController.DialogueScripts.Add(dialogueScript5);
                    dialogueController.DialogueScripts.Add(dialogueScript6);
                    dialogueController.DialogueScripts.Add(dialogueScript7);
                    dialogueController.DialogueScripts.Add(dialogueScript8);

                    // create dialogue avatars
                    dialogueController.DialogueAvatars.Add(new DialogueAvatar(activeScene, "Images\\\\Enigma Dungeons\\\\portraitHero", new Vector2(-350, -100), -5));
                    // Avatar 0 is the hero portrait at x -350 and avatar 1 the second portrait
                    // mirrored at x 350, both at y -100. HighlightPortrait and MimicTalking below
                    // only ever take 0 or 1, matching these two positions in DialogueAvatars.
                    dialogueController.DialogueAvatars[0].Visible = true;
                    dialogueController.DialogueAvatars.Add(new DialogueAvatar(activeScene, "Images\\\\Enigma Dungeons\\\\portraitBallOfLight", new Vector2(350, -100), -5));
                    dialogueController.DialogueAvatars[1].Visible = true;
                    // Only avatar 1 gets a Visibility value (.7f) and a PositionYWave effect.
                    // Avatar 0 keeps whatever the DialogueAvatar constructor gives it.
                    dialogueController.DialogueAvatars[1].Visibility = .7f;
                    dialogueController.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(dialogueController.DialogueAvatars[1], 0.0f, .02f, 15));

                    // create dialogue actions
                    dialogueController.CreateBlankActionSets();

                    // CreateBlankActionSets has run before this point, because every line below
                    // indexes DialogueActionsEnter and DialogueActionsExit directly. Enter list 0
                    // runs, in order, WriteText, OpenWindow, ShowPortraits, HighlightPortrait 0,
                    // Typewrite and CursorVisible false. It is the only list started by this
                    // method itself.
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.OpenWindow));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.ShowPortraits));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.HighlightPortrait, 0));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 0, 0.5f));
                    // CursorVisible is set to false here at the start and set back to true only in
                    // exit list 7, the last one.
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.CursorVisible, false));

                    // GoToScript 1 targets position 1, the script whose ScriptID is 2. This exit
                    // list adds no MimicTalking, unlike exit lists 1 to 4 and 6.
                    dialogueController.DialogueActionsExit[0].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 1));

                    // Enter list 1 only writes text, with no Typewrite; enter list 6 is built the
                    // same way.
                    dialogueController.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));

                    dialogueController.DialogueActionsExit[1].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 2));
                    // MimicTalking is added for both avatars, 0 and 1, after the GoToScript in
                    // exit lists 1, 2, 3, 4 and 6 of this method.
                    dialogueController.DialogueActionsExit[1].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 0));
                    dialogueController.DialogueActionsExit[1].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 1));


                    dialogueController.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    // Typewrite's first argument alternates from one typewritten script to the
                    // next: 0, 1, 0, 1, 0, 1 across enter lists 0, 2, 3, 4, 5 and 7. The second
                    // argument is 0.5f in every Typewrite in this file.
                    dialogueController.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 1, 0.5f));

                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 3));
                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 0));
                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 1));
                    
                    
                    dialogueController.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 0, 0.5f));
                    
                    dialogueController.DialogueActionsExit[3].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 4));
                    dialogueController.DialogueActionsExit[3].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 0));
                    dialogueController.DialogueActionsExit[3].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 1));
                    
                    
                    dialogueController.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 1, 0.5f));

                    dialogueController.DialogueActionsExit[4].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 5));
                    dialogueController.DialogueActionsExit[4].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 0));
                    dialogueController.DialogueActionsExit[4].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 1));
                    
                    
                    dialogueController.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 0, 0.5f));

                    // Exit list 5 only moves on to position 6 and adds no MimicTalking.
                    dialogueController.DialogueActionsExit[5].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 6));


                    dialogueController.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));

                    // GoToScript 7 targets the last position. Past this point no exit list
                    // contains a GoToScript.
                    dialogueController.DialogueActionsExit[6].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 7));
                    dialogueController.DialogueActionsExit[6].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 0));
                    dialogueController.DialogueActionsExit[6].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 1));
                    
                    
                    dialogueController.DialogueActionsEnter[7].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[7].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 1, 0.5f));

                    // This is the last exit list and has no GoToScript. It sets CursorVisible back
                    // to true, calls ApplySettings, and then adds CommunicateEndOfDialogue before
                    // CommunicateEndOfActions.
                    dialogueController.DialogueActionsExit[7].Add(new DialogueAction(dialogueController, DialogueActionType.CursorVisible, true));
                    // The string passed to ApplySettings is the same text as activeScene.Name set
                    // earlier in this method.
                    dialogueController.DialogueActionsExit[7].Add(new DialogueAction(dialogueController, DialogueActionType.ApplySettings, "Level01-01Dialogue"));
                    dialogueController.DialogueActionsExit[7].Add(new DialogueAction(dialogueController, DialogueActionType.CommunicateEndOfDialogue));
                    dialogueController.DialogueActionsExit[7].Add(new DialogueAction(dialogueController, DialogueActionType.CommunicateEndOfActions));
                }

                // Only PlayerAlpha is added to AllowedInput, and this is done before the
                // controller is made active.
                dialogueController.AllowedInput.Add(PlayerManager.PlayerAlpha);

                // The controller is made active before the enter actions of script 0 run in the
                // block below.
                dialogueController.Active = true;
                {
                    // Runs enter list 0 in the order it was filled. Nothing in this method runs
                    // any other enter or exit list.
                    foreach (DialogueAction dialogueAction in dialogueController.DialogueActionsEnter[0])
                    {
                        dialogueAction.Act();
                    }
                }
            }
            // The scene goes to PlayerAlpha only after its camera, controller and first enter
            // actions are all in place.
            PlayerManager.PlayerAlpha.AddActiveScene(activeScene);
        }

        /// <summary>
        /// Creates the Scene for the Second Dialogue of the Enigma Dungeon Test Level.
        /// </summary>
        public void EnigmaDungeonsLevel0101DialogueB()
        {
            // declare variables
            Scene activeScene;
            // Unlike the two other methods, this one does not call
            // EnigmaDungeonsLevelCreator.CreateLevel, so it only builds a dialogue scene.
            DialogueController dialogueController;


            // create scene
            activeScene = new Scene(ScenePlacementType.World);
            {
                // create camera
                Camera2D camera2D = new Camera2D(activeScene, CameraScreenPosition.Fullscreen);
                // This camera setup is the same as in EnigmaDungeonsLevel0101.
                activeScene.Cameras.Add(camera2D);

                // set scene name
                activeScene.Name = "Level01-01Dialogue";

                //create dialogue controller
                dialogueController = new DialogueController(activeScene, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);
                {
                    // create dialogue window
                    dialogueController.DialogueWindows.Add(new DialogueWindow(activeScene, dialogueController, "Images\\\\Enigma Dungeons\\\\dialogueBox", "FontImages\\\\Enigma Dungeons\\\\dialogueFont", "Images\\\\Enigma Dungeons\\\\dialogueContinueButton", new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
                        // The fade effect goes on DialogueWindows[0], the one window added just
                        // above, so the Add must come first.
                        dialogueController.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogueController.DialogueWindows[0].ContinueButton, 2, .025f));

                    // create dialogue scripts
                    DialogueScript dialogueScript = new DialogueScript("The statue is in your way, so you will need to move it. Be careful, though, you will only be able to push it. Keep that in mind when you are moving statues.");
                        // Three scripts, with ScriptIDs 1 to 3 at positions 0 to 2, so GoToScript
                        // targets here run 1 and 2.
                        dialogueScript.ScriptID = 1;
                    DialogueScript dialogueScript2 = new DialogueScript("That's weird. Why can I only push them?");
                        dialogueScript2.ScriptID = 2;
                    // The '-/-' mark stays in the text exactly as in the other scripts that use
                    // it.
                    DialogueScript dialogueScript3 = new DialogueScript("Have you ever tried to grab one of these things and pull? -/- Trust me, pushing is the only way. Just hurry up, alright? There are a lot more rooms to go through.");
                        dialogueScript3.ScriptID = 3;
                    

                    // The order of these Adds sets positions 0, 1 and 2, which the action lists
                    // below index.
                    dialogueController.DialogueScripts.Add(dialogueScript);
                    dialogueController.DialogueScripts.Add(dialogueScript2);
                    dialogueController.DialogueScripts.Add(dialogueScript3);
                    

                    // create dialogue avatars
                    dialogueController.DialogueAvatars.Add(new DialogueAvatar(activeScene, "Images\\\\Enigma Dungeons\\\\portraitHero", new Vector2(-350, -100), -5));
                    // The avatar setup repeats EnigmaDungeonsLevel0101: hero at x -350, the second
                    // portrait at x 350 with Visibility .7f and a PositionYWave effect.
                    dialogueController.DialogueAvatars[0].Visible = true;
                    dialogueController.DialogueAvatars.Add(new DialogueAvatar(activeScene, "Images\\\\Enigma Dungeons\\\\portraitBallOfLight", new Vector2(350, -100), -5));
                    dialogueController.DialogueAvatars[1].Visible = true;
                    dialogueController.DialogueAvatars[1].Visibility = .7f;
                    dialogueController.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(dialogueController.DialogueAvatars[1], 0.0f, .02f, 15));

                    // create dialogue actions
                    dialogueController.CreateBlankActionSets();

                    // This enter list 0 matches the one in EnigmaDungeonsLevel0101 but adds no
                    // CursorVisible action. No CursorVisible action is added anywhere in this
                    // method.
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.OpenWindow));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.ShowPortraits));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.HighlightPortrait, 0));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 0, 0.5f));

                    // Here both exit lists that move on also add MimicTalking for avatars 0 and 1,
                    // and every enter list uses Typewrite.
                    dialogueController.DialogueActionsExit[0].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 1));
                    dialogueController.DialogueActionsExit[0].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 0));
                    dialogueController.DialogueActionsExit[0].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 1));

                    dialogueController.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    // Typewrite's first argument runs 0, 1, 0 across enter lists 0, 1 and 2.
                    dialogueController.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 1, 0.5f));

                    dialogueController.DialogueActionsExit[1].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 2));
                    dialogueController.DialogueActionsExit[1].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 0));
                    dialogueController.DialogueActionsExit[1].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 1));
                    
                    
                    // Enter list 2 belongs to the last script, position 2, ScriptID 3.
                    dialogueController.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 0, 0.5f));

                    // ApplySettings takes "Level01-01Dialogue", which is also this scene's name.
                    // Both dialogue scenes for level 1 use that same name.
                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.ApplySettings, "Level01-01Dialogue"));
                    // CommunicateEndOfDialogueLevel appears only in this method's last exit list.
                    // It is added before CommunicateEndOfDialogue and CommunicateEndOfActions, the
                    // same pair that ends the other two methods.
                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.CommunicateEndOfDialogueLevel));
                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.CommunicateEndOfDialogue));
                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.CommunicateEndOfActions));
                }

                // Only PlayerAlpha is added to AllowedInput, as in the other methods.
                dialogueController.AllowedInput.Add(PlayerManager.PlayerAlpha);

                // The controller is made active before enter list 0 runs.
                dialogueController.Active = true;
                {
                    // Runs enter list 0 by hand; no other action list is started from this method.
                    foreach (DialogueAction dialogueAction in dialogueController.DialogueActionsEnter[0])
                    {
                        dialogueAction.Act();
                    }
                }
            }
            // The finished scene goes to PlayerAlpha last.
            PlayerManager.PlayerAlpha.AddActiveScene(activeScene);
        }
        #endregion

        #region Enigma Dungeon 1 Level 2 Scenes

        /// <summary>
        /// Creates the Scene for the Opening Dialogue of the Second Enigma Dungeon Level.
        /// </summary>
        public void EnigmaDungeonsLevel0102()
        {
            // The level for dungeon 1, level 2 is built first. The dialogue scene below is handed
            // to PlayerAlpha at the end of this method.
            EnigmaDungeonsLevelCreator.CreateLevel(1, 2);

            // declare variables
            Scene activeScene;
            // Both locals stay within this method; the controller is reached afterwards only
            // through the scene passed to its constructor.
            DialogueController dialogueController;


            // create scene
            activeScene = new Scene(ScenePlacementType.World);
            {
                // create camera
                Camera2D camera2D = new Camera2D(activeScene, CameraScreenPosition.Fullscreen);
                // This camera setup is the same as in the two methods above.
                activeScene.Cameras.Add(camera2D);

                // set scene name
                activeScene.Name = "Level01-02Dialogue";

                //create dialogue controller
                dialogueController = new DialogueController(activeScene, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);
                {
                    // create dialogue window
                    dialogueController.DialogueWindows.Add(new DialogueWindow(activeScene, dialogueController, "Images\\\\Enigma Dungeons\\\\dialogueBox", "FontImages\\\\Enigma Dungeons\\\\dialogueFont", "Images\\\\Enigma Dungeons\\\\dialogueContinueButton", new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
                        // DialogueWindows[0] is the window just added, so this line must follow
                        // its Add.
                        dialogueController.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogueController.DialogueWindows[0].ContinueButton, 2, .025f));

                    // create dialogue scripts
                    DialogueScript dialogueScript = new DialogueScript("Hmm. A goblin?");
                        // Four scripts, with ScriptIDs 1 to 4 at positions 0 to 3, so GoToScript
                        // targets in this method run 1 to 3.
                        dialogueScript.ScriptID = 1;
                    // This text breaks off mid-sentence at "If you run into" and goes on in the
                    // next script with "one however". The two scripts stay adjacent, and
                    // GoToScript 2 in exit list 1 leads from one to the other.
                    DialogueScript dialogueScript2 = new DialogueScript("Yes. Malice likes to keep goblins in her employ. Cheap labor and whatnot. She has them going back and forth in a straight line, so they won't chase you if you walk past them. If you run into");
                        dialogueScript2.ScriptID = 2;
                    DialogueScript dialogueScript3 = new DialogueScript("one however, it will kill you - so, you may need to stand and wait for one to get out of your way sometimes. Press the 'A' or 'B' buttons if you want to stand still.");
                        dialogueScript3.ScriptID = 3;
                    DialogueScript dialogueScript4 = new DialogueScript("('A' button? 'B' button? I know how to stand still.)");
                        dialogueScript4.ScriptID = 4;
                    

                    // The order of these Adds gives positions 0 to 3, the indexes used by the
                    // action lists below.
                    dialogueController.DialogueScripts.Add(dialogueScript);
                    dialogueController.DialogueScripts.Add(dialogueScript2);
                    dialogueController.DialogueScripts.Add(dialogueScript3);
                    dialogueController.DialogueScripts.Add(dialogueScript4);

                    // create dialogue avatars
                    dialogueController.DialogueAvatars.Add(new DialogueAvatar(activeScene, "Images\\\\Enigma Dungeons\\\\portraitHero", new Vector2(-350, -100), -5));
                    // The same two avatars as in the other methods: avatar 0 at x -350 and avatar
                    // 1 at x 350 with .7f Visibility and a PositionYWave effect.
                    dialogueController.DialogueAvatars[0].Visible = true;
                    dialogueController.DialogueAvatars.Add(new DialogueAvatar(activeScene, "Images\\\\Enigma Dungeons\\\\portraitBallOfLight", new Vector2(350, -100), -5));
                    dialogueController.DialogueAvatars[1].Visible = true;
                    dialogueController.DialogueAvatars[1].Visibility = .7f;
                    dialogueController.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(dialogueController.DialogueAvatars[1], 0.0f, .02f, 15));

                    // create dialogue actions
                    dialogueController.CreateBlankActionSets();

                    // Enter list 0 has the same six action types in the same order as in
                    // EnigmaDungeonsLevel0101, including CursorVisible false.
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.OpenWindow));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.ShowPortraits));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.HighlightPortrait, 0));
                    // The first Typewrite here takes 1 rather than 0, so the first argument runs
                    // 1, 0, 1 across enter lists 0, 1 and 3.
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 1, 0.5f));
                    dialogueController.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController, DialogueActionType.CursorVisible, false));

                    // Exit list 0 adds MimicTalking for both avatars after the GoToScript, as exit
                    // lists 2 does later in this method.
                    dialogueController.DialogueActionsExit[0].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 1));
                    dialogueController.DialogueActionsExit[0].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 0));
                    dialogueController.DialogueActionsExit[0].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 1));

                    dialogueController.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 0, 0.5f));

                    // Exit list 1 only moves on to position 2 and adds no MimicTalking.
                    dialogueController.DialogueActionsExit[1].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 2));


                    // Enter list 2 only writes text, with no Typewrite.
                    dialogueController.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));

                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.GoToScript, 3));
                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 0));
                    dialogueController.DialogueActionsExit[2].Add(new DialogueAction(dialogueController, DialogueActionType.MimicTalking, 1));
                    
                    
                    // Enter list 3 belongs to the last script, position 3, ScriptID 4.
                    dialogueController.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController, DialogueActionType.WriteText));
                    dialogueController.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController, DialogueActionType.Typewrite, 1, 0.5f));
                    
                    // The last exit list has no GoToScript and sets CursorVisible back to true,
                    // undoing the false set in enter list 0.
                    dialogueController.DialogueActionsExit[3].Add(new DialogueAction(dialogueController, DialogueActionType.CursorVisible, true));
                    // ApplySettings takes "Level01-02Dialogue", the same text as this scene's
                    // Name.
                    dialogueController.DialogueActionsExit[3].Add(new DialogueAction(dialogueController, DialogueActionType.ApplySettings, "Level01-02Dialogue"));
                    // CommunicateEndOfDialogue comes before CommunicateEndOfActions, the same
                    // order as at the end of the other two methods.
                    dialogueController.DialogueActionsExit[3].Add(new DialogueAction(dialogueController, DialogueActionType.CommunicateEndOfDialogue));
                    dialogueController.DialogueActionsExit[3].Add(new DialogueAction(dialogueController, DialogueActionType.CommunicateEndOfActions));
                }

                // Only PlayerAlpha is added to AllowedInput, before the controller is made active.
                dialogueController.AllowedInput.Add(PlayerManager.PlayerAlpha);

                // The controller is made active before enter list 0 runs in the block below.
                dialogueController.Active = true;
                {
                    // Runs enter list 0 in order; this method starts no other action list.
                    foreach (DialogueAction dialogueAction in dialogueController.DialogueActionsEnter[0])
                    {
                        dialogueAction.Act();
                    }
                }
            }
            // The scene goes to PlayerAlpha only after the level, camera, controller and first
            // enter actions are all set up.
            PlayerManager.PlayerAlpha.AddActiveScene(activeScene);
        }
        #endregion
    }
}
