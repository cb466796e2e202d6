/*
 * Builds the story dialogue scenes and level setups for one run of stages.
 * EnigmaDungeonsLevel0410DialogueB and EnigmaDungeonsLevel0501 share one pattern. Each fills a
 * DialogueController with scripts kept by list position, avatars, and one enter list and one exit
 * list of DialogueAction per script. It then runs the first enter list by hand and hands the scene
 * to PlayerManager.PlayerAlpha. The 04-10 dialogue ends by handing control back, queueing a player
 * action toward "EnigmaDungeonsWorldMap", setting a save flag and requesting a save. The 05-01
 * method builds the level first, runs it through 101 process/reset cycles, then turns it off and
 * adds its dialogue scene. The other methods only call EnigmaDungeonsLevelCreator.CreateLevel.
 */
namespace GameName
{
    using MRPG;
    using MRPG.Dialogue;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using System.Collections.Generic;
    using System.Linq;

    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Builds and starts a two-line conversation, then records the stage as cleared and asks
        /// for a save. Nothing reaches the player until AddActiveScene at the end. Every action
        /// list is filled before that call, so the scene is complete when it is added.
        /// </summary>
        public void EnigmaDungeonsLevel0410DialogueB()
        {
            // The scene gets one camera. Everything built below is attached to this scene object,
            // and the dialogue window and avatars also take it as their owner.
            var scene = new Scene(ScenePlacementType.SecondInControllerActiveList);
            var camera = new Camera2D(scene, CameraScreenPosition.LowerLeftMain);
            scene.Cameras.Add(camera);

            // This exact string is passed to the ChangeSceneActivity action in Exit 1. If the
            // scene is renamed, that action argument must be renamed with it, or the action will
            // target a different name.
            scene.Name = "Level04-10Dialogue";

            // The controller starts with empty script, enter and exit lists and is filled step by
            // step below. The same positional bool and int arguments appear in
            // EnigmaDungeonsLevel0501. Keep them in step if both dialogues are meant to behave
            // alike.
            var diaController = new DialogueController(scene, new List<DialogueScript>(),
                    new List<List<DialogueAction>>(), new List<List<DialogueAction>>(),
                    true, 8, true, 10, false);
            // This is the only window, so it sits at index 0. The continue-button effect on the
            // next statement reaches it as DialogueWindows[0], and FloodDialogueEffectReset in
            // Enter 0 is given 0.
            diaController.DialogueWindows.Add(new DialogueWindow(scene,
                        diaController, "Images\\\\Enigma Dungeons\\\\dialogueBox",
                        "FontImages\\\\Enigma Dungeons\\\\dialogueFont",
                        "Images\\\\Enigma Dungeons\\\\dialogueContinueButton",
                        new Vector2(0, 240), new Vector2(-400, 150),
                        new Vector2(400, 330), 800, 8));
            // Attaches a PressStartFade effect to the window's continue button, using the same
            // arguments as in EnigmaDungeonsLevel0501.
            diaController.DialogueWindows[0].ContinueButton.Effects.Add(
                ImageEffectCreator.PressStartFade(
                        diaController.DialogueWindows[0].ContinueButton, 2, 0.025f)); ;

            // A script's position in DialogueScripts, not its ScriptID, is the number the action
            // lists and FloodDialogueScriptDisplay use. Here positions 0 and 1 carry ScriptID 1
            // and 2.
            var diaScript0 = new DialogueScript("Alright! I got the crystal!");
            diaScript0.ScriptID = 1;
            var diaScript1 = new DialogueScript("Okay. Let's get out of here.");
            diaScript1.ScriptID = 2;
            // The order of these Add calls fixes the positions. Adding diaScript1 first would swap
            // which line the Enter 0 and Exit 0 actions wrap.
            diaController.DialogueScripts.Add(diaScript0);
            diaController.DialogueScripts.Add(diaScript1);

            // Avatar 0 is the hero portrait, placed at x -350. AvatarSetDark and
            // ToggleAvatarHighlight refer to avatars by this index.
            diaController.DialogueAvatars.Add(new DialogueAvatar(scene,
                "Images\\\\Enigma Dungeons\\\\portraitHero",
                new Vector2(-350, -100), -5));
            // Both avatars are visible from the start. Who looks like the speaker is changed only
            // through the dark and highlight actions below.
            diaController.DialogueAvatars[0].Visible = true;
            // Avatar 1 is placed at x +350, mirroring the hero's position.
            diaController.DialogueAvatars.Add(new DialogueAvatar(scene,
                "Images\\\\Enigma Dungeons\\\\portraitBallOfLight",
                new Vector2(350, -100), -5));
            diaController.DialogueAvatars[1].Visible = true;
            // Avatar 1 is drawn at 0.7 visibility, unlike avatar 0, whose visibility is not set
            // here.
            diaController.DialogueAvatars[1].Visibility = 0.7f;
            // Gives avatar 1 a vertical wave motion, built by PositionYWave with the arguments 0,
            // 0.02f and 15.
            diaController.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(
                diaController.DialogueAvatars[1], 0, 0.02f, 15));

            // All scripts are added before this call, and no DialogueActionsEnter or
            // DialogueActionsExit entry is indexed until after it. The code below uses sets 0 and
            // 1, one for each script.
            diaController.CreateBlankActionSets();

            // Enter 0
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            // Enter 0 opens the box and text fully visible. It resets the flood effect of window 0
            // and darkens avatar 1 by 0.5, so the hero's line shows with the hero undimmed.
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.DialogueBoxFullVisible));
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.DialogueTextFullVisible));
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueEffectReset, 0));
            // Darkens avatar 1 with the value 0.5. The opposite avatar is darkened on the next
            // line's entry.
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Exit 0
            diaController.DialogueActionsExit[0].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 1));
            // The two toggles run after FloodDialogueScriptDisplay 1 has been queued, and they
            // flip both avatars together. Enter 1 then darkens avatar 0.
            diaController.DialogueActionsExit[0].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            // With only one of the two toggles, both avatars would end up in the same state.
            diaController.DialogueActionsExit[0].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));





            // Enter 1
            diaController.DialogueActionsEnter[1].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[1].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Exit 1
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.SwapInputControl));
            // Exit 1 is the last exit. SwapInputControl is called once before and once after the
            // two ChangeSceneActivity calls, which act on this dialogue scene and on
            // "EnigmaDungeonsLevel04-10" by name.
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.ChangeSceneActivity, "Level04-10Dialogue"));
            // This name has to match the scene name that the 04-10 stage was created with.
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.ChangeSceneActivity, "EnigmaDungeonsLevel04-10"));
            // The second SwapInputControl pairs with the one above it, so the swap is done twice
            // around the activity changes.
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.SwapInputControl));
            // The player index is PlayerToInt(PlayerAlpha) minus 1. If PlayerToInt gives 1, index
            // 0 is passed. The action also carries true, 0f, Vector2.Zero and the destination
            // scene name "EnigmaDungeonsWorldMap".
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.CreatePlayerAction, true, (int)(PlayerManager.PlayerToInt(PlayerManager.PlayerAlpha) - 1), 0f, Vector2.Zero, "EnigmaDungeonsWorldMap"));
            // PlayerAutoMove and ChangePlayerDirectionToPlay come after the player action is
            // created, so they act once it is queued.
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.PlayerAutoMove));
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.ChangePlayerDirectionToPlay));



            // Only PlayerAlpha is listed in AllowedInput, so only that player's input is accepted
            // by this controller.
            diaController.AllowedInput.Add(PlayerManager.PlayerAlpha);

            // The controller is switched on before the enter actions run, so those actions act on
            // an active controller.
            diaController.Active = true;
            // No transition comes before the first line, so the Enter 0 list is run by hand here.
            // Later enter lists are left to the controller.
            foreach (DialogueAction act in diaController.DialogueActionsEnter[0])
            {
                act.Act();
            }

            // The scene is handed over only after its actions and the first enter list are in
            // place.
            PlayerManager.PlayerAlpha.AddActiveScene(scene);

            // save the game
            Contingent c = (Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 10");
            // The flag is set before SaveGameNow is requested, so a save taken after this point
            // includes the stage as completed.
            c.cBool = true;
            DataManager.SaveGameNow = true;
        }


        /// <summary>
        /// Builds stage 5-1, then the conversation shown when the stage begins. The order is:
        /// create the level, build the dialogue scene, run the level scene 101 cycles, turn the
        /// level scene off, then add the dialogue.
        /// </summary>
        public void EnigmaDungeonsLevel0501()
        {
            // The loop further down looks up "EnigmaDungeonsLevel05-01" in PlayerAlpha's active
            // scenes. That lookup depends on this call having put the scene there; if
            // FirstOrDefault returns null, Process() throws.
            EnigmaDungeonsLevelCreator.CreateLevel(5, 1);

            #region Beginning Dialogue
            var scene = new Scene(ScenePlacementType.SecondInControllerActiveList);
            var camera = new Camera2D(scene, CameraScreenPosition.LowerLeftMain);
            scene.Cameras.Add(camera);

            // Exit 18 switches activity on this name, so the two strings must stay identical.
            scene.Name = "Level05-01Dialogue";

            // Same controller arguments as in EnigmaDungeonsLevel0410DialogueB. Only the script
            // count and the action lists differ.
            var diaController = new DialogueController(scene, new List<DialogueScript>(),
                    new List<List<DialogueAction>>(), new List<List<DialogueAction>>(),
                    true, 8, true, 10, false);
            diaController.DialogueWindows.Add(new DialogueWindow(scene,
                        diaController, "Images\\\\Enigma Dungeons\\\\dialogueBox",
                        "FontImages\\\\Enigma Dungeons\\\\dialogueFont",
                        "Images\\\\Enigma Dungeons\\\\dialogueContinueButton",
                        new Vector2(0, 240), new Vector2(-400, 150),
                        new Vector2(400, 330), 800, 8));
            diaController.DialogueWindows[0].ContinueButton.Effects.Add(
                ImageEffectCreator.PressStartFade(
                        diaController.DialogueWindows[0].ContinueButton, 2, 0.025f)); ;

            // Nineteen scripts follow. Their positions 0 to 18 come from the Add order further
            // down, and FloodDialogueScriptDisplay uses those positions.
            var diaScript0 = new DialogueScript("Oh man! We're so high up!");
            diaScript0.ScriptID = 1;
            var diaScript1 = new DialogueScript("Of course. This was the royal palace of the Empyrean "
                + "elves - the winged elves of the sky who died out long ago. We're "
                + "approximately 8,000 meters high, and././."); 
            diaScript1.ScriptID = 2;
            var diaScript2 = new DialogueScript("La la lala la! I'm not listening!");
            diaScript2.ScriptID = 3;
            var diaScript3 = new DialogueScript("-/-");
            diaScript2.ScriptID = 4;
            var diaScript4 = new DialogueScript("You have a problem with heights, don't you?");
            diaScript3.ScriptID = 5;
            var diaScript5 = new DialogueScript("Yes, I do. So please tell me how to solve these puzzles "
                +"so I can get out of here.");
            diaScript4.ScriptID = 6;
            var diaScript6 = new DialogueScript("Do you see that tile that is floating all by itself over there?");
            diaScript3.ScriptID = 7;
            var diaScript7 = new DialogueScript("The purple one?");
            diaScript3.ScriptID = 8;
            var diaScript8 = new DialogueScript("In this room it is purple - but it may be a different color"
                +" in each room.");
            diaScript3.ScriptID = 9;
            var diaScript9 = new DialogueScript("You need to make the rest of the other brightly colored tiles"
                +" the same color as that one.");
            diaScript3.ScriptID = 10;
            var diaScript10 = new DialogueScript("Stepping on a tile will change it's color. The colors cycle"
                + " in this order -/- Green - Red - Blue - Yellow - Orange - Purple. From purple, "
                + "the tile will 'loop' back to green.");
            diaScript3.ScriptID = 11;
            var diaScript11 = new DialogueScript("Alright then! Let's do this!");
            diaScript3.ScriptID = 12;
            var diaScript12 = new DialogueScript("Hold on. You also need to be aware of fading tiles.");
            diaScript3.ScriptID = 13;
            var diaScript13 = new DialogueScript("Fading -/- I don't like the sound of that.");
            diaScript3.ScriptID = 14;
            var diaScript14 = new DialogueScript("In the middle of the fading tiles, there are a number of purple "
                +"symbols. Take careful note of these symbols, because they tell you how many times "
                +"you can walk on the tile before it fades away.");
            diaScript3.ScriptID = 15;
            var diaScript15 = new DialogueScript("What happens when it fades away?");
            diaScript3.ScriptID = 16;
            var diaScript16 = new DialogueScript("You fall, obviously.");
            diaScript3.ScriptID = 17;
            var diaScript17 = new DialogueScript("Uhh././.");
            diaScript3.ScriptID = 18;
            var diaScript18 = new DialogueScript("Don't worry. I'm sure you will be just fine.");
            diaScript3.ScriptID = 19;

            // Adding the scripts in variable order gives diaScriptN the position N. Exit N then
            // calls FloodDialogueScriptDisplay with N + 1; for example, Exit 9 shows position 10.
            diaController.DialogueScripts.Add(diaScript0);
            diaController.DialogueScripts.Add(diaScript1);
            diaController.DialogueScripts.Add(diaScript2);
            diaController.DialogueScripts.Add(diaScript3);
            diaController.DialogueScripts.Add(diaScript4);
            diaController.DialogueScripts.Add(diaScript5);
            diaController.DialogueScripts.Add(diaScript6);
            diaController.DialogueScripts.Add(diaScript7);
            diaController.DialogueScripts.Add(diaScript8);
            diaController.DialogueScripts.Add(diaScript9);
            diaController.DialogueScripts.Add(diaScript10);
            diaController.DialogueScripts.Add(diaScript11);
            diaController.DialogueScripts.Add(diaScript12);
            diaController.DialogueScripts.Add(diaScript13);
            diaController.DialogueScripts.Add(diaScript14);
            diaController.DialogueScripts.Add(diaScript15);
            diaController.DialogueScripts.Add(diaScript16);
            diaController.DialogueScripts.Add(diaScript17);
            diaController.DialogueScripts.Add(diaScript18);

            // Same two avatars, positions and effects as in EnigmaDungeonsLevel0410DialogueB: the
            // hero as avatar 0, and avatar 1 at 0.7 visibility with a wave.
            diaController.DialogueAvatars.Add(new DialogueAvatar(scene,
                "Images\\\\Enigma Dungeons\\\\portraitHero",
                new Vector2(-350, -100), -5));
            diaController.DialogueAvatars[0].Visible = true;
            diaController.DialogueAvatars.Add(new DialogueAvatar(scene,
                "Images\\\\Enigma Dungeons\\\\portraitBallOfLight",
                new Vector2(350, -100), -5));
            diaController.DialogueAvatars[1].Visible = true;
            diaController.DialogueAvatars[1].Visibility = 0.7f;
            diaController.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(
                diaController.DialogueAvatars[1], 0, 0.02f, 15));

            // Called after all nineteen scripts are added. The lists below index sets 0 to 18.
            diaController.CreateBlankActionSets();

            // Enter 0
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            // Enter 0 sets the box, text and effect state for the whole conversation. Later enter
            // lists only close windows and sometimes darken an avatar.
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.DialogueBoxFullVisible));
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.DialogueTextFullVisible));
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueEffectReset, 0));
            diaController.DialogueActionsEnter[0].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Exit 0
            diaController.DialogueActionsExit[0].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 1));
            diaController.DialogueActionsExit[0].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[0].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 1
            diaController.DialogueActionsEnter[1].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            // Lines alternate: even positions darken avatar 1 and odd positions darken avatar 0,
            // wherever an AvatarSetDark is present.
            diaController.DialogueActionsEnter[1].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Exit 1
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 2));
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[1].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 2
            diaController.DialogueActionsEnter[2].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[2].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Exit 2
            diaController.DialogueActionsExit[2].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 3));
            diaController.DialogueActionsExit[2].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[2].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 3
            diaController.DialogueActionsEnter[3].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[3].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Exit 3
            diaController.DialogueActionsExit[3].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 4));

            // Enter 4
            diaController.DialogueActionsEnter[4].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            // Exit 4
            diaController.DialogueActionsExit[4].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 5));
            diaController.DialogueActionsExit[4].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[4].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 5
            diaController.DialogueActionsEnter[5].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[5].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Exit 5
            diaController.DialogueActionsExit[5].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 6));
            diaController.DialogueActionsExit[5].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[5].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 6
            diaController.DialogueActionsEnter[6].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[6].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Exit 6
            diaController.DialogueActionsExit[6].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 7));
            diaController.DialogueActionsExit[6].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[6].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 7
            diaController.DialogueActionsEnter[7].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[7].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Exit 7
            diaController.DialogueActionsExit[7].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 8));
            diaController.DialogueActionsExit[7].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[7].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 8
            diaController.DialogueActionsEnter[8].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[8].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Exit 8
            diaController.DialogueActionsExit[8].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 9));

            // Enter 9
            diaController.DialogueActionsEnter[9].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            // Exit 9
            diaController.DialogueActionsExit[9].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 10));

            // Enter 10
            diaController.DialogueActionsEnter[10].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            // Exit 10
            diaController.DialogueActionsExit[10].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 11));
            // The toggles return at Exit 10, so position 11 switches portraits again and Enter 11
            // darkens avatar 1.
            diaController.DialogueActionsExit[10].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[10].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 11
            diaController.DialogueActionsEnter[11].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[11].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Exit 11
            diaController.DialogueActionsExit[11].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 12));
            diaController.DialogueActionsExit[11].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[11].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 12
            diaController.DialogueActionsEnter[12].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[12].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Exit 12
            diaController.DialogueActionsExit[12].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 13));
            diaController.DialogueActionsExit[12].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[12].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 13
            diaController.DialogueActionsEnter[13].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[13].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Exit 13
            diaController.DialogueActionsExit[13].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 14));
            diaController.DialogueActionsExit[13].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[13].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 14
            diaController.DialogueActionsEnter[14].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[14].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Exit 14
            diaController.DialogueActionsExit[14].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 15));
            diaController.DialogueActionsExit[14].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[14].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 15
            diaController.DialogueActionsEnter[15].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[15].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Exit 15
            diaController.DialogueActionsExit[15].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 16));
            diaController.DialogueActionsExit[15].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[15].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 16
            diaController.DialogueActionsEnter[16].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            // From position 11 to 18 every line alternates, ending with avatar 0 darkened for the
            // last line.
            diaController.DialogueActionsEnter[16].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Exit 16
            diaController.DialogueActionsExit[16].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 17));
            diaController.DialogueActionsExit[16].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[16].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 17
            diaController.DialogueActionsEnter[17].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[17].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Exit 17
            diaController.DialogueActionsExit[17].Add(new DialogueAction(diaController,
                DialogueActionType.FloodDialogueScriptDisplay, 18));
            diaController.DialogueActionsExit[17].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 0));
            diaController.DialogueActionsExit[17].Add(new DialogueAction(diaController,
                DialogueActionType.ToggleAvatarHighlight, 1));

            // Enter 18
            diaController.DialogueActionsEnter[18].Add(new DialogueAction(diaController,
                DialogueActionType.CloseAllWindows));
            diaController.DialogueActionsEnter[18].Add(new DialogueAction(diaController,
                DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Exit 18
            diaController.DialogueActionsExit[18].Add(new DialogueAction(diaController,
                DialogueActionType.ChangeSceneActivity, "Level05-01Dialogue"));
            diaController.DialogueActionsExit[18].Add(new DialogueAction(diaController,
                DialogueActionType.PlayerAllowKeyboardControl));
            diaController.DialogueActionsExit[18].Add(new DialogueAction(diaController,
                DialogueActionType.PlayerAutoMove));

            diaController.DialogueActionsExit[18].Add(new DialogueAction(diaController,
                DialogueActionType.ChangePlayerDirectionToPlay));


            // Only PlayerAlpha can advance this dialogue.
            diaController.AllowedInput.Add(PlayerManager.PlayerAlpha);

            diaController.Active = true;
            // Runs the Enter 0 list by hand, as in EnigmaDungeonsLevel0410DialogueB, because no
            // exit comes before the first line.
            foreach (DialogueAction act in diaController.DialogueActionsEnter[0])
            {
                act.Act();
            }
            #endregion

            // With i running from 0 to 100 inclusive, the loop makes 101 passes. Each pass calls
            // Process and then ResetProcess on the level scene, finding the scene by name each
            // time.
            for (var i = 0; i <= 100; i++)
            {
                // Each call repeats the FirstOrDefault name search over ActiveScenes. The scene
                // name must match exactly, or the lookup yields null.
                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel05-01").Process();
                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel05-01").ResetProcess();
            }
            // Once the cycles are done, the level scene is passed to ChangeSceneActivity with
            // false.
            PlayerManager.PlayerAlpha.ChangeSceneActivity(
                PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == "EnigmaDungeonsLevel05-01"), false);
            // The dialogue scene is added last, after the level scene has been switched.
            PlayerManager.PlayerAlpha.AddActiveScene(scene);
        }

        /// <summary>
        /// Stages 5-2 to 5-9 have no dialogue of their own. Each method makes one CreateLevel call
        /// whose two arguments match the digits in the method name, as 5 and 1 match 0501 and its
        /// scene "EnigmaDungeonsLevel05-01".
        /// </summary>
        public void EnigmaDungeonsLevel0502()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(5, 2);
        }
        public void EnigmaDungeonsLevel0503()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(5, 3);
        }
        public void EnigmaDungeonsLevel0504()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(5, 4);
        }
        public void EnigmaDungeonsLevel0505()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(5, 5);
        }
        /// <summary>
        /// Like the methods around it, this adds no scene or dialogue here; whatever CreateLevel
        /// builds is the whole stage.
        /// </summary>
        public void EnigmaDungeonsLevel0506()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(5, 6);
        }
        public void EnigmaDungeonsLevel0507()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(5, 7);
        }
        public void EnigmaDungeonsLevel0508()
        {
            EnigmaDungeonsLevelCreator.CreateLevel(5, 8);
        }
        public void EnigmaDungeonsLevel0509()
        {
            // The last stage built in this class; its pair is 5 and 9.
            EnigmaDungeonsLevelCreator.CreateLevel(5, 9);
        }
    }
}
