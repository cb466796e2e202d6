/*
 * Builds the fourth group of Enigma Dungeons rooms. Each method asks EnigmaDungeonsLevelCreator
 * for room 4-n, and rooms 4-1 and 4-10 also put a scripted conversation over the room. For those
 * two rooms, a separate Scene with one centered camera holds a DialogueController with one window,
 * two portrait avatars and an ordered list of script lines. Each line index owns an enter list and
 * an exit list of DialogueActions; every exit except the last names the next index, and the last
 * one clears the dialogue scene by name, unpauses and unlocks input. The first enter list is run
 * directly once the controller is active, and only then is the scene handed to PlayerAlpha.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MRPG;
using MRPG.Dialogue;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Builds room 4-1 and then a fifteen-line conversation in its own Scene, kept apart from
        /// the room so that the last exit set can remove it by name.
        /// </summary>
        public void EnigmaDungeonsLevel0401()
        {
            // The room is created first; everything after this line builds the dialogue overlay
            // that is attached to the player at the very end.
            EnigmaDungeonsLevelCreator.CreateLevel(4, 1);

            Scene levelScene = new Scene(ScenePlacementType.Custom);
            // One camera only. The window and avatar positions below are signed offsets, with the
            // two avatars mirrored at x -350 and x 350.
            Camera2D camera0 = new Camera2D(levelScene, CameraScreenPosition.Center);

            levelScene.Cameras.Add(camera0);

            // The ClearScene action in the final exit set passes this exact string, so the two
            // must be kept identical.
            levelScene.Name = "Level04-01Dialogue";

            // Script and action lists start empty and are filled below. The numeric and flag
            // arguments are passed through as they stand and are identical to those used for room
            // 4-10.
            DialogueController dialogue = new DialogueController(levelScene, new List<DialogueScript>(),
                                                                new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);

            // Only one window is added, at index 0, so DialogueWindows[0] on the next line refers
            // to it. It is built from the box, bitmap font and continue-button images with the
            // positions and sizes given.
            dialogue.DialogueWindows.Add(new DialogueWindow(levelScene, dialogue, "Images\\Enigma Dungeons\\dialogueBox", "FontImages\\Enigma Dungeons\\dialogueFont", "Images\\Enigma Dungeons\\dialogueContinueButton",
                                                            new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));

            // Attaches the PressStartFade effect, with arguments 2 and 0.025f, to the continue
            // button of window 0.
            dialogue.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogue.DialogueWindows[0].ContinueButton, 2, 0.025f));

            //SCRIPTS----------------------------------------------------------------------------------------------
            DialogueScript line1 = new DialogueScript("Whew! It's a bit warm in here.");
            // ScriptID counts from 1 while list positions and action sets count from 0. The line
            // with ScriptID n sits at DialogueScripts[n - 1] and pairs with DialogueActionsEnter[n
            // - 1] and DialogueActionsExit[n - 1]; for example, line5 is index 4.
            line1.ScriptID = 1;
            DialogueScript line2 = new DialogueScript("Yes it is, and I have a feeling things will get hotter.");
            line2.ScriptID = 2;

            DialogueScript line3 = new DialogueScript("In this dungeon you will need to light all the pillars before you can proceed to the next room.");
            line3.ScriptID = 3;
            DialogueScript line4 = new DialogueScript("Really? That's it? Where's a torch when you need one?");
            line4.ScriptID = 4;
            DialogueScript line5 = new DialogueScript("Well, seeing as you were sent here unprepared, you are going to have to use the ignition points to light all the pillars. Do you see those red discs with the metal lined holes in them?");
            line5.ScriptID = 5;
            DialogueScript line6 = new DialogueScript("The ones all over the floor -/- yeah. Let me guess - fire is going to shoot out of those holes, right?");
            line6.ScriptID = 6;
            DialogueScript line7 = new DialogueScript("That's correct. Those are how you are going to be lighting the pillars. You will need to rotate the discs on the ground so that the fire can make a path from one pillar to the next.");
            line7.ScriptID = 7;
            DialogueScript line8 = new DialogueScript("To rotate the discs, you will need to step on adjacent buttons. When you do the disc will rotate clockwise ninety degrees. The ignition points in the discs will only stay aflame if connected to a lit flame pillar -/- keep this in mind.");
            line8.ScriptID = 8;
            DialogueScript line9 = new DialogueScript("Okay then -/- sounds simple enough. Hey, Princess -/- do the symbols on the pillars mean anything?");
            line9.ScriptID = 9;
            DialogueScript line10 = new DialogueScript("Oh! I almost forgot! Pillars with different symbols have different properties.");
            line10.ScriptID = 10;
            DialogueScript line11 = new DialogueScript("Pillars with # are always aflame, whereas pillars with - will only be lit if they are connected via a flame path. Pillars with +, once lit, will stay lit without the need of a flame path.");
            line11.ScriptID = 11;
            DialogueScript line12 = new DialogueScript("Finally, pillars with x are always lit, and can pushed around. Push these pillars onto 'empty' discs and they will act as a connected flame pillar.");
            line12.ScriptID = 12;
            DialogueScript line13 = new DialogueScript("Wow. That is a lot to remember. Is that everything then? You're not forgetting anything else?");
            line13.ScriptID = 13;
            DialogueScript line14 = new DialogueScript("I believe so. If I have, then I'm sure you'll figure it out. You seem smart enough.");
            line14.ScriptID = 14;
            DialogueScript line15 = new DialogueScript("(That's not reassuring.)");
            line15.ScriptID = 15;

            // Add order fixes each line's list index, and the numbered action sets below are
            // matched to these positions. Inserting a line means shifting every later set and
            // every SetDialogueWindowActive argument.
            dialogue.DialogueScripts.Add(line1);
            dialogue.DialogueScripts.Add(line2);
            dialogue.DialogueScripts.Add(line3);
            dialogue.DialogueScripts.Add(line4);
            dialogue.DialogueScripts.Add(line5);
            dialogue.DialogueScripts.Add(line6);
            dialogue.DialogueScripts.Add(line7);
            dialogue.DialogueScripts.Add(line8);
            dialogue.DialogueScripts.Add(line9);
            dialogue.DialogueScripts.Add(line10);
            dialogue.DialogueScripts.Add(line11);
            dialogue.DialogueScripts.Add(line12);
            dialogue.DialogueScripts.Add(line13);
            dialogue.DialogueScripts.Add(line14);
            dialogue.DialogueScripts.Add(line15);

            //AVATARS----------------------------------------------------------------------------------------------
            dialogue.DialogueAvatars.Add(new DialogueAvatar(levelScene, "Images\\Enigma Dungeons\\portraitHero", new Vector2(-350, -100), -5));
            // Avatar 0 uses the hero portrait at the left offset. Both avatars start visible, and
            // the exit sets issue SetDialogueAvatarVisibility for indices 0 and 1 as a pair.
            dialogue.DialogueAvatars[0].Visible = true;

            // Avatar 1 is the mirror of avatar 0, at (350, -100), with the same last argument of
            // -5.
            dialogue.DialogueAvatars.Add(new DialogueAvatar(levelScene, "Images\\Enigma Dungeons\\portraitBallOfLight", new Vector2(350, -100), -5));
            dialogue.DialogueAvatars[1].Visible = true;
            // Avatar 1 is drawn at 0.7 visibility rather than fully opaque.
            dialogue.DialogueAvatars[1].Visibility = 0.7f;
            // Adds the PositionYWave effect to avatar 1, with arguments 0, 0.02f and 15.
            dialogue.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(dialogue.DialogueAvatars[1], 0, 0.02f, 15));

            //ACTIONS----------------------------------------------------------------------------------------------
            dialogue.CreateBlankActionSets();
            // Enter set 0 is the only set this method runs itself, in the loop near the end. After
            // pausing, it clears dialogue sound effects, issues SpeakWhenReady and SetDataInteger
            // 0, sets the window button with 1 and 0.5f, and sets the action pointer to false.
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.ClearDialogueSoundEffects));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.SpeakWhenReady));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDataInteger, 0));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 1, 0.5f));
            // SetActionPointer false here is paired with SetActionPointer true in the last exit
            // set, which closes the conversation.
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.SetActionPointer, false));

            // Each exit set i issues SetDialogueWindowActive with i + 1, so exit 0 names 1 and
            // exit 13 names 14. Only exit 14 leaves it out, because it ends the conversation
            // instead.
            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 1));
            // The avatar pair appears only on exits where the next line, judging by the script
            // text, comes from the other speaker. Exits 1, 6, 9 and 10 sit between two lines from
            // the same speaker and issue no visibility action.
            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            // Every enter set begins with PauseGame, so the game stays paused while any line is
            // up; UnPauseGame appears only in the final exit.
            dialogue.DialogueActionsEnter[1].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            // SetDialogueWindowButtonNoWait appears only on lines where the speaker has just
            // changed, always with 0.5f. Its first argument alternates with the speaker: 1 on
            // line1, 0 on line2, 1 on line4. Enter sets 2, 7, 10 and 11 follow a line from the
            // same speaker and leave it out.
            dialogue.DialogueActionsEnter[1].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 0, 0.5f));
            dialogue.DialogueActionsExit[1].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 2));

            dialogue.DialogueActionsEnter[2].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsExit[2].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 3));
            dialogue.DialogueActionsExit[2].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[2].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[3].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[3].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 1, 0.5f));
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 4));
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[4].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[4].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 0, 0.5f));
            dialogue.DialogueActionsExit[4].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 5));
            dialogue.DialogueActionsExit[4].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[4].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[5].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[5].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 1, 0.5f));
            dialogue.DialogueActionsExit[5].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 6));
            dialogue.DialogueActionsExit[5].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[5].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[6].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[6].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 0, 0.5f));
            dialogue.DialogueActionsExit[6].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 7));

            dialogue.DialogueActionsEnter[7].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsExit[7].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 8));
            dialogue.DialogueActionsExit[7].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[7].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[8].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[8].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 1, 0.5f));
            dialogue.DialogueActionsExit[8].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 9));
            dialogue.DialogueActionsExit[8].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[8].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[9].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[9].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 0, 0.5f));
            dialogue.DialogueActionsExit[9].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 10));

            dialogue.DialogueActionsEnter[10].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsExit[10].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 11));

            dialogue.DialogueActionsEnter[11].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsExit[11].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 12));
            dialogue.DialogueActionsExit[11].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[11].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[12].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[12].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 1, 0.5f));
            dialogue.DialogueActionsExit[12].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 13));
            dialogue.DialogueActionsExit[12].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[12].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[13].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[13].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 0, 0.5f));
            dialogue.DialogueActionsExit[13].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 14));
            dialogue.DialogueActionsExit[13].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[13].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[14].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[14].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 1, 0.5f));
            // Final exit, for index 14. The action pointer goes back to true, reversing the false
            // set in enter set 0; there is no SetDialogueWindowActive, so no further line is
            // named.
            dialogue.DialogueActionsExit[14].Add(new DialogueAction(dialogue, DialogueActionType.SetActionPointer, true));
            // Removes the dialogue scene by the name set at the top of the method.
            dialogue.DialogueActionsExit[14].Add(new DialogueAction(dialogue, DialogueActionType.ClearScene, "Level04-01Dialogue"));
            // The game is unpaused and input unlocked only after the scene has been cleared, in
            // this list order.
            dialogue.DialogueActionsExit[14].Add(new DialogueAction(dialogue, DialogueActionType.UnPauseGame));
            dialogue.DialogueActionsExit[14].Add(new DialogueAction(dialogue, DialogueActionType.UnLockInput));

            //-----------------------------------------------------------------------------------------------------
            dialogue.AllowedInput.Add(PlayerManager.PlayerAlpha);
            // The controller is made active before enter set 0 is run by hand.
            dialogue.Active = true;

            // Runs enter set 0 in list order, so PauseGame fires first. No other enter or exit set
            // is run anywhere in this method.
            foreach (DialogueAction action in dialogue.DialogueActionsEnter[0])
            {
                action.Act();
            }

            // The fully built dialogue scene is attached to PlayerAlpha last, after the first
            // enter actions have already run.
            PlayerManager.PlayerAlpha.AddActiveScene(levelScene);

        }
        /// <summary>
        /// Rooms 4-2 through 4-9 have no dialogue. Each of these methods only asks the level
        /// creator for room 4-n.
        /// </summary>
        public void EnigmaDungeonsLevel0402()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(4, 2);
        }
        public void EnigmaDungeonsLevel0403()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(4, 3);
        }
        public void EnigmaDungeonsLevel0404()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(4, 4);
        }
        public void EnigmaDungeonsLevel0405()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(4, 5);
        }
        public void EnigmaDungeonsLevel0406()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(4, 6);
        }
        public void EnigmaDungeonsLevel0407()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(4, 7);
        }
        public void EnigmaDungeonsLevel0408()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(4, 8);
        }
        public void EnigmaDungeonsLevel0409()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(4, 9);
        }

        /// <summary>
        /// Builds room 4-10 and a four-line conversation over it. It uses the same window, avatars
        /// and controller arguments as room 4-1, but a different scene name and one extra action.
        /// </summary>
        public void EnigmaDungeonsLevel0410()
        {
            // Creates the room itself before the dialogue scene is built.
            EnigmaDungeonsLevelCreator.CreateLevel(4, 10);

            Scene levelScene = new Scene(ScenePlacementType.Custom);
            Camera2D camera0 = new Camera2D(levelScene, CameraScreenPosition.Center);

            levelScene.Cameras.Add(camera0);

            // The ClearScene action in exit set 3 passes this exact string, so the two must stay
            // in step.
            levelScene.Name = "Level04-10Dialogue";

            // Same construction as room 4-1: empty lists to be filled below, with identical
            // trailing arguments.
            DialogueController dialogue = new DialogueController(levelScene, new List<DialogueScript>(),
                                                                 new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);

            dialogue.DialogueWindows.Add(new DialogueWindow(levelScene, dialogue, "Images\\Enigma Dungeons\\dialogueBox", "FontImages\\Enigma Dungeons\\dialogueFont", "Images\\Enigma Dungeons\\dialogueContinueButton",
                                                            new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));

            // Same continue-button fade as in room 4-1, on the only window, at index 0.
            dialogue.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogue.DialogueWindows[0].ContinueButton, 2, 0.025f));

            //SCRIPTS----------------------------------------------------------------------------------------------
            DialogueScript line1 = new DialogueScript("That's a lot of switches! I wonder why there are so many?");
            // Four lines with ScriptID 1 to 4, stored at list indices 0 to 3 and paired with
            // action sets 0 to 3.
            line1.ScriptID = 1;
            DialogueScript line2 = new DialogueScript("This doesn't look good -/-");
            line2.ScriptID = 2;

            DialogueScript line3 = new DialogueScript("Well, don't just stand there dumbly! Hurry up and press all the switches and grab that crystal before they catch you!");
            line3.ScriptID = 3;
            DialogueScript line4 = new DialogueScript("Right!");
            line4.ScriptID = 4;

            // Add order sets the indices that the action sets below use.
            dialogue.DialogueScripts.Add(line1);
            dialogue.DialogueScripts.Add(line2);
            dialogue.DialogueScripts.Add(line3);
            dialogue.DialogueScripts.Add(line4);

            //AVATARS----------------------------------------------------------------------------------------------
            dialogue.DialogueAvatars.Add(new DialogueAvatar(levelScene, "Images\\Enigma Dungeons\\portraitHero", new Vector2(-350, -100), -5));
            dialogue.DialogueAvatars[0].Visible = true;

            dialogue.DialogueAvatars.Add(new DialogueAvatar(levelScene, "Images\\Enigma Dungeons\\portraitBallOfLight", new Vector2(350, -100), -5));
            dialogue.DialogueAvatars[1].Visible = true;
            dialogue.DialogueAvatars[1].Visibility = 0.7f;
            dialogue.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(dialogue.DialogueAvatars[1], 0, 0.02f, 15));

            //ACTIONS----------------------------------------------------------------------------------------------
            dialogue.CreateBlankActionSets();
            // Enter set 0 matches room 4-1's, including SetActionPointer false, which exit set 3
            // reverses.
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.ClearDialogueSoundEffects));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.SpeakWhenReady));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDataInteger, 0));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 1, 0.5f));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.SetActionPointer, false));

            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 1));
            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));
            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.LoadGameLevel, "EnigmaDungeonsLevel04-10"));

            dialogue.DialogueActionsEnter[1].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[1].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 0, 0.5f));
            dialogue.DialogueActionsExit[1].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 2));

            dialogue.DialogueActionsEnter[2].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsExit[2].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowActive, 3));
            dialogue.DialogueActionsExit[2].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 0));
            dialogue.DialogueActionsExit[2].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueAvatarVisibility, 1));

            dialogue.DialogueActionsEnter[3].Add(new DialogueAction(dialogue, DialogueActionType.PauseGame));
            dialogue.DialogueActionsEnter[3].Add(new DialogueAction(dialogue, DialogueActionType.SetDialogueWindowButtonNoWait, 1, 0.5f));
            // Exit set 3 is the last. Here ClearScene comes before SetActionPointer true, the
            // reverse of room 4-1's order, followed by unpause and unlock; no
            // SetDialogueWindowActive is issued.
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.ClearScene, "Level04-10Dialogue"));
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.SetActionPointer, true));
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.UnPauseGame));
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.UnLockInput));

            //-----------------------------------------------------------------------------------------------------
            dialogue.AllowedInput.Add(PlayerManager.PlayerAlpha);
            dialogue.Active = true;

            // As in room 4-1, only enter set 0 is run here, in list order, after the controller is
            // made active.
            foreach (DialogueAction action in dialogue.DialogueActionsEnter[0])
            {
                action.Act();
            }

            // The dialogue scene is attached to PlayerAlpha only after it is fully built and its
            // first enter actions have run.
            PlayerManager.PlayerAlpha.AddActiveScene(levelScene);
        }
    }
}
