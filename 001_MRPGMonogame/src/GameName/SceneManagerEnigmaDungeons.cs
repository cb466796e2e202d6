/*
 * Builds the Enigma Dungeons opening cutscene in one method. It first makes a blocking scene with
 * a background image, a 7 by 7 tile backdrop, a frozen hero avatar and a ball of light that bobs
 * on a wave effect. It then puts a foreground dialogue scene over them that plays a 16-line
 * conversation. Scripts, enter action sets and exit action sets share list positions, and each
 * script's exit set branches to the next position. Call order matters: all scripts are added
 * before CreateBlankActionSets, and script 1's enter actions run by hand before the dialogue scene
 * is registered with GameManager and the player. The last exit set removes both scenes by the Name
 * strings set here and starts the level music.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MRPG;
using MRPG.Dialogue;
using MRPG.RoguePuzzle;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Creates an introduction cutscene for the Enigma Dungeons.
        /// </summary>
        public void EnigmaDungeonsIntro()
        {
            // Create the scene, which will be block to avoid breaking.
            Scene introScene = new Scene(ScenePlacementType.Block);
            // Create a basic 2D camera.
            Camera2D camera = new Camera2D(introScene, CameraScreenPosition.Fullscreen);
            // Add the camera to the scene.
            introScene.Cameras.Add(camera);
            // Give the scene a name.
            introScene.Name = "Introduction";

            // Playe the cutscene music.
            AudioManager.PlayMusic("Beneath the Boughs");


            //
            // Set up physical dungeon backdrop
            //

            // Create a string referencing the tileset.
            string tilesetFile = "Images\\\\Enigma Dungeons\\\\dungeon";
            // The background image uses a different file from the tileset. It sits at the origin
            // like the tile backdrop, so the two line up at the same anchor point.
            string backgroundFile = "Images\\\\Enigma Dungeons\\\\dungeon01Background";
            // The last argument is 30 on both axes, while the ball of light below passes 0.5. So
            // this image is drawn far larger than its source relative to the other sprites in the
            // scene.
            Image background = new Image(introScene, backgroundFile, Vector2.Zero, 0f, new Vector2(30f, 30f));
            // Layer -101 is one below the backdrop's -100, so the two never share a layer value
            // and their draw order stays fixed. Changing either number can swap which one shows
            // through.
            background.Layer = -101;


            // Create data on how the tiles in the tileset are used.
            // TilesetArrangement[i,j] is the index of the tiles in the tile set corresponding
            // to position {i,j} in the tiles.
            int[,] tilesetArrangement = new int[7, 7];
            // The outer index i is the first array index and j the second. The explicit
            // assignments below fill each j row from i = 0 to i = 6.
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // 63 is corresponding to an infinite pit.
                    tilesetArrangement[i, j] = 63;
                }
            }
            // All 49 cells are assigned explicitly from here on, so none keeps the fill value from
            // the loop above. That value only shows if one of these assignments is removed.
            tilesetArrangement[0, 0] = 0;
            tilesetArrangement[1, 0] = 1;
            tilesetArrangement[2, 0] = 1;
            tilesetArrangement[3, 0] = 1;
            tilesetArrangement[4, 0] = 1;
            tilesetArrangement[5, 0] = 1;
            tilesetArrangement[6, 0] = 2;

            // Rows j = 1, 2, 4 and 5 are identical: one value at i = 0, the interior value 9 for i
            // = 1 to 5, and another value at i = 6. Only the first and last rows and the j = 3 row
            // differ.
            tilesetArrangement[0, 1] = 8;
            tilesetArrangement[1, 1] = 9;
            tilesetArrangement[2, 1] = 9;
            tilesetArrangement[3, 1] = 9;
            tilesetArrangement[4, 1] = 9;
            tilesetArrangement[5, 1] = 9;
            tilesetArrangement[6, 1] = 10;

            tilesetArrangement[0, 2] = 8;
            tilesetArrangement[1, 2] = 9;
            tilesetArrangement[2, 2] = 9;
            tilesetArrangement[3, 2] = 9;
            tilesetArrangement[4, 2] = 9;
            tilesetArrangement[5, 2] = 9;
            tilesetArrangement[6, 2] = 10;

            // The j = 3 row breaks the pattern at both ends: 48 at i = 0 and 26 at i = 6, in place
            // of the 8 and 10 used on the other middle rows.
            tilesetArrangement[0, 3] = 48;
            tilesetArrangement[1, 3] = 9;
            tilesetArrangement[2, 3] = 9;
            tilesetArrangement[3, 3] = 9;
            tilesetArrangement[4, 3] = 9;
            tilesetArrangement[5, 3] = 9;
            tilesetArrangement[6, 3] = 26;

            tilesetArrangement[0, 4] = 8;
            tilesetArrangement[1, 4] = 9;
            tilesetArrangement[2, 4] = 9;
            tilesetArrangement[3, 4] = 9;
            tilesetArrangement[4, 4] = 9;
            tilesetArrangement[5, 4] = 9;
            tilesetArrangement[6, 4] = 10;

            tilesetArrangement[0, 5] = 8;
            tilesetArrangement[1, 5] = 9;
            tilesetArrangement[2, 5] = 9;
            tilesetArrangement[3, 5] = 9;
            tilesetArrangement[4, 5] = 9;
            tilesetArrangement[5, 5] = 9;
            tilesetArrangement[6, 5] = 10;

            // The last row uses 16, 17 and 18 where the first row uses 0, 1 and 2. Each value is
            // 16 higher in the same position.
            tilesetArrangement[0, 6] = 16;
            tilesetArrangement[1, 6] = 17;
            tilesetArrangement[2, 6] = 17;
            tilesetArrangement[3, 6] = 17;
            tilesetArrangement[4, 6] = 17;
            tilesetArrangement[5, 6] = 17;
            tilesetArrangement[6, 6] = 18;





            // The new IVector2(7, 7) must match the dimensions of tilesetArrangement, or the map
            // reads outside the array. The new IVector2(8, 8) is the same value the hero passes
            // below as its overworld sprite tile size.
            TileMap backdrop = new TileMap(introScene, tilesetFile, Vector2.Zero, new IVector2(8, 8), new IVector2(7, 7), tilesetArrangement);
            // The backdrop layer is kept one above the background's -101 and well below the ball
            // of light's 10.
            backdrop.Layer = -100;

            //
            // Create game data.
            //
            // Create a map.
            RoguePuzzleMapTileData[,] mapTileData = new RoguePuzzleMapTileData[7, 7];
            // Builds game-side tile data of the same 7 by 7 shape as the backdrop. Each cell gets
            // a full RoguePuzzleMapTileData built from thirteen positional arguments.
            for (int i = 0; i < 7; i++)
            {
                for (int j = 0; j < 7; j++)
                {
                    // Because i and j never exceed 6 in these loops, the upper bounds always hold.
                    // The test therefore reduces to i >= 1 and j >= 1. Example: [0,3] and [4,0]
                    // take the else branch, while [6,6] and [1,1] take this one, giving 36 regular
                    // cells and 13 null cells.
                    if (i >= 1 && i <= 6 && j >= 1 && j <= 6)
                    {
                        // The two branches differ only in the first two arguments: true with
                        // Regular_Tile here, false with Null_Tile below. Every later argument is
                        // the same, so a change to one branch's defaults usually belongs in both.
                        mapTileData[i, j] = new RoguePuzzleMapTileData
                            (
                                true,
                                RogueMapTileType.Regular_Tile,
                                ButtonSwitchToggle.Button,
                                ButtonSwitchToggleState.Off,
                                RoguePuzzleColor.Color_Attractor,
                                false,
                                false,
                                0,
                                FlameType.Normal,
                                false,
                                ColorChangeTileColor.Red_To_Blue,
                                null,
                                null
                            );
                    }
                    else
                    {
                        // These cells lie in row 0 or column 0 of the map data. This is a
                        // different set of cells from the border drawn in the backdrop, which also
                        // uses index 6 for its edge values.
                        mapTileData[i, j] = new RoguePuzzleMapTileData
                            (
                                false,
                                RogueMapTileType.Null_Tile,
                                ButtonSwitchToggle.Button,
                                ButtonSwitchToggleState.Off,
                                RoguePuzzleColor.Color_Attractor,
                                false,
                                false,
                                0,
                                FlameType.Normal,
                                false,
                                ColorChangeTileColor.Red_To_Blue,
                                null,
                                null
                            );
                    }
                }
            }


            // Nine animation sequences of tile indices are passed to the hero avatar as map
            // animation data. Sequences 0 to 7 each have four entries and sequence 8 has
            // seventeen.
            int[][] mapTileAnimationScripts = new int[9][];
            // Each of the first eight sequences has the form {b, b + 8, b, b + 16}. Here b = 0
            // gives 0, 8, 0, 16; for sequence 6, b = 28 gives 28, 36, 28, 44.
            mapTileAnimationScripts[0] = new int[] { 0, 8, 0, 16 };
            mapTileAnimationScripts[1] = new int[] { 2, 10, 2, 18 };
            mapTileAnimationScripts[2] = new int[] { 4, 12, 4, 20 };
            mapTileAnimationScripts[3] = new int[] { 6, 14, 6, 22 };
            mapTileAnimationScripts[4] = new int[] { 24, 32, 24, 40 };
            // Written as offsets from the same {0, 8, 0, 16} pattern with base 26, this evaluates
            // to 26, 34, 26, 42, matching the form of the other seven.
            mapTileAnimationScripts[5] = new int[] { 0 + 26, 8 + 26, 0 + 26, 16 + 26 };
            mapTileAnimationScripts[6] = new int[] { 28, 36, 28, 44 };
            mapTileAnimationScripts[7] = new int[] { 30, 38, 30, 46 };
            // Sequence 8 repeats 0, 4, 2, 6 three times and then ends with 56, 56, 57, 57, 58, for
            // 17 entries in all.
            mapTileAnimationScripts[8] = new int[] { 0, 4, 2, 6, 0, 4, 2, 6, 0, 4, 2, 6, 56, 56, 57, 57, 58 };

            //
            // Characters
            //

            //
            // Make a little fist man for a hero.
            //
            RoguePuzzleAvatar avatarHero = new RoguePuzzleAvatar(
                    introScene, // Scene within which it resides.
                    RoguePuzzleAvatarType.Player, // Avatar type
                    "Images\\\\Enigma Dungeons\\\\hero", // Overworld sprite to display when walking.
                    new IVector2(8, 8), // Overworld sprite tile size.
                    new Vector2(-64f, 0f), // Overworld sprite starting position.
                    new IVector2(2, 3), // Overworld sprite tileset shape.
                    0.75f, // Overworld sprite walking speed multiplier.
                    1f, // Overworld sprite walking jump delay multiplier.
                    mapTileAnimationScripts // Map animation data.
                                     );

            // Pause the avatar's overworld animation.
            avatarHero.Animation.ChangeAnimation(3, true);
            // ChangeAnimation selects animation 3 first and Pause then stops it. The hero
            // therefore stands still on that animation while the dialogue runs instead of walking
            // through frames.
            avatarHero.Animation.Pause();

            //
            // A magical fireball of hope, presence and hope as well.
            //
            Image spriteBallOfLight = new Image(introScene, "Images\\\\Enigma Dungeons\\\\ballOfLight", new Vector2(64f, 0f), 0f, new Vector2(.5f, .5f));
            // The hero starts at x = -64 and the ball of light at x = 64, placing them
            // symmetrically about the origin. Layer 10 puts the ball above both backdrop layers.
            spriteBallOfLight.Layer = 10;


            // Give the ball of light a fancy effect.
            // And by fancy I mean boring...
            spriteBallOfLight.Effects.Add(ImageEffectCreator.PositionYWave(spriteBallOfLight, 0f, 0.02f, 1.5f));





            // Make the player and avatar active in the scene...
            PlayerManager.PlayerAlpha.AddActiveScene(introScene);




            //
            // I guess they're chatting...
            //

            // Create the scene which contains the dialogue.
            Scene dialogueScene = new Scene(ScenePlacementType.Foreground);
            // Create our 2D dialogue camera.
            Camera2D dialogueSceneCamera = new Camera2D(dialogueScene, CameraScreenPosition.Fullscreen);
            // The dialogue scene gets its own fullscreen camera, so its window and portraits are
            // positioned independently of the intro scene's camera.
            dialogueScene.Cameras.Add(dialogueSceneCamera);
            // Give it a name.
            dialogueScene.Name = "IntroductionDialogue";

            // Create the dialogue conversation.
            DialogueController dialogue = new DialogueController(
                dialogueScene,
                new List<DialogueScript>(),
                new List<List<DialogueAction>>(),
                new List<List<DialogueAction>>(),
                true,
                8,
                true,
                10,
                false
                );


            // Create the dialogue window, displayed while the dialogue is active.
            dialogue.DialogueWindows.Add(new DialogueWindow(
                dialogueScene,
                dialogue,
                "Images\\\\Enigma Dungeons\\\\dialogueBox",
                "FontImages\\\\Enigma Dungeons\\\\dialogueFont",
                "Images\\\\Enigma Dungeons\\\\dialogueContinueButton",
                new Vector2(0f, 240f),
                new Vector2(-400f, 150f),
                new Vector2(400f, 330f),
                800f,
                8)
                );
            // DialogueWindows[0] is the window added just above, since it is the first one in the
            // list. If another window is inserted ahead of it, this line and the index must change
            // together.
            dialogue.DialogueWindows[0].ContinueButton.Effects.Add(ImageEffectCreator.PressStartFade(dialogue.DialogueWindows[0].ContinueButton, 2, 0.025f));


            // 
            // Write the script for the conversation.
            //
            DialogueScript dialogueScriptIntro1 = new DialogueScript(
                "Wake up my hero! Your princess is in danger!"
                );
            // ScriptID runs from 1 to 16 in the same order the scripts are added below. Each
            // script's list position is therefore its ScriptID minus one, and the action sets are
            // indexed by that position.
            dialogueScriptIntro1.ScriptID = 1;

            DialogueScript dialogueScriptIntro2 = new DialogueScript(
                "What's going on? Where am I? Why is there a firebug talking to me? Or wait -/- is it a wisp?"
                );
            dialogueScriptIntro2.ScriptID = 2;

            DialogueScript dialogueScriptIntroResp1 = new DialogueScript(
                "Fly away evil wisp, I'll not fall for your trickery!"
                );
            dialogueScriptIntroResp1.ScriptID = 3;

            DialogueScript dialogueScriptIntro4 = new DialogueScript(
                "What? No, I'm the disembodied soul of princess, Lucina. I have been captured by the evil witch Malice, and ././."
                );
            dialogueScriptIntro4.ScriptID = 4;

            DialogueScript dialogueScriptIntro5 = new DialogueScript(
                "Malice? That's a terrible name to give someone."
                );
            dialogueScriptIntro5.ScriptID = 5;

            DialogueScript dialogueScriptIntro6 = new DialogueScript(
                "I know, right? It's like her parents wanted her to become a villian. But I digress. She said something about how she wishes to be young and beautiful forever, and then forced my soul out of my"
                );
            dialogueScriptIntro6.ScriptID = 6;

            // This text continues the sentence that script 6 leaves unfinished. The two scripts
            // must stay adjacent and in this order for the sentence to read whole.
            DialogueScript dialogueScriptIntro7 = new DialogueScript(
                "body. As my spirit floated helplessly there in her dungeon, I witnessed her possessing me, and now she is doing her evil deeds my body, tarnishing my good name."
                );
            dialogueScriptIntro7.ScriptID = 7;

            DialogueScript dialogueScriptIntro8 = new DialogueScript(
                "I prayed for someone to save me, and Fate has brought you to me. You are my champion, my hero! You shall save me from this miserable situation, and I will even give you a reward."
                );
            dialogueScriptIntro8.ScriptID = 8;

            DialogueScript dialogueScriptIntroReply2 = new DialogueScript(
                "Alright! Lead the way princess! I'll save you!"
                );
            dialogueScriptIntroReply2.ScriptID = 9;

            DialogueScript dialogueScriptIntro10 = new DialogueScript(
                "That's the spirit!"
                );
            dialogueScriptIntro10.ScriptID = 10;

            DialogueScript dialogueScriptIntro11 = new DialogueScript(
                "././."
                );
            dialogueScriptIntro11.ScriptID = 11;

            DialogueScript dialogueScriptIntro12 = new DialogueScript(
                "Wait a moment. Why did Fate bring you here without any armor or weapon? How are you to save me if your aren't prepared?"
                );
            dialogueScriptIntro12.ScriptID = 12;

            DialogueScript dialogueScriptIntro13 = new DialogueScript(
                "Hmm, you're right. I do seem to be missing the essentials."
                );
            dialogueScriptIntro13.ScriptID = 13;

            DialogueScript dialogueScriptIntro14 = new DialogueScript(
                "No matter! Even without all that, there isn't a beast alive that is a match for me!"
                );
            dialogueScriptIntro14.ScriptID = 14;

            DialogueScript dialogueScriptIntro15 = new DialogueScript(
                "Well -/- enthusiasm is important. If you are confident about this then let's proceed."
                );
            dialogueScriptIntro15.ScriptID = 15;

            DialogueScript dialogueScriptIntro16 = new DialogueScript(
                "(I have a bad feeling about this././.)"
                );
            dialogueScriptIntro16.ScriptID = 16;

            // Adding order sets the list positions that the DialogueActionsEnter and
            // DialogueActionsExit indices below refer to. Reordering these lines would attach
            // actions to the wrong lines.
            dialogue.DialogueScripts.Add(dialogueScriptIntro1);
            dialogue.DialogueScripts.Add(dialogueScriptIntro2);
            dialogue.DialogueScripts.Add(dialogueScriptIntroResp1);
            dialogue.DialogueScripts.Add(dialogueScriptIntro4);
            dialogue.DialogueScripts.Add(dialogueScriptIntro5);
            dialogue.DialogueScripts.Add(dialogueScriptIntro6);
            dialogue.DialogueScripts.Add(dialogueScriptIntro7);
            dialogue.DialogueScripts.Add(dialogueScriptIntro8);
            dialogue.DialogueScripts.Add(dialogueScriptIntroReply2);
            dialogue.DialogueScripts.Add(dialogueScriptIntro10);
            dialogue.DialogueScripts.Add(dialogueScriptIntro11);
            dialogue.DialogueScripts.Add(dialogueScriptIntro12);
            dialogue.DialogueScripts.Add(dialogueScriptIntro13);
            dialogue.DialogueScripts.Add(dialogueScriptIntro14);
            dialogue.DialogueScripts.Add(dialogueScriptIntro15);
            dialogue.DialogueScripts.Add(dialogueScriptIntro16);




            //
            // Create the avartars.
            // Create the avartar for the hero.
            dialogue.DialogueAvatars.Add(
                        new DialogueAvatar(
                            dialogueScene,
                            "Images\\\\Enigma Dungeons\\\\portraitHero",
                            new Vector2(-350f, -100f),
                            -5
                            )
                        );
            // Portrait index 0 is the hero on the left at x = -350 and index 1 is the ball of
            // light on the right at x = 350. AvatarSetDark, HideAvatars and StopAvatarAnimation
            // below address them by these indices.
            dialogue.DialogueAvatars[0].Visible = true;

            // The avatar for the ball of light fairy...
            dialogue.DialogueAvatars.Add(
                        new DialogueAvatar(
                            dialogueScene,
                            "Images\\\\Enigma Dungeons\\\\portraitBallOfLight",
                            new Vector2(350f, -100f),
                            -5
                            )
                        );
            // The ball of light's portrait is the only one given a Visibility below full and a
            // wave effect. Its last wave argument is 15 where the in-scene sprite uses 1.5.
            dialogue.DialogueAvatars[1].Visible = true;
            dialogue.DialogueAvatars[1].Visibility = 0.7f;
            dialogue.DialogueAvatars[1].Effects.Add(ImageEffectCreator.PositionYWave(dialogue.DialogueAvatars[1], 0f, 0.02f, 15f));


            // Create the invisible scenery for the dialogue...

            // Create an invisble sprite over the entire screen so the player can't interact with other GUI menus.
            DialogueSceneObject dialogueBlackScreen = new DialogueSceneObject(
                dialogueScene,
                dialogue,
                "Images\\\\Default\\\\blackPixel",
                Vector2.Zero,
                0f,
                new Vector2(2000f, 2000f),
                0);
            // The black screen is DialogueScenery index 0, which is the index that ShowScenery
            // uses in script 1's enter set.
            dialogue.DialogueScenery.Add(dialogueBlackScreen);


            //
            // Create the actions...
            //
            dialogue.CreateBlankActionSets();


            // Each line gets a collection of actions that are performed
            // when this dialogue script becomes active.
            // To keep things organized, I made it so that these
            // enter actions will be in the same order as the scripts.

            // Script 1
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            // HideAllAvatars and HideAllScenery come before ShowScenery 0. The result is that only
            // the black screen is shown; putting ShowScenery first would let HideAllScenery undo
            // it.
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.HideAllAvatars));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.HideAllScenery));
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.ShowScenery, 0));
            // Script 1 is spoken by the ball of light, so avatar 0, the hero, gets AvatarSetDark
            // with 0.5. Later enter sets pass the index of whichever portrait is not speaking,
            // alternating between 0 and 1 as the lines alternate.
            dialogue.DialogueActionsEnter[0].Add(new DialogueAction(dialogue, DialogueActionType.AvatarSetDark, 0, 0.5f));
            // Each line gets a collection of actions that are performed
            // when this dialogue script ends, just before the next script
            // is displayed
            // To keep things organized, I made it so that these
            // exit actions will be in the same order as the scripts.
            // Exit actions just before they display the next script.
            // They are never called if that line of dialogue is the final line.

            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 1));
            // In every exit set, TriggerScriptBranch gets the exiting script's position plus one,
            // which is also its ScriptID. Example: leaving position 0 (ID 1) passes 1, the
            // position of ID 2, so the chain walks the list in order.
            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 0));
            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 1));
            // Script 1's exit set is the only one that also includes StopAvatarAnimation, applied
            // to avatar 0.
            dialogue.DialogueActionsExit[0].Add(new DialogueAction(dialogue, DialogueActionType.StopAvatarAnimation, 0, 0f));


            // Script 2
            dialogue.DialogueActionsEnter[1].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            // Script 2 is the hero's line, so the ball of light's portrait, index 1, is the one
            // passed to AvatarSetDark.
            dialogue.DialogueActionsEnter[1].Add(new DialogueAction(dialogue, DialogueActionType.AvatarSetDark, 1, 0.5f));
            // Script 2's exit set has no HideAvatars, unlike script 1's. Script 3 is also the
            // hero's and its enter set calls no AvatarSetDark, so the portraits set for script 2
            // carry over.
            dialogue.DialogueActionsExit[1].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 2));

            // Script 3
            dialogue.DialogueActionsEnter[2].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsExit[2].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 3));
            dialogue.DialogueActionsExit[2].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 0));
            dialogue.DialogueActionsExit[2].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 1));

            // Script 4
            dialogue.DialogueActionsEnter[3].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsEnter[3].Add(new DialogueAction(dialogue, DialogueActionType.AvatarSetDark, 0, 0.5f));
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 4));
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 0));
            dialogue.DialogueActionsExit[3].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 1));
            // Script 5.
            dialogue.DialogueActionsEnter[4].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsEnter[4].Add(new DialogueAction(dialogue, DialogueActionType.AvatarSetDark, 1, 0.5f));
            dialogue.DialogueActionsExit[4].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 5));
            dialogue.DialogueActionsExit[4].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 0));
            dialogue.DialogueActionsExit[4].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 1));
            // Script 6 begins with no section header. Scripts 6 to 8 form one continuous speech by
            // the ball of light, so only script 6's enter set calls AvatarSetDark.
            dialogue.DialogueActionsEnter[5].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsEnter[5].Add(new DialogueAction(dialogue, DialogueActionType.AvatarSetDark, 0, 0.5f));
            dialogue.DialogueActionsExit[5].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 6));
            // Scripts 7 and 8 continue that speech. Their enter sets only clear the text, leaving
            // the portrait state from script 6 unchanged until script 8's exit hides both avatars.
            dialogue.DialogueActionsEnter[6].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsExit[6].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 7));
            dialogue.DialogueActionsEnter[7].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsExit[7].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 8));
            dialogue.DialogueActionsExit[7].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 0));
            dialogue.DialogueActionsExit[7].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 1));

            // Script 9
            dialogue.DialogueActionsEnter[8].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsEnter[8].Add(new DialogueAction(dialogue, DialogueActionType.AvatarSetDark, 1, 0.5f));
            dialogue.DialogueActionsExit[8].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 9));
            dialogue.DialogueActionsExit[8].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 0));
            dialogue.DialogueActionsExit[8].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 1));

            // Script 10
            dialogue.DialogueActionsEnter[9].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsEnter[9].Add(new DialogueAction(dialogue, DialogueActionType.AvatarSetDark, 0, 0.5f));

            dialogue.DialogueActionsExit[9].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 10));

            // Script 11
            dialogue.DialogueActionsEnter[10].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsExit[10].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 11));

            // Script 12
            dialogue.DialogueActionsEnter[11].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsExit[11].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 12));
            dialogue.DialogueActionsExit[11].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 0));
            dialogue.DialogueActionsExit[11].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 1));

            // Script 13
            dialogue.DialogueActionsEnter[12].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsEnter[12].Add(new DialogueAction(dialogue, DialogueActionType.AvatarSetDark, 1, 0.5f));

            dialogue.DialogueActionsExit[12].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 13));

            // Script 14
            dialogue.DialogueActionsEnter[13].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsExit[13].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 14));
            dialogue.DialogueActionsExit[13].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 0));
            dialogue.DialogueActionsExit[13].Add(new DialogueAction(dialogue, DialogueActionType.HideAvatars, 1));

            // Script 15
            dialogue.DialogueActionsEnter[14].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));
            dialogue.DialogueActionsEnter[14].Add(new DialogueAction(dialogue, DialogueActionType.AvatarSetDark, 0, 0.5f));

            dialogue.DialogueActionsExit[14].Add(new DialogueAction(dialogue, DialogueActionType.TriggerScriptBranch, 15));

            // Script 16
            dialogue.DialogueActionsEnter[15].Add(new DialogueAction(dialogue, DialogueActionType.ClearText));

            // The final exit set starts the level music and then tears the cutscene down.
            dialogue.DialogueActionsExit[15].Add(new DialogueAction(dialogue, DialogueActionType.PlayMusicConversing, "EnigmaDungeonsLevel01-01"));
            // RemoveActiveScene matches by name. These two strings must equal the Name values
            // assigned to introScene and dialogueScene above, or the scenes stay active.
            dialogue.DialogueActionsExit[15].Add(new DialogueAction(dialogue, DialogueActionType.RemoveActiveScene, "Introduction"));
            dialogue.DialogueActionsExit[15].Add(new DialogueAction(dialogue, DialogueActionType.RemoveActiveScene, "IntroductionDialogue"));
            // Remove the input from the player, so game events don't happen.
            dialogue.DialogueActionsExit[15].Add(new DialogueAction(dialogue, DialogueActionType.RemovePlayerControl));
            // Add free movement to the dungeon...
            dialogue.DialogueActionsExit[15].Add(new DialogueAction(dialogue, DialogueActionType.AllowPlayerControl));



            // PlayerAlpha is listed as an allowed input source for the conversation, which is
            // presumably how the continue button gets pressed.
            dialogue.AllowedInput.Add(PlayerManager.PlayerAlpha);

            // Start the conversation. 
            dialogue.Active = true;

            // The first script's enter set is run here directly, so the cleared text, hidden
            // portraits, visible black screen and dimmed hero portrait are in place before the
            // dialogue scene is added to GameManager.
            foreach(DialogueAction action in dialogue.DialogueActionsEnter[0])
            {
                // Each action acts on the dialogue controller it was built with. These run in list
                // order, so the hide-all actions run before ShowScenery, as intended.
                action.Act();
            }
            // Add the dialogue scene to the game manager...
            GameManager.Scenes.Add(dialogueScene);
            // and to the player's scenes...

            PlayerManager.PlayerAlpha.AddActiveScene(dialogueScene);
        }
    }
}
