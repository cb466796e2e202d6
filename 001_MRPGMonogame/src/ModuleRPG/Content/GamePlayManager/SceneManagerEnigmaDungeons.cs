/*
 * Builds the scripted scenes for two points in the Enigma Dungeons: the talk after dungeon 2 level
 * 10, and the talk at the start of dungeon 3 level 1. It also has thin wrappers that build dungeon
 * 3 levels 2 to 9 through EnigmaDungeonsLevelCreator. Each dialogue method makes its own Scene and
 * camera and hangs a DialogueController on it with one window, an ordered list of scripts and two
 * avatars. It then fills two parallel lists of actions: index n holds what runs when script n is
 * entered and when it is left. Exit lists chain forward with DialogueGoToScript, and the last one
 * removes the dialogue scene by its name. Each method starts its dialogue by running the first
 * Enter list itself and adding the scene to PlayerAlpha.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using GameName;
using MRPG;
using MRPG.Dialogue;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Plays the exchange after dungeon 2 level 10. Its final exit actions remove both the
        /// dialogue scene and the level scene and load the world map. The method itself flags the
        /// level as done and asks for a save.
        /// </summary>
        public void EnigmaDungeonsLevel0210DialogueB()
        {
            // A scene built only to carry this dialogue, with its own camera rather than the
            // level's.
            Scene levelDialogue = new Scene(ScenePlacementType.PlaceInTopLeftCorner);
            Camera2D camera = new Camera2D(levelDialogue, CameraScreenPosition.Upperleft);
            levelDialogue.Cameras.Add(camera);
            // This name must equal the string passed to DialogueRemoveScene in the last Exit list,
            // because that action finds the scene by name; rename both together.
            levelDialogue.Name = "Level02-10Dialogue";

              // The controller starts with empty script and action lists, and everything is added
              // after it is built.
              DialogueController dialogueController01 = new DialogueController(levelDialogue, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);

            // Only one window is added, and later lines reach it as DialogueWindows[0]. The 800
            // equals the x distance from -400 to 400 in the two vectors before it.
            dialogueController01.DialogueWindows.Add(new DialogueWindow(levelDialogue, dialogueController01, @"Images\\Enigma Dungeons\\dialogueBox", @"FontImages\\Enigma Dungeons\\dialogueFont", @"Images\\Enigma Dungeons\\dialogueContinueButton"
                , new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
            // This has to follow the Add above, since it reads DialogueWindows[0] to put a fade
            // effect on its continue button.
            dialogueController01.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogueController01.DialogueWindows[0].ContinueButton, 2, .025f));

            // Script IDs count from 1, while list positions and the matching action-list indexes
            // count from 0. So script01 (ID 1) pairs with DialogueActionsEnter[0] and
            // DialogueActionsExit[0], and script07 (ID 7) pairs with index 6.
            DialogueScript script01 = new DialogueScript("Where did that light come from?");
            script01.ScriptID = 1;
            DialogueScript script02 = new DialogueScript("I guess all that stomping must have broken part of the roof away.");
            script02.ScriptID = 2;
            DialogueScript script03 = new DialogueScript("So he just turned to stone?");
            script03.ScriptID = 3;
            DialogueScript script04 = new DialogueScript("Yeah, of course! Trolls always turn to stone in sunlight.");
            script04.ScriptID = 4;
            DialogueScript script05 = new DialogueScript("Trolls turn to stone in sun light?");
            script05.ScriptID = 5;
            DialogueScript script06 = new DialogueScript("Yeah. Of course. We should hurry and grab that crystal before nightfall when the process will reverse. Something tells me he wont be happy.");
            script06.ScriptID = 6;
            DialogueScript script07 = new DialogueScript("No need to tell me twice. Lets grab that crystal and go.");
            script07.ScriptID = 7;

            // The order of these Adds sets each script's position, and the Enter and Exit indexes
            // below refer to that position. Inserting a script in the middle means every later
            // index has to shift by one.
            dialogueController01.DialogueScripts.Add(script01);
            dialogueController01.DialogueScripts.Add(script02);
            dialogueController01.DialogueScripts.Add(script03);
            dialogueController01.DialogueScripts.Add(script04);
            dialogueController01.DialogueScripts.Add(script05);
            dialogueController01.DialogueScripts.Add(script06);
            dialogueController01.DialogueScripts.Add(script07);

            // Create actors used by the dialogue.
            dialogueController01.DialogueAvatars.Add(new DialogueAvatar(levelDialogue, @"Images\\Enigma Dungeons\\portraitHero", new Vector2(-350, -100), -5));
            // Avatar index 0 is the hero portrait at x -350, and index 1, added next, is the
            // ball-of-light portrait at x 350. The visibility actions below name avatars by these
            // indexes, so the adding order matters.
            dialogueController01.DialogueAvatars[0].Visible = true;
            dialogueController01.DialogueAvatars.Add(new DialogueAvatar(levelDialogue, @"Images\\Enigma Dungeons\\portraitBallOfLight", new Vector2(350, -100), -5));
            dialogueController01.DialogueAvatars[1].Visible = true;
            // The ball of light starts at 0.7 visibility and bobs on a Y wave. Both are set once
            // here, outside the action lists.
            dialogueController01.DialogueAvatars[1].Visibility = .7f;
            dialogueController01.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(dialogueController01.DialogueAvatars[1], 0, .02f, 15));

            // Gives DialogueActionsEnter and DialogueActionsExit the slots that the lines below
            // index without adding them first, so this call must come before those lines. Seven
            // scripts means indexes 0 to 6 are used.
            dialogueController01.CreateBlankActionSets();

            // These control the actors during the dialogue.
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            // Only the first Enter list shows the name, sets highlighting and silences avatar 0.
            // Later Enter lists only reset the script timer and dim one avatar.
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueShowName));
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueMakeAvatarHighlightedThis));
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSilenceAvatarHighlightedOther, 0));
            // Avatar 1 is dimmed to 0.5 for index 0. Across the Enter lists the dimmed avatar goes
            // 1, 0, 1, 0, 1, 0, 0 for indexes 0 through 6.
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 1, 0.5f));

            // Each Exit list except the last passes n + 1 to GoToScript; here 0 leads to 1. Both
            // avatars then get ResetAvatarVisibility before the next Enter list applies its own
            // dimming.
            dialogueController01.DialogueActionsExit[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 1));
            dialogueController01.DialogueActionsExit[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 0, 0.5f));

            dialogueController01.DialogueActionsExit[1].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 2));
            dialogueController01.DialogueActionsExit[1].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[1].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 1, 0.5f));

            dialogueController01.DialogueActionsExit[2].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 3));
            dialogueController01.DialogueActionsExit[2].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[2].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 0, 0.5f));

            dialogueController01.DialogueActionsExit[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 4));
            dialogueController01.DialogueActionsExit[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 1, 0.5f));

            dialogueController01.DialogueActionsExit[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 5));
            dialogueController01.DialogueActionsExit[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 0, 0.5f));

            dialogueController01.DialogueActionsExit[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 6));
            dialogueController01.DialogueActionsExit[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            // Index 6 dims avatar 0, the same as index 5, so two lines in a row dim the same side.
            dialogueController01.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 0, 0.5f));

            // The last script of a dialogue typically sets off the ending of the dialogue (if using the exit actions set).
            dialogueController01.DialogueActionsExit[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueRemoveScene, "Level02-10Dialogue"));
            // Besides its own scene, the dialogue removes the level scene named
            // "EnigmaDungeonsLevel02-10", which is built elsewhere. This string has to match that
            // scene's name.
            dialogueController01.DialogueActionsExit[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueRemoveScene, "EnigmaDungeonsLevel02-10"));
            dialogueController01.DialogueActionsExit[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueStartTransition));
            // Loads "EnigmaDungeonsWorldMap" with the value one below what PlayerToInt gives for
            // PlayerAlpha; a result of 1 gives 0. The true flag, 0.0f and Vector2.Zero are passed
            // as they stand.
            dialogueController01.DialogueActionsExit[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueLoadScene, true, PlayerManager.PlayerToInt(PlayerManager.PlayerAlpha) - 1, 0.0f, Vector2.Zero, "EnigmaDungeonsWorldMap"));
            // EndDialogue and RemoveController sit at the end of the list, after the scene
            // removals, the transition and the map load.
            dialogueController01.DialogueActionsExit[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueEndDialogue));
            dialogueController01.DialogueActionsExit[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueRemoveController));

            // PlayerAlpha is added to AllowedInput, and the controller is made active before its
            // first Enter list runs below.
            dialogueController01.AllowedInput.Add(PlayerManager.PlayerAlpha);
            dialogueController01.Active = true;

            // The controller is already active when this loop runs. Nothing else shown here runs
            // DialogueActionsEnter[0].
            foreach (DialogueAction action in dialogueController01.DialogueActionsEnter[0])
            {
                action.Act();
            }

            // Adds the dialogue to PlayerAlpha's active scenes. The level scene is left active
            // here, unlike in EnigmaDungeonsLevel0301.
            PlayerManager.PlayerAlpha.AddActiveScene(levelDialogue);

            (GameManager.SearchDataByName("Dungeon 02 - Level 10") as Contingent).cBool = true;
            // The line above flags "Dungeon 02 - Level 10" through an as cast to Contingent. That
            // cast gives null if the lookup returns null or another type, and the line then
            // throws. The flag and SaveGameNow are both set when the dialogue starts, not from its
            // exit actions.
            DataManager.SaveGameNow = true;
        }



        /// <summary>
        /// Builds dungeon 3 level 1 and plays an opening dialogue over it. The level is run ahead,
        /// set inactive while the talk goes on, and the final exit actions call ReactivateScenes.
        /// </summary>
        public void EnigmaDungeonsLevel0301()
        {
            // Create all the level features before the dialogue level in order to get ready for it right away and smooth transition.
            EnigmaDungeonsLevelCreator.CreateLevel(3, 1);

            // Need to make a temporary scene that will contain a dialogue controller. Dialogue will take place at the start of a dungeon.
            Scene levelDialogue = new Scene(ScenePlacementType.PlaceInTopLeftCorner);
            // Same setup as in EnigmaDungeonsLevel0210DialogueB, with its own camera.
            Camera2D camera = new Camera2D(levelDialogue, CameraScreenPosition.Upperleft);
            levelDialogue.Cameras.Add(camera);
            // This must equal "Level03-01Dialogue" in the last Exit list, which removes the scene
            // by that name.
            levelDialogue.Name = "Level03-01Dialogue";

            DialogueController dialogueController01 = new DialogueController(levelDialogue, new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(), true, 8, true, 10, false);

            dialogueController01.DialogueWindows.Add(new DialogueWindow(levelDialogue, dialogueController01, @"Images\\Enigma Dungeons\\dialogueBox", @"FontImages\\Enigma Dungeons\\dialogueFont", @"Images\\Enigma Dungeons\\dialogueContinueButton"
                , new Vector2(0, 240), new Vector2(-400, 150), new Vector2(400, 330), 800, 8));
            dialogueController01.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogueController01.DialogueWindows[0].ContinueButton, 2, .025f));

            // Twelve scripts with IDs 1 to 12, so the action indexes run from 0 to 11.
            DialogueScript script01 = new DialogueScript("Geez! It's so cold!");
            script01.ScriptID = 1;
            DialogueScript script02 = new DialogueScript("Well of course it is. We are in the depths of the World Wurm. It is said to have been trapped by the mountains that surround it, and froze to death.");
            script02.ScriptID = 2;
            DialogueScript script03 = new DialogueScript("Now this place is little more than an icy underground cavern.");
            script03.ScriptID = 3;
            DialogueScript script04 = new DialogueScript("Wait, what? Are you suddenly giving me a history lesson?");
            script04.ScriptID = 4;
            DialogueScript script05 = new DialogueScript("Do you not appreciate my wisdom?");
            script05.ScriptID = 5;
            DialogueScript script06 = new DialogueScript("No -/- it's just that I don't see how that information will help me get to the next crystal.");
            script06.ScriptID = 6;
            DialogueScript script07 = new DialogueScript("Very well then. Here's some information that will help.");
            script07.ScriptID = 7;
            DialogueScript script08 = new DialogueScript("The ground has iced over in many parts. When you step on the ice, you will slide in the direction you were currently moving until you run into something.");
            script08.ScriptID = 8;
            DialogueScript script09 = new DialogueScript("I could have guessed as much.");
            script09.ScriptID = 9;
            DialogueScript script10 = new DialogueScript("What was that?");
            script10.ScriptID = 10;
            DialogueScript script11 = new DialogueScript("I said 'Thank you, that was helpful.'");
            script11.ScriptID = 11;
            DialogueScript script12 = new DialogueScript("-/- Good -/- That's what I thought. I wish you good luck then.");
            script12.ScriptID = 12;

            dialogueController01.DialogueScripts.Add(script01);
            dialogueController01.DialogueScripts.Add(script02);
            dialogueController01.DialogueScripts.Add(script03);
            dialogueController01.DialogueScripts.Add(script04);
            dialogueController01.DialogueScripts.Add(script05);
            dialogueController01.DialogueScripts.Add(script06);
            dialogueController01.DialogueScripts.Add(script07);
            dialogueController01.DialogueScripts.Add(script08);
            dialogueController01.DialogueScripts.Add(script09);
            dialogueController01.DialogueScripts.Add(script10);
            dialogueController01.DialogueScripts.Add(script11);
            dialogueController01.DialogueScripts.Add(script12);

            // Create actors used by the dialogue.
            dialogueController01.DialogueAvatars.Add(new DialogueAvatar(levelDialogue, @"Images\\Enigma Dungeons\\portraitHero", new Vector2(-350, -100), -5));
            dialogueController01.DialogueAvatars[0].Visible = true;
            dialogueController01.DialogueAvatars.Add(new DialogueAvatar(levelDialogue, @"Images\\Enigma Dungeons\\portraitBallOfLight", new Vector2(350, -100), -5));
            dialogueController01.DialogueAvatars[1].Visible = true;
            dialogueController01.DialogueAvatars[1].Visibility = .7f;
            dialogueController01.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(dialogueController01.DialogueAvatars[1], 0, .02f, 15));

            // With twelve scripts, the lines below index the Enter and Exit lists from 0 to 11.
            dialogueController01.CreateBlankActionSets();

            // These control the actors during the dialogue.
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            // Enter[0] holds the same five actions as in the dungeon 2 dialogue. The loop near the
            // end of this method runs it.
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueShowName));
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueMakeAvatarHighlightedThis));
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSilenceAvatarHighlightedOther, 0));
            // The Enter lists dim avatar 1, 0, none, 1, 0, 1, 0, none, 1, 0, 1, 0 for indexes 0 to
            // 11. Indexes 2 and 7 set no visibility.
            dialogueController01.DialogueActionsEnter[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 1, 0.5f));

            dialogueController01.DialogueActionsExit[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 1));
            dialogueController01.DialogueActionsExit[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[0].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[1].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 0, 0.5f));

            // Exit[1] has no resets, and Enter[2] sets no visibility. So avatar 0, dimmed at index
            // 1, stays dimmed through index 2 until Exit[2] resets both.
            dialogueController01.DialogueActionsExit[1].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 2));

            dialogueController01.DialogueActionsEnter[2].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));

            dialogueController01.DialogueActionsExit[2].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 3));
            dialogueController01.DialogueActionsExit[2].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[2].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 1, 0.5f));

            dialogueController01.DialogueActionsExit[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 4));
            dialogueController01.DialogueActionsExit[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[3].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 0, 0.5f));

            dialogueController01.DialogueActionsExit[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 5));
            dialogueController01.DialogueActionsExit[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[4].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 1, 0.5f));

            dialogueController01.DialogueActionsExit[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 6));
            dialogueController01.DialogueActionsExit[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[5].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 0, 0.5f));

            // Same pattern as indexes 1 and 2: Exit[6] has no resets, so avatar 0, dimmed at index
            // 6, stays dimmed through index 7.
            dialogueController01.DialogueActionsExit[6].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 7));

            dialogueController01.DialogueActionsEnter[7].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));

            dialogueController01.DialogueActionsExit[7].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 8));
            dialogueController01.DialogueActionsExit[7].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[7].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[8].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[8].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 1, 0.5f));

            dialogueController01.DialogueActionsExit[8].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 9));
            dialogueController01.DialogueActionsExit[8].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[8].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[9].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[9].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 0, 0.5f));

            dialogueController01.DialogueActionsExit[9].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 10));
            dialogueController01.DialogueActionsExit[9].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[9].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[10].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[10].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 1, 0.5f));

            dialogueController01.DialogueActionsExit[10].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueGoToScript, 11));
            dialogueController01.DialogueActionsExit[10].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 0));
            dialogueController01.DialogueActionsExit[10].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetAvatarVisibility, 1));

            dialogueController01.DialogueActionsEnter[11].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueResetScriptTimerNextCharacter));
            dialogueController01.DialogueActionsEnter[11].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueSetAvatarVisibility, 0, 0.5f));

            // The last script of a dialogue typically sets off the ending of the dialogue (if using the exit actions set).
            dialogueController01.DialogueActionsExit[11].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueRemoveScene, "Level03-01Dialogue"));
            // This ending keeps the level. It removes only the dialogue scene, then calls
            // ReactivateScenes, which pairs with ChangeSceneActivity(false) on the level scene at
            // the end of this method.
            dialogueController01.DialogueActionsExit[11].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueReactivateScenes));
            // The closing steps are in the same order as the dungeon 2 dialogue: end the dialogue,
            // then remove the controller.
            dialogueController01.DialogueActionsExit[11].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueEndDialogue));
            dialogueController01.DialogueActionsExit[11].Add(new DialogueAction(dialogueController01, DialogueActionType.DialogueRemoveController));

            dialogueController01.AllowedInput.Add(PlayerManager.PlayerAlpha);
            // The controller is active before its first Enter list runs, the same as in the
            // dungeon 2 dialogue.
            dialogueController01.Active = true;

            foreach (DialogueAction action in dialogueController01.DialogueActionsEnter[0])
            {
                action.Act();
            }

            // Runs the new level's Process and then ResetProcess 101 times, with i from 0 to 100
            // inclusive, before the level is set inactive. The level is found by the name
            // "EnigmaDungeonsLevel03-01", which CreateLevel(3, 1) must have put into PlayerAlpha's
            // active scenes. If it is absent, FirstOrDefault returns null and the call throws.
            for (int i = 0; i <= 100; i++)
            {
                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel03-01").Process();
                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel03-01").ResetProcess();
            }
            // Sets the level scene inactive before the dialogue scene is added, so the level stays
            // held while the dialogue runs, until ReactivateScenes in the last Exit list.
            PlayerManager.PlayerAlpha.ChangeSceneActivity(PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel03-01"), false);
            PlayerManager.PlayerAlpha.AddActiveScene(levelDialogue);
        }

        /// <summary>
        /// Builds dungeon 3 level 2 with no dialogue. Each method down to EnigmaDungeonsLevel0309
        /// is the same single CreateLevel call.
        /// </summary>
        public void EnigmaDungeonsLevel0302()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(3, 2);
        }

        /// <summary>
        /// The two digit pairs in the method name map to CreateLevel's arguments: 0303 gives
        /// dungeon 3, level 3.
        /// </summary>
        public void EnigmaDungeonsLevel0303()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(3, 3);
        }
        /// <summary>
        /// Same mapping, so 0304 calls CreateLevel(3, 4), and the methods after it run through
        /// level 9.
        /// </summary>
        public void EnigmaDungeonsLevel0304()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(3, 4);
        }
        public void EnigmaDungeonsLevel0305()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(3, 5);
        }
        public void EnigmaDungeonsLevel0306()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(3, 6);
        }
        public void EnigmaDungeonsLevel0307()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(3, 7);
        }
        public void EnigmaDungeonsLevel0308()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(3, 8);
        }
        public void EnigmaDungeonsLevel0309()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(3, 9);
        }




    }
}
