/*
 * Builds, in two methods, the scripted dialogue scenes for level 3-10 of Enigma Dungeons.
 * EnigmaDungeonsLevel0310 creates the level through EnigmaDungeonsLevelCreator and then a separate
 * relative scene holding a DialogueController with one window, three portraits and seven scripts.
 * EnigmaDungeonsLevel0310DialogueB builds a two-script scene of the same shape. Each method fills
 * one enter list and one exit list of DialogueAction per script, runs enter list 0 at once, and
 * hands the scene to PlayerManager.PlayerAlpha. Script positions, action-set indices and avatar
 * indices must stay in step, so inserting a script shifts every index after it.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using GameName;

using MRPG;
using MRPG.Dialogue;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Creates the level first and the dialogue scene second, so the dialogue scene is the last
        /// thing added to the player.
        /// </summary>
        public void EnigmaDungeonsLevel0310()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(3, 10);

            // Relative placement with one camera anchored at the upper left; the second method
            // builds its scene the same way.
            Scene fScene = new Scene(ScenePlacementType.Relative);
            Camera2D fCamera = new Camera2D(fScene, CameraScreenPosition.UpperLeft);
            fScene.Cameras.Add(fCamera);
            // CloseScene in exit set 6 looks this scene up by this exact string, so renaming one
            // without the other leaves the scene open.
            fScene.Name = "Level03-01Dialogue";

            // Starts with empty script and action lists; they are filled below through
            // DialogueScripts, DialogueActionsEnter and DialogueActionsExit. The literal arguments
            // match the second method's.
            DialogueController fDialogueController = new DialogueController(fScene, new List<DialogueScript>(), new List<List<DialogueAction>>(),
                new List<List<DialogueAction>>(), true, 8, true, 10, false);
            // The two outer Vector2 arguments are 800 apart horizontally (400 minus -400), equal
            // to the 800f argument; the continue button then gets a PressStartFade effect.
            fDialogueController.DialogueWindows.Add(new DialogueWindow(fScene, fDialogueController,
                "Images\\\\Enigma Dungeons\\\\dialogueBox",
                "FontImages\\\\Enigma Dungeons\\\\dialogueFont", "Images\\\\Enigma Dungeons\\\\dialogueContinueButton",
                new Vector2(0f, 240f), new Vector2(-400f, 150f), new Vector2(400f, 330f), 800f, 8));
            ((MRPGDrawableObject)fDialogueController.DialogueWindows[0].ContinueButton).Effects.Add(ImageEffectCreator.PressStartFade(
                fDialogueController.DialogueWindows[0].ContinueButton, 2, 0.025f));

            // ScriptID runs from 1 to 7 in add order, while the scripts land at list positions 0
            // to 6, the same indices the action sets use below.
            DialogueScript fDialogueScript1 = new DialogueScript("Uh oh, is that a naga?");
            fDialogueScript1.ScriptID = 1;
            DialogueScript fDialogueScript2 = new DialogueScript("An ice naga to be precise. They're known to have voracious appetites, and grow larger with every meal. It's said that you can see the ice naga grow in size with every bite.");
            fDialogueScript2.ScriptID = 2;
            DialogueScript fDialogueScript3 = new DialogueScript("Scary.");
            fDialogueScript3.ScriptID = 3;
            DialogueScript fDialogueScript4 = new DialogueScript("Maybe we can use that to our advantage to push down that large switch she's on. She's not heavy enough now, but with a few meals././.");
            fDialogueScript4.ScriptID = 4;
            DialogueScript fDialogueScript5 = new DialogueScript("Oh ho! What have we here? A visitor? How fun. Let's play a game. Have you ever played 'freeze tag'?");
            fDialogueScript5.ScriptID = 5;
            DialogueScript fDialogueScript6 = new DialogueScript("Oh yeah! That's a lot of fun! -/- Wait. When you say 'freeze tag', you mean something else, don't you?");
            fDialogueScript6.ScriptID = 6;
            DialogueScript fDialogueScript7 = new DialogueScript("Hee hee hee! Better run. If I catch you, you're dead, and then the fun is over!");
            fDialogueScript7.ScriptID = 7;

            // Add order fixes each script's position, and here it matches ascending ScriptID.
            fDialogueController.DialogueScripts.Add(fDialogueScript1);
            fDialogueController.DialogueScripts.Add(fDialogueScript2);
            fDialogueController.DialogueScripts.Add(fDialogueScript3);
            fDialogueController.DialogueScripts.Add(fDialogueScript4);
            fDialogueController.DialogueScripts.Add(fDialogueScript5);
            fDialogueController.DialogueScripts.Add(fDialogueScript6);
            fDialogueController.DialogueScripts.Add(fDialogueScript7);

            // Avatar positions are 0 for the hero portrait, 1 for the ball-of-light portrait
            // (shown at 0.7 visibility with a vertical wave effect) and 2 for the naga portrait;
            // the integer arguments given to FadeOutImage and SwitchImage below stay within 0 to
            // 2.
            fDialogueController.DialogueAvatars.Add(new DialogueAvatar(fScene, "Images\\\\Enigma Dungeons\\\\portraitHero", new Vector2(-350f, -100f), -5));
            ((MRPGDrawableObject)fDialogueController.DialogueAvatars[0]).Visible = true;
            fDialogueController.DialogueAvatars.Add(new DialogueAvatar(fScene, "Images\\\\Enigma Dungeons\\\\portraitBallOfLight", new Vector2(350f, -100f), -5));
            ((MRPGDrawableObject)fDialogueController.DialogueAvatars[1]).Visible = true;
            ((MRPGDrawableObject)fDialogueController.DialogueAvatars[1]).Visibility = 0.7f;
            ((MRPGDrawableObject)fDialogueController.DialogueAvatars[1]).Effects.Add(ImageEffectCreator.PositionYWave(
                fDialogueController.DialogueAvatars[1], 0f, 0.02f, 15f));
            // Centred between the other two at x 0, and created hidden, unlike the first two
            // portraits.
            fDialogueController.DialogueAvatars.Add(new DialogueAvatar(fScene, "Images\\\\Enigma Dungeons\\\\portraitNaga",
                new Vector2(0f, -100f), -5));
            ((MRPGDrawableObject)fDialogueController.DialogueAvatars[2]).Visible = false;

            // Dialogue 0
            fDialogueController.CreateBlankActionSets();

            // CreateBlankActionSets runs just above, after all seven scripts are in; every index
            // from 0 to 6 used from here on relies on it having made at least that many enter and
            // exit lists.
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseAll));
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeInImage));
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeInDialogueWindow));
            // Sets the current script ID to 0, and the last action of this set increments it; the
            // second method's set 0 ends at the timer instead.
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.SetCurrentScriptID, 0));
            // Across enter sets 0 to 3 the first WaitTimer argument alternates 1, 0, 1, 0, always
            // with 0.5f as the second.
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.WaitTimer, 1, 0.5f));
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.IncrementCurrentScript, false));

            // FadeOutObject takes the set index plus one in every exit set that has it: set 0
            // passes 1 and set 5 passes 6. Sets 0 to 3 and 5 follow it with FadeOutImage on
            // portraits 0 and 1.
            fDialogueController.DialogueActionsExit[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutObject, 1));
            fDialogueController.DialogueActionsExit[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 0));
            fDialogueController.DialogueActionsExit[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 1));

            // Dialogue 1
            fDialogueController.DialogueActionsEnter[1].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseAll));
            fDialogueController.DialogueActionsEnter[1].Add(new DialogueAction(fDialogueController, DialogueActionType.WaitTimer, 0, 0.5f));

            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutObject, 2));
            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 0));
            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 1));

            // Dialogue 2
            fDialogueController.DialogueActionsEnter[2].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseAll));
            fDialogueController.DialogueActionsEnter[2].Add(new DialogueAction(fDialogueController, DialogueActionType.WaitTimer, 1, 0.5f));

            fDialogueController.DialogueActionsExit[2].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutObject, 3));
            fDialogueController.DialogueActionsExit[2].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 0));
            fDialogueController.DialogueActionsExit[2].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 1));

            // Dialogue 3
            fDialogueController.DialogueActionsEnter[3].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseAll));
            fDialogueController.DialogueActionsEnter[3].Add(new DialogueAction(fDialogueController, DialogueActionType.WaitTimer, 0, 0.5f));

            fDialogueController.DialogueActionsExit[3].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutObject, 4));
            fDialogueController.DialogueActionsExit[3].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 0));
            fDialogueController.DialogueActionsExit[3].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 1));

            // Dialogue 4
            fDialogueController.DialogueActionsEnter[4].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseAll));
            // Set 4 passes false for portraits 0 and 1 and true for portrait 2, the one created
            // hidden; this enter set has no WaitTimer.
            fDialogueController.DialogueActionsEnter[4].Add(new DialogueAction(fDialogueController, DialogueActionType.SwitchImage, false, 0));
            fDialogueController.DialogueActionsEnter[4].Add(new DialogueAction(fDialogueController, DialogueActionType.SwitchImage, false, 1));
            fDialogueController.DialogueActionsEnter[4].Add(new DialogueAction(fDialogueController, DialogueActionType.SwitchImage, true, 2));

            // After FadeOutObject 5, the three SwitchImage flags are reversed to true, true,
            // false, and then a 1 / 0.5f timer runs.
            fDialogueController.DialogueActionsExit[4].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutObject, 5));
            fDialogueController.DialogueActionsExit[4].Add(new DialogueAction(fDialogueController, DialogueActionType.SwitchImage, true, 0));
            fDialogueController.DialogueActionsExit[4].Add(new DialogueAction(fDialogueController, DialogueActionType.SwitchImage, true, 1));
            fDialogueController.DialogueActionsExit[4].Add(new DialogueAction(fDialogueController, DialogueActionType.SwitchImage, false, 2));
            fDialogueController.DialogueActionsExit[4].Add(new DialogueAction(fDialogueController, DialogueActionType.WaitTimer, 1, 0.5f));

            // Dialogue 5
            fDialogueController.DialogueActionsEnter[5].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseAll));

            // Set 5's enter list holds only PauseAll, and its exit flips the flags back to false,
            // false, true, so set 6 begins with the same flags set 4 had.
            fDialogueController.DialogueActionsExit[5].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutObject, 6));
            fDialogueController.DialogueActionsExit[5].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 0));
            fDialogueController.DialogueActionsExit[5].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 1));
            fDialogueController.DialogueActionsExit[5].Add(new DialogueAction(fDialogueController, DialogueActionType.SwitchImage, false, 0));
            fDialogueController.DialogueActionsExit[5].Add(new DialogueAction(fDialogueController, DialogueActionType.SwitchImage, false, 1));
            fDialogueController.DialogueActionsExit[5].Add(new DialogueAction(fDialogueController, DialogueActionType.SwitchImage, true, 2));

            // Dialogue 6
            fDialogueController.DialogueActionsEnter[6].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseAll));
            // The final set has no FadeOutObject; it closes this dialogue scene by name, then runs
            // IncrementCurrentScript with true, FadeInObject and PauseImage.
            fDialogueController.DialogueActionsExit[6].Add(new DialogueAction(fDialogueController, DialogueActionType.CloseScene, "Level03-01Dialogue"));
            fDialogueController.DialogueActionsExit[6].Add(new DialogueAction(fDialogueController, DialogueActionType.IncrementCurrentScript, true));
            fDialogueController.DialogueActionsExit[6].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeInObject));
            fDialogueController.DialogueActionsExit[6].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseImage));

            // Only PlayerAlpha is added to AllowedInput.
            fDialogueController.AllowedInput.Add(PlayerManager.PlayerAlpha);
            fDialogueController.Active = true;
            // Active is set before enter set 0 runs by hand here, once, while the method is still
            // building the scene.
            foreach (DialogueAction dialogueAction in fDialogueController.DialogueActionsEnter[0])
                dialogueAction.Act();
            // The scene is handed to the player only after enter set 0 has already run.
            PlayerManager.PlayerAlpha.AddActiveScene(fScene);
        }

        /// <summary>
        /// The scene generated after the player finishes the ice naga level.
        /// </summary>
        public void EnigmaDungeonsLevel0310DialogueB()
        {
            // Built like the first method's scene, but named "Level03-10Dialogue", the string exit
            // set 1 passes to CloseScene.
            Scene fScene = new Scene(ScenePlacementType.Relative);
            Camera2D fCamera = new Camera2D(fScene, CameraScreenPosition.UpperLeft);
            fScene.Cameras.Add(fCamera);
            fScene.Name = "Level03-10Dialogue";

            // Same literal constructor arguments as the first method's controller.
            DialogueController fDialogueController = new DialogueController(fScene, new List<DialogueScript>(), new List<List<DialogueAction>>(),
                new List<List<DialogueAction>>(), true, 8, true, 10, false);
            fDialogueController.DialogueWindows.Add(new DialogueWindow(fScene, fDialogueController,
                "Images\\\\Enigma Dungeons\\\\dialogueBox",
                "FontImages\\\\Enigma Dungeons\\\\dialogueFont", "Images\\\\Enigma Dungeons\\\\dialogueContinueButton",
                new Vector2(0f, 240f), new Vector2(-400f, 150f), new Vector2(400f, 330f), 800f, 8));
            ((MRPGDrawableObject)fDialogueController.DialogueWindows[0].ContinueButton).Effects.Add(ImageEffectCreator.PressStartFade(
                fDialogueController.DialogueWindows[0].ContinueButton, 2, 0.025f));

            // Only two scripts, with IDs 1 and 2 at positions 0 and 1, so only action sets 0 and 1
            // are filled.
            DialogueScript fDialogueScript1 = new DialogueScript("The crystal is ours. Time to get out of this frozen chamber.");
            fDialogueScript1.ScriptID = 1;
            DialogueScript fDialogueScript2 = new DialogueScript("Alright then. Off to the next dungeon.");
            fDialogueScript2.ScriptID = 2;

            fDialogueController.DialogueScripts.Add(fDialogueScript1);
            fDialogueController.DialogueScripts.Add(fDialogueScript2);

            // Only portraits 0 and 1 exist here, so every image index below stays at 0 or 1.
            fDialogueController.DialogueAvatars.Add(new DialogueAvatar(fScene, "Images\\\\Enigma Dungeons\\\\portraitHero", new Vector2(-350f, -100f), -5));
            ((MRPGDrawableObject)fDialogueController.DialogueAvatars[0]).Visible = true;
            fDialogueController.DialogueAvatars.Add(new DialogueAvatar(fScene, "Images\\\\Enigma Dungeons\\\\portraitBallOfLight", new Vector2(350f, -100f), -5));
            ((MRPGDrawableObject)fDialogueController.DialogueAvatars[1]).Visible = true;
            ((MRPGDrawableObject)fDialogueController.DialogueAvatars[1]).Visibility = 0.7f;
            ((MRPGDrawableObject)fDialogueController.DialogueAvatars[1]).Effects.Add(ImageEffectCreator.PositionYWave(
                fDialogueController.DialogueAvatars[1], 0f, 0.02f, 15f));

            // Dialogue 0
            fDialogueController.CreateBlankActionSets();

            // Matches the first method's enter set 0 except that IncrementCurrentScript is left
            // out.
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseAll));
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeInImage));
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeInDialogueWindow));
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.SetCurrentScriptID, 0));
            fDialogueController.DialogueActionsEnter[0].Add(new DialogueAction(fDialogueController, DialogueActionType.WaitTimer, 1, 0.5f));

            // FadeOutObject gets 1, again the set index plus one.
            fDialogueController.DialogueActionsExit[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutObject, 1));
            fDialogueController.DialogueActionsExit[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 0));
            fDialogueController.DialogueActionsExit[0].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeOutImage, 1));

            // Dialogue 1
            fDialogueController.DialogueActionsEnter[1].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseAll));
            // The WaitTimer's first argument is 0 here, as in the first method's set 1.
            fDialogueController.DialogueActionsEnter[1].Add(new DialogueAction(fDialogueController, DialogueActionType.WaitTimer, 0, 0.5f));

            // The exit order is UnlockMapTrue, CloseScene on this dialogue scene, CloseScene on
            // the scene named "EnigmaDungeonsLevel03-10", UnlockMapTrue again, ChangeScene,
            // FadeInObject and then PauseImage; both scene names must match their scenes' Name
            // strings exactly.
            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.UnlockMapTrue));
            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.CloseScene, "Level03-10Dialogue"));
            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.CloseScene, "EnigmaDungeonsLevel03-10"));
            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.UnlockMapTrue));
            // Subtracts one from PlayerToInt's result, so a player that maps to 1 passes 0; the
            // target is "EnigmaDungeonsWorldMap", with 0f and Vector2.Zero as the remaining
            // arguments.
            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.ChangeScene, true,
                PlayerManager.PlayerToInt(PlayerManager.PlayerAlpha) - 1, 0f, Vector2.Zero, "EnigmaDungeonsWorldMap"));
            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.FadeInObject));
            fDialogueController.DialogueActionsExit[1].Add(new DialogueAction(fDialogueController, DialogueActionType.PauseImage));

            // Input, activation and the manual run of enter set 0 follow the same order as in the
            // first method.
            fDialogueController.AllowedInput.Add(PlayerManager.PlayerAlpha);
            fDialogueController.Active = true;
            foreach (DialogueAction dialogueAction in fDialogueController.DialogueActionsEnter[0])
                dialogueAction.Act();
            // The Contingent flag and SaveGameNow are set as soon as this method runs, not when
            // the dialogue ends. The cast throws InvalidCastException if the entry found is not a
            // Contingent, and a null result fails when cBool is set.
            PlayerManager.PlayerAlpha.AddActiveScene(fScene);
            ((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 10")).cBool = true;
            DataManager.SaveGameNow = true;
        }
    }
}
