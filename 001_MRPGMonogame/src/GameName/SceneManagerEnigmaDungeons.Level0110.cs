/*
 * Builds the two dialogue scenes for dungeon level 1-10: one for the hydra encounter and one for
 * after the level is won. Both methods follow the same order. They create a scene with a camera,
 * then a DialogueController with one window, its scripts and portrait avatars. Next they fill
 * per-script enter and exit action lists and activate the controller. They run the first script's
 * enter actions by hand and hand the scene to PlayerAlpha. Each exit list points the window at the
 * next script, so the lines play as a chain. Both scenes share the name "Level01-10Dialogue",
 * which their final fade actions target by name.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using MRPG;
using MRPG.Dialogue;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Sets up the dialogue that plays as level 1-10 begins: the hydra roars, the hero and the
        /// ball of light talk about the arrow traps, the hydra roars again, and the last exit fades
        /// this scene and advances the scene transition.
        /// </summary>
        public void EnigmaDungeonsLevel0110()
        {
            // The level for world 1, stage 10 is created first; the dialogue scene built below is
            // a separate scene added on top of it.
            EnigmaDungeonsLevelCreator.CreateLevel(1, 10);
            // Create a new scene.
            Scene _EnigmaDungeonsLevel0110 = new Scene(ScenePlacementType.CenterCenter);
            // Give the scene a camera - this is necessary for drawable objects to be loaded into the scene.
            Camera2D _EnigmaDungeonsLevel0110Camera1 = new Camera2D(_EnigmaDungeonsLevel0110, CameraScreenPosition.LeftTop);
            // The camera is added before the window and avatars are constructed, since the comment
            // above says drawable objects need a camera to load into the scene.
            _EnigmaDungeonsLevel0110.Cameras.Add(_EnigmaDungeonsLevel0110Camera1);
            // Set the scene's name.
            _EnigmaDungeonsLevel0110.Name = "Level01-10Dialogue";

            // Set up the dialogue
            // First - the DialogueController. This is required for the DialogueManager.
            // Constructor is:
            // DialogueController.DialogueController(Scene _Scene, List<DialogueScript> _DialogueScripts,
            // List<List<DialogueAction>> _DialogueActionsEnter, List<List<DialogueAction>> _DialogueActionsExit,
            // bool _ActiveAtScreenPosition, int _ActiveScreenPosition, bool _WrapAroundScriptReader,
            // int _MaximumReadableCharacters, bool _LoopScripts)
            DialogueController _DialogueController = new DialogueController(_EnigmaDungeonsLevel0110,
                new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(),
                true, 8, true, 10, false);
            // The single dialogue window is at index 0, which the continue-button effect below
            // reads back; it is given the box, font and continue-button textures plus three
            // placement vectors, a width of 800 and a count of 8.
            _DialogueController.DialogueWindows.Add(new DialogueWindow(_EnigmaDungeonsLevel0110, _DialogueController,
                "Images\\\\Enigma Dungeons\\\\dialogueBox", "FontImages\\\\Enigma Dungeons\\\\dialogueFont",
                "Images\\\\Enigma Dungeons\\\\dialogueContinueButton", new Vector2(0.0f, 240.0f), new Vector2(-400.0f, 150.0f),
                new Vector2(400.0f, 330.0f), 800.0f, 8));
            // Gives the continue button a repeating fade so the player can see input is awaited;
            // the effect is built against the button instance it is added to.
            _DialogueController.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(_DialogueController.DialogueWindows[0].ContinueButton, 2, 0.025f));
            // Add dialogue scripts to the DialogueController
            DialogueScript _DialogueScript00 = new DialogueScript("Rraaaauwwwrr!!!");
            _DialogueScript00.ScriptID = 1;
            DialogueScript _DialogueScript01 = new DialogueScript("WOW! A hydra! You never said anything about a hydra!");
            _DialogueScript01.ScriptID = 2;
            DialogueScript _DialogueScript02 = new DialogueScript("I wasn't aware that it was here.");
            _DialogueScript02.ScriptID = 3;
            DialogueScript _DialogueScript03 = new DialogueScript("How am I supposed to get around something like that?! It's gonna eat me!");
            _DialogueScript02.ScriptID = 4;
            DialogueScript _DialogueScript04 = new DialogueScript("Hmmm, not to sound like a downer - but, I don't think that hydra is your only problem.");
            _DialogueScript03.ScriptID = 5;
            DialogueScript _DialogueScript05 = new DialogueScript("Do you see those slits in the walls? I think those are for arrow traps. If you step on one of the switches, I bet an arrow or two will shoot out at you.");
            _DialogueScript04.ScriptID = 6;
            DialogueScript _DialogueScript06 = new DialogueScript("Maybe you should use the arrows to your advantage - to attack the hydra.");
            _DialogueScript05.ScriptID = 7;
            DialogueScript _DialogueScript07 = new DialogueScript("Rraaaauwrr!!");
            _DialogueScript06.ScriptID = 8;
            DialogueScript _DialogueScript08 = new DialogueScript("Easier said than done.");
            _DialogueScript07.ScriptID = 9;
            // The order of these Add calls fixes each script's list position, and the numbers
            // passed to DialogueWindowSetFirstScript and DialogueWindowSetScript below (0 through
            // 8) refer to those positions.
            _DialogueController.DialogueScripts.Add(_DialogueScript00);
            _DialogueController.DialogueScripts.Add(_DialogueScript01);
            _DialogueController.DialogueScripts.Add(_DialogueScript02);
            _DialogueController.DialogueScripts.Add(_DialogueScript03);
            _DialogueController.DialogueScripts.Add(_DialogueScript04);
            _DialogueController.DialogueScripts.Add(_DialogueScript05);
            _DialogueController.DialogueScripts.Add(_DialogueScript06);
            _DialogueController.DialogueScripts.Add(_DialogueScript07);
            _DialogueController.DialogueScripts.Add(_DialogueScript08);
            // Add avatars to the DialogueController
            _DialogueController.DialogueAvatars.Add(new DialogueAvatar(_EnigmaDungeonsLevel0110,
                "Images\\\\Enigma Dungeons\\\\portraitHero", new Vector2(-350.0f, -100.0f), -5));
            // The hero portrait starts hidden because the opening line is the hydra's roar; Enter
            // set 1 makes it visible again.
            _DialogueController.DialogueAvatars[0].Visible = false;
            _DialogueController.DialogueAvatars.Add(new DialogueAvatar(_EnigmaDungeonsLevel0110,
                "Images\\\\Enigma Dungeons\\\\portraitBallOfLight", new Vector2(350.0f, -100.0f), -5));
            // The ball-of-light portrait also starts hidden for the roar, and is shown together
            // with the hero when script 1 is entered.
            _DialogueController.DialogueAvatars[1].Visible = false;
            // Besides the Visible flag, this avatar gets a Visibility value of 0.7, so it draws at
            // partial strength whenever it is shown.
            _DialogueController.DialogueAvatars[1].Visibility = 0.7f;
            // Adds a vertical wave to the ball-of-light portrait's position, built against the
            // same avatar it is attached to.
            _DialogueController.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(_DialogueController.DialogueAvatars[1], 0.0f, 0.02f, 15.0f));
            _DialogueController.DialogueAvatars.Add(new DialogueAvatar(_EnigmaDungeonsLevel0110,
                "Images\\\\Enigma Dungeons\\\\portraitHydra", new Vector2(0.0f, -100.0f), -5));
            // The hydra portrait, avatar 2, is the only one visible on entry; the Visibility
            // actions below with index 2 hide and show it again.
            _DialogueController.DialogueAvatars[2].Visible = true;

            // Called after all nine scripts are added, because the code below indexes
            // DialogueActionsEnter and DialogueActionsExit from 0 to 8, one pair of lists per
            // script.
            _DialogueController.CreateBlankActionSets();
            // Enter set 0 starts the whole dialogue. It clears pending actions, starts the talk
            // timer, opens the window, selects script 0 and plays the "HydraRoar" cue. It is run
            // directly at the end of this method, not by the controller.
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueStartTalkTimer));
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowOpen));
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetFirstScript, 0));
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController, DialogueActionType.PlaySpecialSoundCue, "HydraRoar"));
            // Reentrancy is switched off here at the start and switched back on in the last
            // script's exit list, just before the scene fades out.
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController, DialogueActionType.ApplyReentrancy, false));
            // Leaving the roar moves the window to script 1 and hides avatar 2, the hydra
            // portrait, so only the hero and the ball of light are seen during their exchange.
            _DialogueController.DialogueActionsExit[0].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 1));
            _DialogueController.DialogueActionsExit[0].Add(new DialogueAction(_DialogueController, DialogueActionType.Visibility, false, 2));

            // Each later enter set begins with DialogueActionsClear, so its own actions start from
            // an empty queue.
            _DialogueController.DialogueActionsEnter[1].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[1].Add(new DialogueAction(_DialogueController, DialogueActionType.Visibility, true, 0));
            _DialogueController.DialogueActionsEnter[1].Add(new DialogueAction(_DialogueController, DialogueActionType.Visibility, true, 1));
            _DialogueController.DialogueActionsExit[1].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));
            // Writes the next script with an integer argument and 0.5f; across scripts 1 to 5 the
            // integer goes 1, 0, 1, 0, 0.
            _DialogueController.DialogueActionsEnter[1].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 1, 0.5f));
            // Every exit list from here to script 6 follows one pattern. It points the window at
            // the next list position and sends AvatarStopTalking to avatars 0 and 1, so neither
            // portrait stays in a talking state.
            _DialogueController.DialogueActionsExit[1].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 2));
            _DialogueController.DialogueActionsExit[1].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[1].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[2].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[2].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 0, 0.5f));
            // Exit of script 2 advances to script 3, the hero's worry about being eaten.
            _DialogueController.DialogueActionsExit[2].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 3));
            _DialogueController.DialogueActionsExit[2].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[2].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[3].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[3].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 1, 0.5f));
            // Exit of script 3 advances to script 4, where the ball of light raises the arrow
            // traps.
            _DialogueController.DialogueActionsExit[3].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 4));
            _DialogueController.DialogueActionsExit[3].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[3].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[4].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[4].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 0, 0.5f));
            // Exit of script 4 advances to script 5 and, unlike its neighbours, sends no
            // AvatarStopTalking actions.
            _DialogueController.DialogueActionsExit[4].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 5));
            _DialogueController.DialogueActionsExit[4].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[4].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[5].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[5].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 0, 0.5f));
            // Exit of script 5 only advances the window to script 6, the suggestion to turn the
            // arrows on the hydra.
            _DialogueController.DialogueActionsExit[5].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 6));

            // Enter set 6 holds only the clear action, with no DialogueWriteNextScript.
            _DialogueController.DialogueActionsEnter[6].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            // Leaving script 6 moves on to the hydra's second roar and stops both talking avatars.
            _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 7));
            _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[7].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            // For the second roar the view is swapped back. Avatars 0 and 1 are hidden, avatar 2
            // the hydra is shown, and the "HydraRoar" cue plays again, as in Enter set 0.
            _DialogueController.DialogueActionsEnter[7].Add(new DialogueAction(_DialogueController, DialogueActionType.Visibility, false, 0));
            _DialogueController.DialogueActionsEnter[7].Add(new DialogueAction(_DialogueController, DialogueActionType.Visibility, false, 1));
            _DialogueController.DialogueActionsEnter[7].Add(new DialogueAction(_DialogueController, DialogueActionType.Visibility, true, 2));
            _DialogueController.DialogueActionsEnter[7].Add(new DialogueAction(_DialogueController, DialogueActionType.PlaySpecialSoundCue, "HydraRoar"));
            // Leaving the second roar moves to script 8, the final line.
            _DialogueController.DialogueActionsExit[7].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 8));

            _DialogueController.DialogueActionsEnter[8].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            // Entering the last line restores the hero and the ball of light and hides the hydra,
            // which reverses Enter set 7.
            _DialogueController.DialogueActionsEnter[8].Add(new DialogueAction(_DialogueController, DialogueActionType.Visibility, true, 0));
            _DialogueController.DialogueActionsEnter[8].Add(new DialogueAction(_DialogueController, DialogueActionType.Visibility, true, 1));
            _DialogueController.DialogueActionsEnter[8].Add(new DialogueAction(_DialogueController, DialogueActionType.Visibility, false, 2));
            // Exit of the last script ends the dialogue. It turns reentrancy back on and fades out
            // every scene named "Level01-10Dialogue", which is this scene. It then advances the
            // scene transition and stops the talk timer started in Enter set 0.
            _DialogueController.DialogueActionsExit[8].Add(new DialogueAction(_DialogueController, DialogueActionType.ApplyReentrancy, true));
            _DialogueController.DialogueActionsExit[8].Add(new DialogueAction(_DialogueController, DialogueActionType.SceneFadeOutAll, "Level01-10Dialogue"));
            _DialogueController.DialogueActionsExit[8].Add(new DialogueAction(_DialogueController, DialogueActionType.SceneTransitionAdvance));
            _DialogueController.DialogueActionsExit[8].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueStopTalkTimer));
            // Only PlayerAlpha is added to the allowed input, so this controller responds to that
            // player.
            _DialogueController.AllowedInput.Add(PlayerManager.PlayerAlpha);
            // The controller is marked active only after every script, avatar and action list is
            // in place.
            _DialogueController.Active = true;

            // Runs Enter set 0 directly, in list order, so the window opens on script 0 and the
            // roar plays as soon as this method finishes, without waiting for an input.
            foreach (DialogueAction _DialogueAction in _DialogueController.DialogueActionsEnter[0]) _DialogueAction.Act();

            // The finished scene is handed to PlayerAlpha last, after all of its content has been
            // set up.
            PlayerManager.PlayerAlpha.AddActiveScene(_EnigmaDungeonsLevel0110);
        }

        /// <summary>
        /// Sets up the dialogue shown after level 1-10 is cleared. It plays seven lines between the
        /// hero and the ball of light. It then fades this scene and the level scene, runs the
        /// reward action and transitions to the world map or the purchase screen. Finally it marks
        /// the level's contingent flag and requests a save.
        /// </summary>
        public void EnigmaDungeonsLevel0110DialogueB()
        {
            // Create a new scene.
            Scene _EnigmaDungeonsLevel0110 = new Scene(ScenePlacementType.CenterCenter);
            // Give the scene a camera - this is necessary for drawable objects to be loaded into the scene.
            Camera2D _EnigmaDungeonsLevel0110Camera1 = new Camera2D(_EnigmaDungeonsLevel0110, CameraScreenPosition.LeftTop);
            // The camera is added before any drawable dialogue object is built, as in the opening
            // dialogue.
            _EnigmaDungeonsLevel0110.Cameras.Add(_EnigmaDungeonsLevel0110Camera1);
            // Set the scene's name.
            _EnigmaDungeonsLevel0110.Name = "Level01-10Dialogue";

            // Set up the dialogue
            // First - the DialogueController. This is required for the DialogueManager.
            // Constructor is:
            // DialogueController.DialogueController(Scene _Scene, List<DialogueScript> _DialogueScripts,
            // List<List<DialogueAction>> _DialogueActionsEnter, List<List<DialogueAction>> _DialogueActionsExit,
            // bool _ActiveAtScreenPosition, int _ActiveScreenPosition, bool _WrapAroundScriptReader,
            // int _MaximumReadableCharacters, bool _LoopScripts)
            DialogueController _DialogueController = new DialogueController(_EnigmaDungeonsLevel0110,
                new List<DialogueScript>(), new List<List<DialogueAction>>(), new List<List<DialogueAction>>(),
                true, 8, true, 10, false);
            // The window uses the same textures and placement values as the opening dialogue, so
            // both scenes show the same dialogue box.
            _DialogueController.DialogueWindows.Add(new DialogueWindow(_EnigmaDungeonsLevel0110, _DialogueController,
                "Images\\\\Enigma Dungeons\\\\dialogueBox", "FontImages\\\\Enigma Dungeons\\\\dialogueFont",
                "Images\\\\Enigma Dungeons\\\\dialogueContinueButton", new Vector2(0.0f, 240.0f), new Vector2(-400.0f, 150.0f),
                new Vector2(400.0f, 330.0f), 800.0f, 8));
            // The same fading continue-button effect as in the opening dialogue is attached to
            // window 0's button.
            _DialogueController.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(_DialogueController.DialogueWindows[0].ContinueButton,
                2, 0.025f));
            // Add dialogue scripts to the DialogueController
            DialogueScript _DialogueScriptZero = new DialogueScript("Alright! Let's grab that crystal and get out of here!");
            // There is no hydra here; the scripts are the seven lines of the closing conversation,
            // and as before their list order is what DialogueWindowSetScript refers to.
            _DialogueScriptZero.ScriptID = 1;
            DialogueScript _DialogueScript00 = new DialogueScript("Whew! That was difficult, but at least now we're done.");
            _DialogueScript00.ScriptID = 2;
            DialogueScript _DialogueScript01 = new DialogueScript("With this dungeon at least. We still have four more crystals to collect, and then we can open the path to the witch's cathedral.");
            _DialogueScript01.ScriptID = 3;
            DialogueScript _DialogueScript02 = new DialogueScript("So, where to now?");
            _DialogueScript00.ScriptID = 4;
            DialogueScript _DialogueScript03 = new DialogueScript("That's up to you. This crystal will allow you entrance to all of the other dungeons besides thet witch's cathedral.");
            _DialogueScript00.ScriptID = 5;
            DialogueScript _DialogueScript04 = new DialogueScript("Which dungeon, or dungeons, you attempt next is entirely up to you.");
            _DialogueScript00.ScriptID = 6;
            DialogueScript _DialogueScript05 = new DialogueScript("Let's get going then.");
            _DialogueScript00.ScriptID = 7;
            // Added in order, these give list positions 0 through 6, matching the enter and exit
            // sets indexed 0 to 6 below.
            _DialogueController.DialogueScripts.Add(_DialogueScriptZero);
            _DialogueController.DialogueScripts.Add(_DialogueScript00);
            _DialogueController.DialogueScripts.Add(_DialogueScript01);
            _DialogueController.DialogueScripts.Add(_DialogueScript02);
            _DialogueController.DialogueScripts.Add(_DialogueScript03);
            _DialogueController.DialogueScripts.Add(_DialogueScript04);
            _DialogueController.DialogueScripts.Add(_DialogueScript05);
            // Add avatars to the DialogueController
            _DialogueController.DialogueAvatars.Add(new DialogueAvatar(_EnigmaDungeonsLevel0110,
                "Images\\\\Enigma Dungeons\\\\portraitHero", new Vector2(-350.0f, -100.0f), -5));
            // Both portraits start visible here, since no roar opens this conversation and no
            // hydra avatar is added.
            _DialogueController.DialogueAvatars[0].Visible = true;
            _DialogueController.DialogueAvatars.Add(new DialogueAvatar(_EnigmaDungeonsLevel0110,
                "Images\\\\Enigma Dungeons\\\\portraitBallOfLight", new Vector2(350.0f, -100.0f), -5));
            // The ball-of-light avatar gets the same partial Visibility and vertical wave as in
            // the opening dialogue.
            _DialogueController.DialogueAvatars[1].Visible = true;
            _DialogueController.DialogueAvatars[1].Visibility = 0.7f;
            _DialogueController.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(_DialogueController.DialogueAvatars[1], 0.0f, 0.02f, 15.0f));

            // Creates the per-script action lists once all seven scripts exist, so indices 0 to 6
            // below are in range.
            _DialogueController.CreateBlankActionSets();
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController,
                DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController,
                DialogueActionType.DialogueStartTalkTimer));
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController,
                DialogueActionType.DialogueWindowOpen));
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController,
                DialogueActionType.DialogueWindowSetFirstScript, 0));
            // Unlike the opening dialogue, Enter set 0 writes script 0 directly instead of playing
            // a sound cue, so the hero's first line starts as the window opens.
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController,
                DialogueActionType.DialogueWriteNextScript, 0, 0.5f));
            // Reentrancy is turned off at the start here; this dialogue's final exit list does not
            // turn it back on.
            _DialogueController.DialogueActionsEnter[0].Add(new DialogueAction(_DialogueController, DialogueActionType.ApplyReentrancy,
                    false));
            // From script 0 onward each exit points the window at the next list position and stops
            // both avatars talking, chaining scripts 0 to 6.
            _DialogueController.DialogueActionsExit[0].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 1));
            _DialogueController.DialogueActionsExit[0].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[0].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[1].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[1].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 1, 0.5f));
            _DialogueController.DialogueActionsExit[1].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 2));
            _DialogueController.DialogueActionsExit[1].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[1].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[2].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[2].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 0, 0.5f));
            _DialogueController.DialogueActionsExit[2].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 3));
            _DialogueController.DialogueActionsExit[2].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[2].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[3].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            _DialogueController.DialogueActionsEnter[3].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 1, 0.5f));
            _DialogueController.DialogueActionsExit[3].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 4));
            _DialogueController.DialogueActionsExit[3].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[3].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[4].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            // Exit of script 4 only advances the window and sends no AvatarStopTalking actions.
            _DialogueController.DialogueActionsEnter[4].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 0, 0.5f));
            _DialogueController.DialogueActionsExit[4].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 5));

            _DialogueController.DialogueActionsEnter[5].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            // Enter set 5 holds only the clear action, with no DialogueWriteNextScript, as in
            // script 6 of the opening dialogue.
            _DialogueController.DialogueActionsExit[5].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWindowSetScript, 6));
            _DialogueController.DialogueActionsExit[5].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 0));
            _DialogueController.DialogueActionsExit[5].Add(new DialogueAction(_DialogueController, DialogueActionType.AvatarStopTalking, 1));

            _DialogueController.DialogueActionsEnter[6].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueActionsClear));
            // Script 6, the last line, is written with integer argument 1.
            _DialogueController.DialogueActionsEnter[6].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueWriteNextScript, 1, 0.5f));
            // Leaving the last line fades out this dialogue scene by its name and also a scene
            // named "EnigmaDungeonsLevel01-10", then runs the reward action, before the transition
            // below is queued.
            _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.SceneFadeOutAll, "Level01-10Dialogue"));
            _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.SceneFadeOutAll, "EnigmaDungeonsLevel01-10"));
            _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.RewardGivenContingent));
            // Guide.IsTrialMode from XNA GamerServices reports whether the game runs as a trial;
            // it decides the destination scene of the transition.
            if (!Guide.IsTrialMode)
            {
                // In the full game the transition goes to "EnigmaDungeonsWorldMap". The value from
                // PlayerToInt for PlayerAlpha is lowered by one before it is passed, along with
                // 0.0f and Vector2.Zero.
                _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.SceneTransitionCustom, true, PlayerManager.PlayerToInt(PlayerManager.PlayerAlpha) - 1,
                    0.0f, Vector2.Zero, "EnigmaDungeonsWorldMap"));
            }
            else
            {
                // In trial mode the same transition is built with the same arguments but goes to
                // "EnigmaDungeonsPurchaseScreen".
                _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.SceneTransitionCustom, true, PlayerManager.PlayerToInt(PlayerManager.PlayerAlpha) - 1,
                    0.0f, Vector2.Zero, "EnigmaDungeonsPurchaseScreen"));
            }
            // The custom transition is queued first and then advanced, and the talk timer stops
            // last.
            _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.SceneTransitionAdvance));
            _DialogueController.DialogueActionsExit[6].Add(new DialogueAction(_DialogueController, DialogueActionType.DialogueStopTalkTimer));
            // Only PlayerAlpha's input is allowed, and the controller becomes active only after
            // all actions are set.
            _DialogueController.AllowedInput.Add(PlayerManager.PlayerAlpha);
            _DialogueController.Active = true;

            // Enter set 0 is run directly here, so the window opens and script 0 is written right
            // away.
            foreach (DialogueAction _DialogueAction in _DialogueController.DialogueActionsEnter[0]) _DialogueAction.Act();

            // Add the scene.
            PlayerManager.PlayerAlpha.AddActiveScene(_EnigmaDungeonsLevel0110);
            // The "as" cast yields null if no data item has this name or the item is not a
            // Contingent, and then the assignment on the next line throws a
            // NullReferenceException.
            Contingent _Contingent0 = GameManager.SearchDataByName("Dungeon 01 - Level 10") as Contingent;
            // Sets the level's contingent flag while the dialogue scene is being created, not when
            // it ends.
            _Contingent0.cBool = true;

            // The save is requested after the flag is set, so the requested save can include the
            // updated contingent.
            DataManager.SaveGameNow = true;
        }
    }
}
