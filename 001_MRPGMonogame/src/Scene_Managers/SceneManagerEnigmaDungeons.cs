/*
 * Builds the Enigma Dungeons title scene for the alpha player. It assembles a background image, a
 * particle emitter, a main menu whose items depend on whether the game runs in trial mode, and a
 * hidden options menu with difficulty, volume and brightness bars. Menu behaviour is written as
 * data: each item holds lists of GameMenuItemAction indexed by button, and each list runs in the
 * order it was filled. Both menus start hidden and inactive behind a press-start directive unless
 * gameStart is false, in which case the main menu is shown at once. The scene is added to the
 * player only after every part is built.
 */
using System;
using System.Collections.Generic;
using MRPG;
using MRPG.GUI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// gameStart true leaves the press-start directive active and the main menu inactive; false
        /// skips the directive and activates, displays and resets the main menu straight away (see
        /// the block near the end).
        /// </summary>
        public void EnigmaDungeonsMainMenu(bool gameStart)
        {
            Scene scene = new Scene(ScenePlacementType.WorldCenter);
            Camera2D camera = new Camera2D(scene, CameraScreenPosition.Full);
            scene.Cameras.Add(camera);
            // This name is the target of every SwitchToScene action below; renaming it here
            // without changing those strings breaks the link back to this menu.
            scene.Name = "EnigmaDungeonsMainMenu";

            AudioManager.PlayMusic("Elemental");

            #region image

            // Layer -100 is the lowest layer set in this method; the options cursor uses 100.
            Image image = new Image(scene, "Images\\\\Enigma Dungeons\\\\mainMenuLogoBackground");
            image.Layer = -100;

            #endregion
            #region particle emitter

            // The three effects are built with a null owner and handed to the emitter as a list
            // rather than added to any image directly.
            List<ImageEffect> particleEffects = new List<ImageEffect>();
            particleEffects.Add(ImageEffectCreator.PositionRandomVelocityDirection(null, 1.0f, 4.0f, 160.0f, 200.0f));
            particleEffects.Add(ImageEffectCreator.LinearFade(null, true, 0.01f, 0.0f));
            particleEffects.Add(ImageEffectCreator.LinearScale(null, true, 0.1f, 0.01f));

            ParticleEmitter emitter = new ParticleEmitter(scene, "Images\\\\Enigma Dungeons\\\\ballOfLightPurple", new IVector2(1), new Vector2(0, 110), -50, new Vector2(0.45f), 0,
                250, 160, 20, 2, 3, 5, new Vector2(940, 700), 0, 10, particleEffects);

            #endregion

            // Only the alpha player is passed to both menus, and the same player receives the
            // scene at the end.
            List<Player> drawPlayers = new List<Player> { PlayerManager.PlayerAlpha };
            // The main menu gets a (0, 100) offset, and the press-start directive uses the same
            // (0, 100) position; the options menu gets no offset.
            GameMenu mainMenu = new GameMenu(scene, drawPlayers, new Vector2(0, 100));
            GameMenu options = new GameMenu(scene, drawPlayers);

            #region menu items & cursors

            #region trial specific

            // Trial layout: five items at y -195, -195, -65, 65 and 195, spaced 130 apart, with
            // the first two stacked on the same spot.
            if (Guide.IsTrialMode)
            {
                // Frame 0 of the 1x4 selection sheet at y -195; this item is CantSelect, while the
                // next item uses the same frame and position but is Contingent.
                GameMenuItem continueItem = new GameMenuItem(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelections", new IVector2(1, 4), new int[][] { new int[] { 0 } }, 1, new Vector2(0, -195), 10);
                continueItem.SelectabilityType = GameMenuSelectabilityDependancyType.CantSelect;
                #region actions & click action
                #region actions

                #region juice
                // Index-0 actions move cursors 0 and 1 to x -240 and 240 at this item's y. These
                // are the same x values the left and right arrows start at, so each item repeats
                // this pair with its own y.
                continueItem.Actions[0].Add(new GameMenuItemAction(continueItem, GameMenuActionType.SetCursorPosition, true, 0, 20, new Vector2(-240, -195), ""));
                continueItem.Actions[0].Add(new GameMenuItemAction(continueItem, GameMenuActionType.SetCursorPosition, true, 1, 20, new Vector2(240, -195), ""));
                #endregion

                #endregion
                #region click

                // Button A runs three actions in order: NewScene "EnigmaDungeonsIntro" for the
                // alpha player, SwitchToScene back to this scene's name, then SceneEvent.
                continueItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(continueItem, GameMenuActionType.NewScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsIntro"));
                continueItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(continueItem, GameMenuActionType.SwitchToScene, false, 0, 0, Vector2.Zero, "EnigmaDungeonsMainMenu"));
                continueItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(continueItem, GameMenuActionType.SceneEvent));

                #endregion
                #region scroll

                // Down triggers SetDrawRect with all-zero arguments; the two stacked items at the
                // top each have this action, and the lower items do not.
                continueItem.Actions[(int)GameMenuCursor.ButtonType.Down].Add(new GameMenuItemAction(continueItem, GameMenuActionType.SetDrawRect, false, 0, 0, Vector2.Zero, ""));

                #endregion
                #endregion

                GameMenuItem startItem = new GameMenuItem(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelections", new IVector2(1, 4), new int[][] { new int[] { 0 } }, 1, new Vector2(0, -195), 10);
                // Contingent selectability; its A list is the intro sequence without the
                // SceneEvent unless the check below adds it.
                startItem.SelectabilityType = GameMenuSelectabilityDependancyType.Contingent;
                #region actions & click action
                #region actions

                #region juice
                startItem.Actions[0].Add(new GameMenuItemAction(startItem, GameMenuActionType.SetCursorPosition, true, 0, 20, new Vector2(-240, -195), ""));
                startItem.Actions[0].Add(new GameMenuItemAction(startItem, GameMenuActionType.SetCursorPosition, true, 1, 20, new Vector2(240, -195), ""));
                #endregion

                #endregion
                #region click

                startItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(startItem, GameMenuActionType.NewScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsIntro"));
                startItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(startItem, GameMenuActionType.SwitchToScene, false, 0, 0, Vector2.Zero, "EnigmaDungeonsMainMenu"));

                #endregion
                #region scroll

                startItem.Actions[(int)GameMenuCursor.ButtonType.Down].Add(new GameMenuItemAction(startItem, GameMenuActionType.SetDrawRect, false, 0, 0, Vector2.Zero, ""));

                #endregion
                #endregion
                #region continue

                // The lookup result is cast to Contingent, so a null result or any other type
                // throws here. For example, a false cBool appends SceneEvent, so A runs NewScene,
                // SwitchToScene, SceneEvent, the same sequence as continueItem. A true cBool
                // leaves only NewScene and SwitchToScene.
                if (!((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 10")).cBool)
                {
                    startItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(startItem, GameMenuActionType.SceneEvent));
                }

                #endregion

                // Frame 1 at y -65, 130 below the stacked pair.
                GameMenuItem optionsItem = new GameMenuItem(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelections", new IVector2(1, 4), new int[][] { new int[] { 1 } }, 1, new Vector2(0, -65), 10);
                #region actions & click action
                #region actions

                #region juice
                optionsItem.Actions[0].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.SetCursorPosition, true, 0, 20, new Vector2(-240, -65), ""));
                optionsItem.Actions[0].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.SetCursorPosition, true, 1, 20, new Vector2(240, -65), ""));
                #endregion

                #endregion
                #region click

                // Hiding the main menu comes before switching to options. The third action passes
                // options with true to GlobalControlAssignment. returnItem later reverses the
                // first two steps.
                optionsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.HideMenu, mainMenu));
		        optionsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.SwitchMenu, options));
		        optionsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.GlobalControlAssignment, options, true));

                #endregion
                #endregion

                // Frame 2 at y 65; button A on this item only opens the marketplace.
                GameMenuItem buyItem = new GameMenuItem(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelections", new IVector2(1, 4), new int[][] { new int[] { 2 } }, 1, new Vector2(0, 65), 10);
                #region actions & click action
                #region actions

                #region juice
                buyItem.Actions[0].Add(new GameMenuItemAction(buyItem, GameMenuActionType.SetCursorPosition, true, 0, 20, new Vector2(-240, 65), ""));
                buyItem.Actions[0].Add(new GameMenuItemAction(buyItem, GameMenuActionType.SetCursorPosition, true, 1, 20, new Vector2(240, 65), ""));
                #endregion

                #endregion
                #region click

                buyItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(buyItem, GameMenuActionType.ShowMarketplace));
        
                #endregion
                #endregion

                // Frame 3 at y 195, the last slot of the trial layout.
                GameMenuItem purchase = new GameMenuItem(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelections", new IVector2(1, 4), new int[][] { new int[] { 3 } }, 1, new Vector2(0, 195), 10);
                #region actions & click action
                #region actions

                #region juice
                purchase.Actions[0].Add(new GameMenuItemAction(purchase, GameMenuActionType.SetCursorPosition, true, 0, 20, new Vector2(-240, 195), ""));
                purchase.Actions[0].Add(new GameMenuItemAction(purchase, GameMenuActionType.SetCursorPosition, true, 1, 20, new Vector2(240, 195), ""));
                #endregion

                #endregion
                #region click

                // Same NewScene then SwitchToScene pattern as the start items, but it targets the
                // purchase screen and has no SceneEvent.
                purchase.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(purchase, GameMenuActionType.NewScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsPurchaseScreen"));
                purchase.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(purchase, GameMenuActionType.SwitchToScene, false, 0, 0, Vector2.Zero, "EnigmaDungeonsMainMenu"));
                #endregion
                #endregion

                // Arrows use frames 0 and 1 of a 2x1 sheet and start at y -195, level with the
                // stacked top items, at the x values the index-0 actions reuse.
                GameMenuCursor leftArrow = new GameMenuCursor(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelectionArrows", new IVector2(2, 1), new int[][] { new int[] { 0 } }, 1, true, new Vector2(-240, -195), 20);
                leftArrow.Effects.Add(ImageEffectCreator.PositionXWave(leftArrow, 0, 0.06f, 10));
                GameMenuCursor rightArrow = new GameMenuCursor(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelectionArrows", new IVector2(2, 1), new int[][] { new int[] { 1 } }, 1, true, new Vector2(240, -195), 20);
                // Both arrows get the same wave arguments except the second argument, 0 for the
                // left arrow and π for the right.
                rightArrow.Effects.Add(ImageEffectCreator.PositionXWave(rightArrow, (float)Math.PI, 0.06f, 10));
            }
            #endregion
            #region full game

            else
            {
                // Full-game layout: four items at y -130, -130, 0 and 130, again 130 apart, with
                // start and continue stacked at the top.
                GameMenuItem startItem = new GameMenuItem(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelections", new IVector2(1, 4), new int[][] { new int[] { 0 } }, 1, new Vector2(0, -130), 10);
                // In this branch the CantSelect item is the start item, and its A list always ends
                // with SceneEvent.
                startItem.SelectabilityType = GameMenuSelectabilityDependancyType.CantSelect;
                #region actions & click action
                #region actions

                #region juice
                startItem.Actions[0].Add(new GameMenuItemAction(startItem, GameMenuActionType.SetCursorPosition, true, 0, 20, new Vector2(-240, -130), ""));
                startItem.Actions[0].Add(new GameMenuItemAction(startItem, GameMenuActionType.SetCursorPosition, true, 1, 20, new Vector2(240, -130), ""));
                #endregion

                #endregion
                #region click

                startItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(startItem, GameMenuActionType.NewScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsIntro"));
                startItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(startItem, GameMenuActionType.SwitchToScene, false, 0, 0, Vector2.Zero, "EnigmaDungeonsMainMenu"));
                startItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(startItem, GameMenuActionType.SceneEvent));

                #endregion
                #region scroll

                startItem.Actions[(int)GameMenuCursor.ButtonType.Down].Add(new GameMenuItemAction(startItem, GameMenuActionType.SetDrawRect, false, 0, 0, Vector2.Zero, ""));

                #endregion
                #endregion

                // Same frame and position as startItem but Contingent.
                GameMenuItem continueEnigmaDungeonsItem = new GameMenuItem(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelections", new IVector2(1, 4), new int[][] { new int[] { 0 } }, 1, new Vector2(0, -130), 10);
                continueEnigmaDungeonsItem.SelectabilityType = GameMenuSelectabilityDependancyType.Contingent;
                #region actions & click action
                #region actions

                #region juice
                continueEnigmaDungeonsItem.Actions[0].Add(new GameMenuItemAction(continueEnigmaDungeonsItem, GameMenuActionType.SetCursorPosition, true, 0, 20, new Vector2(-240, -130), ""));
                continueEnigmaDungeonsItem.Actions[0].Add(new GameMenuItemAction(continueEnigmaDungeonsItem, GameMenuActionType.SetCursorPosition, true, 1, 20, new Vector2(240, -130), ""));
                #endregion

                #endregion
                #region click

                // SetCheckpoint runs before NewScene "EnigmaDungeonsContinue" and the
                // SwitchToScene back to this menu, so the checkpoint step always comes first.
                continueEnigmaDungeonsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(continueEnigmaDungeonsItem, GameMenuActionType.SetCheckpoint, true, 0, 0, Vector2.Zero, ""));
                continueEnigmaDungeonsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(continueEnigmaDungeonsItem, GameMenuActionType.NewScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsContinue"));
                continueEnigmaDungeonsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(continueEnigmaDungeonsItem, GameMenuActionType.SwitchToScene, false, 0, 0, Vector2.Zero, "EnigmaDungeonsMainMenu"));

                #endregion
                #region scroll

                // Down gets the same zero-argument SetDrawRect as the start item.
                continueEnigmaDungeonsItem.Actions[(int)GameMenuCursor.ButtonType.Down].Add(new GameMenuItemAction(continueEnigmaDungeonsItem, GameMenuActionType.SetDrawRect, false, 0, 0, Vector2.Zero, ""));

                #endregion
                #endregion
                #region hide

                // Same Contingent lookup and cast rules as the trial branch. Here a false cBool
                // appends SceneEvent after the checkpoint, new-scene and switch actions.
                if (!((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 10")).cBool)
                {
                    continueEnigmaDungeonsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(continueEnigmaDungeonsItem, GameMenuActionType.SceneEvent));
                }

                #endregion

                // Options sits at y 0 in this layout, and its A actions match the trial options
                // item.
                GameMenuItem optionsItem = new GameMenuItem(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelections", new IVector2(1, 4), new int[][] { new int[] { 1 } }, 1, new Vector2(0, 0), 10);
                #region actions & click action
                #region actions

                #region juice
                optionsItem.Actions[0].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.SetCursorPosition, true, 0, 20, new Vector2(-240, 0), ""));
                optionsItem.Actions[0].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.SetCursorPosition, true, 1, 20, new Vector2(240, 0), ""));
                #endregion

                #endregion
                #region click

                optionsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.HideMenu, mainMenu));
		        optionsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.SwitchMenu, options));
		        optionsItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(optionsItem, GameMenuActionType.GlobalControlAssignment, options, true));

                #endregion
                #endregion

                // Exit reuses frame 3, the frame the trial branch gives the purchase item, at y
                // 130.
                GameMenuItem exitItem = new GameMenuItem(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelections", new IVector2(1, 4), new int[][] { new int[] { 3 } }, 1, new Vector2(0, 130), 10);
                #region actions & click action
                #region actions

                #region juice
                exitItem.Actions[0].Add(new GameMenuItemAction(exitItem, GameMenuActionType.SetCursorPosition, true, 0, 20, new Vector2(-240, 130), ""));
                exitItem.Actions[0].Add(new GameMenuItemAction(exitItem, GameMenuActionType.SetCursorPosition, true, 1, 20, new Vector2(240, 130), ""));
                #endregion

                #endregion
                #region click

                exitItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(exitItem, GameMenuActionType.ExitGame));
        
                #endregion
                #endregion

                // The arrows start at y -130 to line up with this layout's top slot.
                GameMenuCursor leftArrow = new GameMenuCursor(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelectionArrows", new IVector2(2, 1), new int[][] { new int[] { 0 } }, 1, true, new Vector2(-240, -130), 20);
                leftArrow.Effects.Add(ImageEffectCreator.PositionXWave(leftArrow, 0, 0.06f, 10));
                GameMenuCursor rightArrow = new GameMenuCursor(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelectionArrows", new IVector2(2, 1), new int[][] { new int[] { 1 } }, 1, true, new Vector2(240, -130), 20);
                rightArrow.Effects.Add(ImageEffectCreator.PositionXWave(rightArrow, (float)Math.PI, 0.06f, 10));
            }

            #endregion

            #endregion
            #region options preference settings

            // Every main menu item and cursor starts at Visibility 0, even though item animations
            // are started now. In the non-start path, mainMenu.Display() near the end is the call
            // made to show them.
            foreach (GameMenuItem item in mainMenu.MenuItems)
            {
                item.Animation.Play();
                item.Visibility = 0;
            }

            foreach (GameMenuCursor menuCursor in mainMenu.MenuCursors)
            {
                menuCursor.Visibility = 0;
            }

            // The main menu is set to the Opacity display and hide type and left inactive; in the
            // gameStart path it stays inactive here and is passed to the press-start directive and
            // its purchase check.
            mainMenu.CreateDisplayHideType(GameMenuDisplayHideType.Opacity);
            mainMenu.Active = false;

            // The options menu gets the same inactive state and Opacity type, so the HideMenu and
            // SwitchMenu actions treat both menus alike.
            options.Active = false;
            options.CreateDisplayHideType(GameMenuDisplayHideType.Opacity);

            #region difficulty

            // The difficulty bar uses eleven single-frame entries, frames 0 through 10, of the 2x6
            // options bar sheet at y -98. The volume and brightness bars follow 130 lower each.
            GameMenuPreferenceSettingsDisplay difficulty = new GameMenuPreferenceSettingsDisplay(scene, options, PreferenceSettingsType.Difficulty,
                10, "Images\\\\Enigma Dungeons\\\\optionsBar", new IVector2(2, 6), new int[][] { new int[]{0}, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 },
                new int[] { 5 }, new int[] { 6 }, new int[] { 7 }, new int[] { 8 }, new int[] { 9 }, new int[] { 10 } }, 1, new Vector2(316, -98), 120);

            #endregion
            #region volume

            // The volume bar has the same eleven frames, 0 through 10, at y 32.
            GameMenuPreferenceSettingsDisplay volume = new GameMenuPreferenceSettingsDisplay(scene, options, PreferenceSettingsType.Volume,
                10, "Images\\\\Enigma Dungeons\\\\optionsBar", new IVector2(2, 6), new int[][] { new int[]{0}, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 },
                new int[] { 5 }, new int[] { 6 }, new int[] { 7 }, new int[] { 8 }, new int[] { 9 }, new int[] { 10 } }, 1, new Vector2(316, 32), 120);

            #endregion
            #region brightness

            // Unlike the other two bars, brightness lists ten entries, frames 1 through 10, with
            // no frame 0.
            GameMenuPreferenceSettingsDisplay brightness = new GameMenuPreferenceSettingsDisplay(scene, options, PreferenceSettingsType.Brightness,
                10, "Images\\\\Enigma Dungeons\\\\optionsBar", new IVector2(2, 6), new int[][] { new int[]{ 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 }, new int[] { 5 },
                new int[] { 6 }, new int[] { 7 }, new int[] { 8 }, new int[] { 9 }, new int[] { 10 } }, 1, new Vector2(316, 162), 120);

            #endregion

            // The bars start hidden like the main menu items.
            difficulty.Visibility = 0;
            volume.Visibility = 0;
            brightness.Visibility = 0;

            // All three bars share the same 1.25 scale.
            difficulty.Scale = new Vector2(1.25f);
            volume.Scale = new Vector2(1.25f);
            brightness.Scale = new Vector2(1.25f);

            #region increase / decrease decoy items

            #region increase decoy

            // This item is an invisible blank-pixel entry in the options menu. It exists so the
            // cursor can rest beside the difficulty bar, and Right and Left send ChangeVariable
            // with +5 and -5.
            GameMenuItem increase = new GameMenuItem(options, "Images\\\\Default\\\\blankPixel", new IVector2(1, 5), new int[][] { new int[] { 0 } }, 10, new Vector2(0, 0), 10);
            increase.Animation.PauseAtEndOfAnimation = false;
            increase.Visibility = 0;
            increase.Actions[(int)GameMenuCursor.ButtonType.Right].Add(new GameMenuItemAction(increase, GameMenuActionType.ChangeVariable, false, 5, 0, Vector2.Zero, ""));
            increase.Actions[(int)GameMenuCursor.ButtonType.Left].Add(new GameMenuItemAction(increase, GameMenuActionType.ChangeVariable, false, -5, 0, Vector2.Zero, ""));

            #endregion
            #region increase/decrease volume

            // Unlike the other decoys, volume uses the options selection image, a 1x1 sheet, yet
            // it is still set to Visibility 0; Right and Left send ChangeVolume with +5 and -5.
            GameMenuItem incdecVolume = new GameMenuItem(options, "Images\\\\Enigma Dungeons\\\\mainMenuOptionsSelections", new IVector2(1, 1), new int[][] { new int[] { 0 } },
                10, new Vector2(0, 0), 10);
            incdecVolume.Animation.PauseAtEndOfAnimation = false;
            incdecVolume.Visibility = 0;
            incdecVolume.Actions[(int)GameMenuCursor.ButtonType.Right].Add(new GameMenuItemAction(incdecVolume, GameMenuActionType.ChangeVolume, false, 5, 0, Vector2.Zero, ""));
            incdecVolume.Actions[(int)GameMenuCursor.ButtonType.Left].Add(new GameMenuItemAction(incdecVolume, GameMenuActionType.ChangeVolume, false, -5, 0, Vector2.Zero, ""));

            #endregion
            #region increase/decrease brightness

            GameMenuItem incdecBrightness = new GameMenuItem(options, "Images\\\\Default\\\\blankPixel", new IVector2(1, 5), new int[][] { new int[] { 0 } }, 10, new Vector2(0, 0), 10);
            incdecBrightness.Animation.PauseAtEndOfAnimation = false;
            incdecBrightness.Visibility = 0;
            // Brightness steps by +1 and -1 where the other two step by 5, matching its ten-frame
            // bar.
            incdecBrightness.Actions[(int)GameMenuCursor.ButtonType.Right].Add(new GameMenuItemAction(incdecBrightness, GameMenuActionType.ChangeBrightness, false, 1, 0, Vector2.Zero, ""));
            incdecBrightness.Actions[(int)GameMenuCursor.ButtonType.Left].Add(new GameMenuItemAction(incdecBrightness, GameMenuActionType.ChangeBrightness, false, -1, 0, Vector2.Zero, ""));

            #endregion

            #endregion
            #region return item

		    // The return item is an invisible blank-pixel entry. Its A list runs
		    // PrefSettingsReturn first, then hides options and switches back to the main menu,
		    // mirroring the options item's hide-then-switch order.
		    GameMenuItem returnItem = new GameMenuItem(options, "Images\\\\Default\\\\blankPixel", new IVector2(1, 5), new int[][] { new int[] { 0 } }, 10, new Vector2(0, 100), 10);
		    returnItem.Animation.PauseAtEndOfAnimation = false;
		    returnItem.Visibility = 0;
		    returnItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(returnItem, GameMenuActionType.PrefSettingsReturn));
		    returnItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(returnItem, GameMenuActionType.HideMenu, options));
		    returnItem.Actions[(int)GameMenuCursor.ButtonType.A].Add(new GameMenuItemAction(returnItem, GameMenuActionType.SwitchMenu, mainMenu));

            #endregion
	        #region cursor

            // This single cursor belongs to the options menu and starts at (-440, -130). The
            // decoys' index-0 actions move it to each row.
            GameMenuCursor cursor = new GameMenuCursor(options, "Images\\\\Enigma Dungeons\\\\mainMenuSelectionArrows", new IVector2(2, 1), new int[][] { new int[] { 0 } }, 
                1, true, new Vector2(-440, -130), 40);
            cursor.Layer = 100;
            cursor.Scale = new Vector2(0.8f);
            #region effects
            // This cursor gets a smaller wave than the main menu arrows: 0.05 and 8 against 0.06
            // and 10.
            cursor.Effects.Add(ImageEffectCreator.PositionXWave(cursor, 0, 0.05f, 8));
            #endregion
            cursor.Visibility = 0;
            #region juice

            // The cursor targets are y -94, 36, 166 and 296. The first three sit 4 below the bars'
            // y values of -98, 32 and 162, and the return slot is one more 130 step below
            // brightness.
            increase.Actions[0].Add(new GameMenuItemAction(increase, GameMenuActionType.SetCursorPosition, true, 0, 0, new Vector2(-440, -94), ""));
            incdecVolume.Actions[0].Add(new GameMenuItemAction(incdecVolume, GameMenuActionType.SetCursorPosition, true, 0, 0, new Vector2(-440, 36), ""));
            incdecBrightness.Actions[0].Add(new GameMenuItemAction(incdecBrightness, GameMenuActionType.SetCursorPosition, true, 0, 0, new Vector2(-440, 166), ""));
            returnItem.Actions[0].Add(new GameMenuItemAction(returnItem, GameMenuActionType.SetCursorPosition, true, 0, 0, new Vector2(-440, 296), ""));

            // At this point incdecVolume's index-0 list holds only the SetCursorPosition added
            // just above. Running it now moves the options cursor from its starting point to
            // (-440, 36), beside the volume bar, before the menu is ever opened.
            foreach (GameMenuItemAction action in incdecVolume.Actions[0])
            {
                action.Act(PlayerManager.PlayerAlpha);
            }
            #endregion

            #endregion

            // This single-entry list holding the options menu is passed to the press-start
            // directive.
            List<GameMenu> switchToMenu = new List<GameMenu>();
            switchToMenu.Add(options);

            // The directive takes the main menu and a purchase check of type
            // IsEnigmaDungeonsUnlocked bound to the same menu. Its image sits at (0, 100),
            // matching the main menu offset.
            PressStartDirective firstDirective = new PressStartDirective(scene, mainMenu, new PurchaseCheck(scene, PurchaseCheckActionType.IsEnigmaDungeonsUnlocked, mainMenu),
                "Images\\\\Enigma Dungeons\\\\pressAnyButton", new Vector2(0, 100), 0.0f,
                Vector2.One, new IVector2(1), new int[][] { new int[] { 0 } }, 1, false, switchToMenu);
            firstDirective.Effects.Add(ImageEffectCreator.PressStartFade(firstDirective, 4, 0.01f));
            // This action has no owning item and passes 50 to NextScene; it sits in the
            // directive's own action list rather than any menu item's.
            firstDirective.Actions.Add(new GameMenuItemAction(null, GameMenuActionType.NextScene, false, 50, 0, Vector2.Zero, ""));
            firstDirective.Active = true;

            // A false gameStart turns the directive off and hides it. The main menu is then
            // activated, displayed and has its selectability reset, in that order, so the
            // Contingent and CantSelect items are handled on this path too.
            if (!gameStart)
            {
                firstDirective.Active = false;
                firstDirective.Visible = false;
                mainMenu.Active = true;
                mainMenu.Display();
                mainMenu.ResetSelectability();
            }
            #endregion

            // The scene is handed to the alpha player only at the end, after both menus, the
            // directive and all actions exist.
            PlayerManager.PlayerAlpha.AddActiveScene(scene);
        }
    }
}
