/*
 * Builds each Jemboree scene (main menu, pause menu, Zen and Time Attack games, loaded game, high
 * scores and the two help screens) from MRPG engine objects. Each public method creates a Scene
 * with one Camera2D, names it, fills it with images, menus, effects and directives, registers it
 * with PlayerManager.PlayerAlpha.AddActiveScene, and most then call scene.Process one or more
 * times. The methods never call each other; scenes are linked only by name strings passed to menu
 * actions and ExitScreenDirectives, such as "JemboreeMainMenu", "JemboreeGame" and
 * "JemboreePauseMenu", so a renamed scene must also be renamed at every place that targets it. The
 * class has no fields; shared state such as music playback and volume goes through AudioManager
 * and PlayerManager.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using MRPG;
using MRPG.GUI;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

#endregion

// The namespace of MRPG Game 
namespace GameName
{
    /// <summary>
    /// A Manager for setting up MRPG scenes of all types.
    /// </summary>
    public class SceneManagerJemboree
    {
        #region Jemboree Scenes
        /// <summary>
        /// Creates and procesess the MRPG scene "JemboreeMainMenu."
        /// </summary>
        public void SceneJemboreeMainMenu(bool ActionDirectiveBool)
        {
            //Set the scene
            Scene scene = new Scene(ScenePlacementType.Top);
            // ActionDirectiveBool sets how the menu opens. True starts on the press-start prompt,
            // with the main menu inactive and its items hidden. False skips the prompt, activates
            // the menu and purchase check, and applies each item's selectability rule. The same
            // flag name has a different meaning in JemboreePauseMenu.
            Camera2D camera01 = new Camera2D(scene);
            scene.Cameras.Add(camera01);
            // Other code finds this scene by this name. Items 0, 1, 2, 3 and 5 below exit to
            // "JemboreeMainMenu", and the pause menu jumps here with JumpToNewGameScriptScene, so
            // the string must stay identical.
            scene.Name = "JemboreeMainMenu";

            // The Time Attack item's index-1 actions switch the looping source away from
            // JemboreeTheme and start TimeAttackTheme. Pausing TimeAttackTheme before playing
            // JemboreeTheme reverses that switch when this menu is rebuilt.
            AudioManager.PauseMusic("TimeAttackTheme");
            AudioManager.PlayMusic("JemboreeTheme");

            // JemboreePauseMenu also pauses the PointAddition effect when it is built.
            AudioManager.PauseSoundEffect("PointAddition");

            // The overlay is scaled by 10 on both axes and sits on layer 100, above the background
            // on layer -100. It carries a LinearFade effect built with the same arguments that
            // SceneJemboreeLoadGame uses for its own overlay.
            Image blackOverlay = new Image(scene, "Images\\Jemboree\\blackOverlay", Vector2.Zero, 0, new Vector2(10));
            blackOverlay.Layer = 100;
            blackOverlay.Effects.Add(ImageEffectCreator.LinearFade(blackOverlay, true, .025f, 0));

            Image Background01 = new Image(scene, "Images\\Jemboree\\background01", Vector2.Zero);
            Background01.Layer = -100;

            Image changeSelection = new Image(scene, "images\\Jemboree\\menuChangeSelection", new Vector2(-400, 360));
            Image menuBack = new Image(scene, "Images\\Jemboree\\menuBack", new Vector2(-524, 410));

            // Both hint images are created at Visibility 0, so nothing in this method makes them
            // visible.
            changeSelection.Visibility = 0;
            menuBack.Visibility = 0;

            //Creates the title logo
            {

                // The title is eight AnimatedImages cut from one 3x2 sheet (six frames, indices 0
                // to 5), each playing a single one-frame sequence. logoJ through logoR use frames
                // 0 to 5 in order, and logoE2 and logoE3 reuse frame 1. All sit at y -390, and x
                // runs from -13 * 32 = -416 here to 374 on logoE3.
                AnimatedImage logoJ = new AnimatedImage(scene, "Images\\Jemboree\\logoSheet", new Vector2(-13 * 32, -390), 0f, Vector2.One, new IVector2(3, 2), new int[][] { new int[] { 0 } }, 1, false);
                // The eight AccelerationPingPong effects differ only in their sixth argument. It
                // falls by 0.1 per letter, from -3.0 here to -3.7 on logoE3, so no two letters get
                // the same effect settings.
                logoJ.Effects.Add(new ImageEffect(logoJ, ImageEffectType.AccelerationPingPong, true, true, 0, -3.0F, .015F, 4 * 40, 0, Vector2.Zero, "", Color.White));
                
                
                
                /*please don't try to figure this out */
                List<ImageEffect> sparkleEffects = new List<ImageEffect>();
                // This two-effect list is built once and passed as the last argument to all eight
                // ParticleEmitters below. A rotation effect comes first and a MountedAlpha effect
                // second.
                sparkleEffects.Add(new ImageEffect(logoJ, ImageEffectType.AccelerationWithRotation, true, true, 0, 1, 2, 0, 360, Vector2.Zero, "", Color.White));
                sparkleEffects.Add(new ImageEffect(logoJ, ImageEffectType.MountedAlpha, true, true, 0, .015F, 0, 0, 0, Vector2.Zero, "", Color.White));
                // All eight emitters have identical constructor arguments, including the same
                // position (0, -390). Each differs only in the ObjectMount assigned right after
                // construction, which ties it to its own letter.
                ParticleEmitter sparklesJ = new ParticleEmitter(scene, "Images\\Jemboree\\sparkle", new IVector2(1, 1), new Vector2(0, -390), -20, new Vector2(.5F), 0F, 60, 60, 10, 1, 2, 1, new Vector2(20, 40), 0, 0, sparkleEffects);
                sparklesJ.ObjectMount = logoJ;

                AnimatedImage logoE = new AnimatedImage(scene, "Images\\Jemboree\\logoSheet", new Vector2(-318, -390), 0f, Vector2.One, new IVector2(3, 2), new int[][] { new int[] { 1 } }, 1, false);
                logoE.Effects.Add(new ImageEffect(logoE, ImageEffectType.AccelerationPingPong, true, true, 0, -3.1F, .015F, 4 * 40, 0, Vector2.Zero, "", Color.White));
                /*please don't try to figure this out */
                ParticleEmitter sparklesE = new ParticleEmitter(scene, "Images\\Jemboree\\sparkle", new IVector2(1, 1), new Vector2(0, -390), -20, new Vector2(.5F), 0F, 60, 60, 10, 1, 2, 1, new Vector2(20, 40), 0, 0, sparkleEffects);
                sparklesE.ObjectMount = logoE;

                AnimatedImage logoM = new AnimatedImage(scene, "Images\\Jemboree\\logoSheet", new Vector2(-180, -390), 0f, Vector2.One, new IVector2(3, 2), new int[][] { new int[] { 2 } }, 1, false);
                logoM.Effects.Add(new ImageEffect(logoM, ImageEffectType.AccelerationPingPong, true, true, 0, -3.2F, .015F, 4 * 40, 0, Vector2.Zero, "", Color.White));
                /*please don't try to figure this out */
                ParticleEmitter sparklesM = new ParticleEmitter(scene, "Images\\Jemboree\\sparkle", new IVector2(1, 1), new Vector2(0, -390), -20, new Vector2(.5F), 0F, 60, 60, 10, 1, 2, 1, new Vector2(20, 40), 0, 0, sparkleEffects);
                sparklesM.ObjectMount = logoM;

                AnimatedImage logoB = new AnimatedImage(scene, "Images\\Jemboree\\logoSheet", new Vector2(-44, -390), 0f, Vector2.One, new IVector2(3, 2), new int[][] { new int[] { 3 } }, 1, false);
                logoB.Effects.Add(new ImageEffect(logoB, ImageEffectType.AccelerationPingPong, true, true, 0, -3.3F, .015F, 4 * 40, 0, Vector2.Zero, "", Color.White));
                /*please don't try to figure this out */
                ParticleEmitter sparklesB = new ParticleEmitter(scene, "Images\\Jemboree\\sparkle", new IVector2(1, 1), new Vector2(0, -390), -20, new Vector2(.5F), 0F, 60, 60, 10, 1, 2, 1, new Vector2(20, 40), 0, 0, sparkleEffects);
                sparklesB.ObjectMount = logoB;

                AnimatedImage logoO = new AnimatedImage(scene, "Images\\Jemboree\\logoSheet", new Vector2(74, -390), 0f, Vector2.One, new IVector2(3, 2), new int[][] { new int[] { 4 } }, 1, false);
                logoO.Effects.Add(new ImageEffect(logoO, ImageEffectType.AccelerationPingPong, true, true, 0, -3.4F, .015F, 4 * 40, 0, Vector2.Zero, "", Color.White));
                /*please don't try to figure this out */
                ParticleEmitter sparklesO = new ParticleEmitter(scene, "Images\\Jemboree\\sparkle", new IVector2(1, 1), new Vector2(0, -390), -20, new Vector2(.5F), 0F, 60, 60, 10, 1, 2, 1, new Vector2(20, 40), 0, 0, sparkleEffects);
                sparklesO.ObjectMount = logoO;

                AnimatedImage logoR = new AnimatedImage(scene, "Images\\Jemboree\\logoSheet", new Vector2(174, -390), 0f, Vector2.One, new IVector2(3, 2), new int[][] { new int[] { 5 } }, 1, false);
                logoR.Effects.Add(new ImageEffect(logoR, ImageEffectType.AccelerationPingPong, true, true, 0, -3.5F, .015F, 4 * 40, 0, Vector2.Zero, "", Color.White));
                /*please don't try to figure this out */
                ParticleEmitter sparklesR = new ParticleEmitter(scene, "Images\\Jemboree\\sparkle", new IVector2(1, 1), new Vector2(0, -390), -20, new Vector2(.5F), 0F, 60, 60, 10, 1, 2, 1, new Vector2(20, 40), 0, 0, sparkleEffects);
                sparklesR.ObjectMount = logoR;

                AnimatedImage logoE2 = new AnimatedImage(scene, "Images\\Jemboree\\logoSheet", new Vector2(266, -390), 0f, Vector2.One, new IVector2(3, 2), new int[][] { new int[] { 1 } }, 1, false);
                logoE2.Effects.Add(new ImageEffect(logoE2, ImageEffectType.AccelerationPingPong, true, true, 0, -3.6F, .015F, 4 * 40, 0, Vector2.Zero, "", Color.White));
                /*please don't try to figure this out */
                ParticleEmitter sparklesE2 = new ParticleEmitter(scene, "Images\\Jemboree\\sparkle", new IVector2(1, 1), new Vector2(0, -390), -20, new Vector2(.5F), 0F, 60, 60, 10, 1, 2, 1, new Vector2(20, 40), 0, 0, sparkleEffects);
                sparklesE2.ObjectMount = logoE2;

                AnimatedImage logoE3 = new AnimatedImage(scene, "Images\\Jemboree\\logoSheet", new Vector2(374, -390), 0f, Vector2.One, new IVector2(3, 2), new int[][] { new int[] { 1 } }, 1, false);
                logoE3.Effects.Add(new ImageEffect(logoE3, ImageEffectType.AccelerationPingPong, true, true, 0, -3.7F, .015F, 4 * 40, 0, Vector2.Zero, "", Color.White));
                /*please don't try to figure this out */
                ParticleEmitter sparklesE3 = new ParticleEmitter(scene, "Images\\Jemboree\\sparkle", new IVector2(1, 1), new Vector2(0, -390), -20, new Vector2(.5F), 0F, 60, 60, 10, 1, 2, 1, new Vector2(20, 40), 0, 0, sparkleEffects);
                sparklesE3.ObjectMount = logoE3;



                // Animation on each letter is started only after all eight images and their
                // emitters exist.
                logoJ.Animation.AnimateSprite();
                logoE.Animation.AnimateSprite();
                logoM.Animation.AnimateSprite();
                logoB.Animation.AnimateSprite();
                logoO.Animation.AnimateSprite();
                logoR.Animation.AnimateSprite();
                logoE2.Animation.AnimateSprite();
                logoE3.Animation.AnimateSprite();

                // Each effect on a letter is stepped 11 times (a runs 0 through 10) before the
                // scene is registered, so the ping-pong starts already advanced. For logoJ, with
                // the one effect added above, that is 11 Process calls. The seven loops that
                // follow repeat this for the other letters.
                foreach (ImageEffect effect in logoJ.Effects)
                {
                    for (int a = 0; a <= 10; a++)
                    {
                        effect.Process();
                    }
                }
                foreach (ImageEffect effect in logoE.Effects)
                {
                    for (int a = 0; a <= 10; a++)
                    {
                        effect.Process();
                    }
                }
                foreach (ImageEffect effect in logoM.Effects)
                {
                    for (int a = 0; a <= 10; a++)
                    {
                        effect.Process();
                    }
                }
                foreach (ImageEffect effect in logoB.Effects)
                {
                    for (int a = 0; a <= 10; a++)
                    {
                        effect.Process();
                    }
                }
                foreach (ImageEffect effect in logoO.Effects)
                {
                    for (int a = 0; a <= 10; a++)
                    {
                        effect.Process();
                    }
                }
                foreach (ImageEffect effect in logoR.Effects)
                {
                    for (int a = 0; a <= 10; a++)
                    {
                        effect.Process();
                    }
                }
                foreach (ImageEffect effect in logoE2.Effects)
                {
                    for (int a = 0; a <= 10; a++)
                    {
                        effect.Process();
                    }
                }
                // This is the last of the eight identical pre-advance loops. A new letter needs
                // its own loop like these, or it will start its effect from the beginning while
                // the rest are 11 steps in.
                foreach (ImageEffect effect in logoE3.Effects)
                {
                    for (int a = 0; a <= 10; a++)
                    {
                        effect.Process();
                    }
                }
            }


            // The main menu and the option menu share this one-element list holding
            // PlayerManager.PlayerAlpha.
            List<Player> players = new List<Player>();
            players.Add(PlayerManager.PlayerAlpha);

            //Jemboree game menu in scene
            {
                // This menu is placed at (500, 120) and uses the Constant display/hide type. The
                // option menu below uses the same type but is created inactive.
                GameMenu scenemenu = new GameMenu(scene, players, new Vector2(500, 120));
                scenemenu.CreateDisplayHideType(GameMenuDisplayHideType.Constant);

                // Eight items sit top to bottom at y -340, -255, -170, -85, 0, 85, 170 and 255, 85
                // apart. Each uses a 2x5 sheet with two sequences: frame 0 alone, then frames 1 up
                // to 6 and back down to 1.
                GameMenuItem[] menuitems = new GameMenuItem[8];
                menuitems[0] = new GameMenuItem(scenemenu, "Images\\Jemboree\\menuItemZen", new IVector2(2, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 } }, 12, new Vector2(0, -340), 100);

                menuitems[0].Animation.PauseAtEndOfAnimation = false;
                // The Acceleration effect's sixth argument grows 1.5 more negative per item, from
                // -26 here to -36.5 on item 7. Every item also gets ChangeLayerOnce to 100, and
                // its own Layer is set to -1000 at the end of its block.
                menuitems[0].Effects.Add(new ImageEffect(menuitems[0], ImageEffectType.Acceleration, true, false, 0, -26, .15F, 10, 0, Vector2.Zero, "", Color.White));
                menuitems[0].Effects.Add(ImageEffectCreator.ChangeLayerOnce(menuitems[0], 100));

                // Action lists are indexed the same way throughout this file. Index 0 and index 4
                // hold opposite pairs (visibility 1 against Play and PlayRestoreUnselection here;
                // scale 1.2 against 1 in the pause menu). Index 1 holds the chain that leaves the
                // menu or scene. Indexes 2 and 3 hold +1 and -1 adjustments. Index 5 holds waits
                // and is filled only on items 1, 2 and 6.
                menuitems[0].Actions[0].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.ChangeVisibility, false, 1, 0, Vector2.Zero, ""));
                menuitems[0].Actions[4].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
                menuitems[0].Actions[4].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.PlayRestoreUnselection, false, 0, 0, Vector2.Zero, ""));

                // The alpha player's enum value is cast to int and passed with a script-scene
                // name. The following ExitToScene then names this menu's own scene. Items 1, 3 and
                // 5 repeat this pair in the same order with a different target name.
                menuitems[0].Actions[1].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.JumpToNewGameScriptScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "JemboreeZenNewGame"));
                menuitems[0].Actions[1].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.ExitToScene, false, 0, 0, Vector2.Zero, "JemboreeMainMenu"));
                menuitems[0].Layer = -1000;

                menuitems[1] = new GameMenuItem(scenemenu, "Images\\Jemboree\\menuItemContinue", new IVector2(2, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 } }, 10, new Vector2(0, -255), 100);
                // The SaveGame dependency only takes effect when SetSelectable is called, which
                // happens in the branch where ActionDirectiveBool is false.
                menuitems[1].SelectabilityType = GameMenuSelectabilityDependancyType.SaveGame;
                menuitems[1].Animation.PauseAtEndOfAnimation = false;
                menuitems[1].Effects.Add(new ImageEffect(menuitems[1], ImageEffectType.Acceleration, true, false, 0, -27.5F, .15F, 10, 0, Vector2.Zero, "", Color.White));
                menuitems[1].Effects.Add(ImageEffectCreator.ChangeLayerOnce(menuitems[1], 100));

                menuitems[1].Actions[0].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.ChangeVisibility, false, 1, 0, Vector2.Zero, ""));
                menuitems[1].Actions[4].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
                menuitems[1].Actions[4].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.PlayRestoreUnselection, false, 0, 0, Vector2.Zero, ""));

                menuitems[1].Actions[1].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.JumpToNewGameScriptScene, false,(int) PlayerManager.AlphaPlayer, 0, Vector2.Zero, "JemboreeLoadGame"));
                menuitems[1].Actions[1].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.ExitToScene, false, 0, 0, Vector2.Zero, "JemboreeMainMenu"));

                // Index 5 on this item holds a single 0.4-second wait.
                menuitems[1].Actions[5].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.WaitXAmountOfSeconds, false, 0, .4F, Vector2.Zero, ""));

                menuitems[1].Layer = -1000;

                menuitems[2] = new GameMenuItem(scenemenu, "Images\\Jemboree\\menuItemTimeAttack", new IVector2(2, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 } }, 10, new Vector2(0, -170), 100);
                // Time Attack depends on PurchasedOrFullVersion, while the Purchase item (6)
                // depends on Trial. These are the two gating rules applied by SetSelectable.
                menuitems[2].SelectabilityType = GameMenuSelectabilityDependancyType.PurchasedOrFullVersion;
                menuitems[2].Animation.PauseAtEndOfAnimation = false;
                menuitems[2].Effects.Add(new ImageEffect(menuitems[2], ImageEffectType.Acceleration, true, false, 0, -29, .15F, 10, 0, Vector2.Zero, "", Color.White));
                menuitems[2].Effects.Add(ImageEffectCreator.ChangeLayerOnce(menuitems[2], 100));

                // Only this item follows its index-0 and index-4 actions with a one-second
                // WaitXAmountOfSeconds.
                menuitems[2].Actions[0].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.ChangeVisibility, false,1, 0, Vector2.Zero, ""));
                menuitems[2].Actions[0].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.WaitXAmountOfSeconds, false, 0, 1F, Vector2.Zero, ""));

                menuitems[2].Actions[4].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
                menuitems[2].Actions[4].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.PlayRestoreUnselection, false, 0, 0, Vector2.Zero, ""));
                menuitems[2].Actions[4].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.WaitXAmountOfSeconds, false, 0, 1F, Vector2.Zero, ""));

                menuitems[2].Actions[1].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.JumpToNewGameScriptScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "JemboreeTimeAttackNewGame"));
                menuitems[2].Actions[1].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.ExitToScene, false, 0, 0, Vector2.Zero, "JemboreeMainMenu"));
                // After leaving the menu, Time Attack changes the looping source from
                // JemboreeTheme and starts TimeAttackTheme in a loop. Rebuilding the main menu
                // pauses TimeAttackTheme and plays JemboreeTheme again.
                menuitems[2].Actions[1].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.ChangeLoopableSource, false, 0, 0, Vector2.Zero, "JemboreeTheme"));
                menuitems[2].Actions[1].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.PlayMusicInLoop, false, 0, 0, Vector2.Zero, "TimeAttackTheme"));

            

                menuitems[2].Actions[5].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.WaitXAmountOfSeconds, false, 0, .4F, Vector2.Zero, ""));

                menuitems[2].Layer = -1000;

                menuitems[3] = new GameMenuItem(scenemenu, "Images\\Jemboree\\menuItemHighScores", new IVector2(2, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 } }, 10, new Vector2(0, -85), 100);
                menuitems[3].Animation.PauseAtEndOfAnimation = false;
                menuitems[3].Effects.Add(new ImageEffect(menuitems[3], ImageEffectType.Acceleration, true, false, 0, -30.5F, .15F, 10, 0, Vector2.Zero, "", Color.White));
                menuitems[3].Effects.Add(ImageEffectCreator.ChangeLayerOnce(menuitems[3], 100));

                menuitems[3].Actions[0].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.ChangeVisibility, false, 1, 0, Vector2.Zero, ""));
                menuitems[3].Actions[4].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
                menuitems[3].Actions[4].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.PlayRestoreUnselection, false, 0, 0, Vector2.Zero, ""));

                menuitems[3].Actions[1].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.JumpToNewGameScriptScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "JemboreeHighScore"));
                menuitems[3].Actions[1].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.ExitToScene, false, 0, 0, Vector2.Zero, "JemboreeMainMenu"));
                menuitems[3].Layer = -1000;

                // The Options item gets no index-1 actions here. Its transfer chain is appended
                // inside the option-menu block below, because it refers to optionmenu, which does
                // not exist until then.
                menuitems[4] = new GameMenuItem(scenemenu, "Images\\Jemboree\\menuItemOptions", new IVector2(2, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 } }, 10, new Vector2(0, 0), 100);
                menuitems[4].Animation.PauseAtEndOfAnimation = false;
                menuitems[4].Effects.Add(new ImageEffect(menuitems[4], ImageEffectType.Acceleration, true, false, 0, -32, .15F, 10, 0, Vector2.Zero, "", Color.White));
                menuitems[4].Effects.Add(ImageEffectCreator.ChangeLayerOnce(menuitems[4], 100));

                menuitems[4].Actions[0].Add(new GameMenuItemAction(menuitems[4], GameMenuActionType.ChangeVisibility, false, 1, 0, Vector2.Zero, ""));
                menuitems[4].Actions[4].Add(new GameMenuItemAction(menuitems[4], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
                menuitems[4].Actions[4].Add(new GameMenuItemAction(menuitems[4], GameMenuActionType.PlayRestoreUnselection, false, 0, 0, Vector2.Zero, ""));

                menuitems[4].Layer = -1000;

                menuitems[5] = new GameMenuItem(scenemenu, "Images\\Jemboree\\menuItemHowToPlay", new IVector2(2, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 } }, 10, new Vector2(0, 85), 100);
                menuitems[5].Animation.PauseAtEndOfAnimation = false;
                menuitems[5].Effects.Add(new ImageEffect(menuitems[5], ImageEffectType.Acceleration, true, false, 0, -33.5F, .15F, 10, 0, Vector2.Zero, "", Color.White));
                menuitems[5].Effects.Add(ImageEffectCreator.ChangeLayerOnce(menuitems[5], 100));

                menuitems[5].Actions[0].Add(new GameMenuItemAction(menuitems[5], GameMenuActionType.ChangeVisibility, false, 1, 0, Vector2.Zero, ""));
                menuitems[5].Actions[4].Add(new GameMenuItemAction(menuitems[5], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
                menuitems[5].Actions[4].Add(new GameMenuItemAction(menuitems[5], GameMenuActionType.PlayRestoreUnselection, false, 0, 0, Vector2.Zero, ""));

                menuitems[5].Actions[1].Add(new GameMenuItemAction(menuitems[5], GameMenuActionType.JumpToNewGameScriptScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "JemboreeHowToPlay"));
                menuitems[5].Actions[1].Add(new GameMenuItemAction(menuitems[5], GameMenuActionType.ExitToScene, false, 0, 0, Vector2.Zero, "JemboreeMainMenu"));
                menuitems[5].Layer = -1000;

                menuitems[6] = new GameMenuItem(scenemenu, "Images\\Jemboree\\menuItemPurchase", new IVector2(2, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 } }, 10, new Vector2(0, 170), 100);
                menuitems[6].Animation.PauseAtEndOfAnimation = false;
                // Index 5 holds a Dissolve followed by a zero-second wait. Index 1 holds only
                // LoadApplicationMarketplace, so this item does not exit the scene the way items 0
                // to 3 and 5 do.
                menuitems[6].SelectabilityType = GameMenuSelectabilityDependancyType.Trial;
                menuitems[6].Effects.Add(new ImageEffect(menuitems[6], ImageEffectType.Acceleration, true, false, 0, -35F, .15F, 10, 0, Vector2.Zero, "", Color.White));
                menuitems[6].Effects.Add(ImageEffectCreator.ChangeLayerOnce(menuitems[6], 100));

                menuitems[6].Actions[0].Add(new GameMenuItemAction(menuitems[6], GameMenuActionType.ChangeVisibility, false, 1, 0, Vector2.Zero, ""));
                menuitems[6].Actions[4].Add(new GameMenuItemAction(menuitems[6], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
                menuitems[6].Actions[4].Add(new GameMenuItemAction(menuitems[6], GameMenuActionType.PlayRestoreUnselection, false, 0, 0, Vector2.Zero, ""));

                menuitems[6].Actions[5].Add(new GameMenuItemAction(menuitems[6], GameMenuActionType.Dissolve, false, 0, 0, Vector2.Zero, ""));
                menuitems[6].Actions[5].Add(new GameMenuItemAction(menuitems[6], GameMenuActionType.WaitXAmountOfSeconds, false, 0, 0, Vector2.Zero, ""));

                menuitems[6].Actions[1].Add(new GameMenuItemAction(menuitems[6], GameMenuActionType.LoadApplicationMarketplace));

                menuitems[6].Layer = -1000;


                menuitems[7] = new GameMenuItem(scenemenu, "Images\\Jemboree\\menuItemExit", new IVector2(2, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 5, 6, 5, 4, 3, 2, 1 } }, 10, new Vector2(0, 255), 100);
                menuitems[7].Animation.PauseAtEndOfAnimation = false;
                menuitems[7].Effects.Add(new ImageEffect(menuitems[7], ImageEffectType.Acceleration, true, false, 0, -36.5F, .15F, 10, 0, Vector2.Zero, "", Color.White));
                menuitems[7].Effects.Add(ImageEffectCreator.ChangeLayerOnce(menuitems[7], 100));

                menuitems[7].Actions[0].Add(new GameMenuItemAction(menuitems[7], GameMenuActionType.ChangeVisibility, false, 1, 0, Vector2.Zero, ""));
                menuitems[7].Actions[4].Add(new GameMenuItemAction(menuitems[7], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
                menuitems[7].Actions[4].Add(new GameMenuItemAction(menuitems[7], GameMenuActionType.PlayRestoreUnselection, false, 0, 0, Vector2.Zero, ""));

                // Exit's index-1 list holds only ExitApplication, with no scene exit before it.
                menuitems[7].Actions[1].Add(new GameMenuItemAction(menuitems[7], GameMenuActionType.ExitApplication));
                menuitems[7].Layer = -1000;

                // Runs item 0's index-0 actions once for the alpha player while the scene is
                // built, so the first item already has visibility 1 before any input.
                foreach (GameMenuItemAction action in menuitems[0].Actions[0])
                {
                    action.Act(PlayerManager.PlayerAlpha);
                }

                //second menu
                {
                    // The option menu is created inactive and without a position argument. It
                    // becomes active only through the Options item's ChangeActiveMenu action.
                    GameMenu optionmenu = new GameMenu(scene, players);
                    optionmenu.Active = false;
                    optionmenu.CreateDisplayHideType(GameMenuDisplayHideType.Constant);
                    GameMenuItem[] optionmenuitems = new GameMenuItem[3];

                    // The display has 12 one-frame sequences over a 3x4 sheet. Sequence 0 shows
                    // frame 9, sequences 1 to 9 show frames 0 to 8, and sequences 10 and 11 show
                    // frames 10 and 11. It starts invisible, like the option items.
                    GameMenuPreferenceSettingsDisplay effectsvolumedisplay = new GameMenuPreferenceSettingsDisplay(scene, optionmenu, PreferenceSettingsType.SoundEffectsVolumeLevel, "Images\\Jemboree\\numbers", new IVector2(3, 4), new int[12][] { new int[] { 9 }, new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 }, new int[] { 5 }, new int[] { 6 }, new int[] { 7 }, new int[] { 8 }, new int[] { 10 }, new int[] { 11 } }, 1, new Vector2(400, -95), 10);
                    effectsvolumedisplay.Visibility = 0;

                    optionmenuitems[0] = new GameMenuItem(optionmenu, "Images\\Jemboree\\menuItemSoundEffectsVolume", new IVector2(1, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 3, 2, 1 } }, 10, new Vector2(-200, -100), 10);
                    optionmenuitems[0].Animation.PauseAtEndOfAnimation = false;
                    optionmenuitems[0].Visibility = 0;
                    // Unlike the main menu items, the option items pass true as the third argument
                    // of their visibility actions. They show at 1 through index 0 and hide at 0
                    // through index 4, starting from Visibility 0.
                    optionmenuitems[0].Actions[0].Add(new GameMenuItemAction(optionmenuitems[0], GameMenuActionType.ChangeVisibility,true, 1, 0, Vector2.Zero, ""));
                    optionmenuitems[0].Actions[4].Add(new GameMenuItemAction(optionmenuitems[0], GameMenuActionType.ChangeVisibility,true, 0, 0, Vector2.Zero, ""));
                    // Sound-effects volume is stepped in two actions, ChangeBaseSelection by +1 or
                    // -1 and then MovePreferenceSetting with "JemSet", and the selection change
                    // comes first in both lists. Music volume below uses a single
                    // ChangeMusicVolume with +1 or -1. The pause menu uses the same two patterns.
                    optionmenuitems[0].Actions[2].Add(new GameMenuItemAction(optionmenuitems[0], GameMenuActionType.ChangeBaseSelection, false, 1, 0, Vector2.Zero, ""));
                    optionmenuitems[0].Actions[2].Add(new GameMenuItemAction(optionmenuitems[0], GameMenuActionType.MovePreferenceSetting, false, 0, 0, Vector2.Zero, "JemSet"));
                    optionmenuitems[0].Actions[3].Add(new GameMenuItemAction(optionmenuitems[0], GameMenuActionType.ChangeBaseSelection, false, -1, 0, Vector2.Zero, ""));
                    optionmenuitems[0].Actions[3].Add(new GameMenuItemAction(optionmenuitems[0], GameMenuActionType.MovePreferenceSetting, false, 0, 0, Vector2.Zero, "JemSet"));

                    GameMenuPreferenceSettingsDisplay musicvolumedisplay = new GameMenuPreferenceSettingsDisplay(scene, optionmenu, PreferenceSettingsType.MusicVolumeLevel, "Images\\Jemboree\\numbers", new IVector2(3, 4), new int[12][] { new int[] { 9 }, new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 }, new int[] { 5 }, new int[] { 6 }, new int[] { 7 }, new int[] { 8 }, new int[] { 10 }, new int[] { 11 } }, 1, new Vector2(400, -5), 10);
                    musicvolumedisplay.Visibility = 0;

                    optionmenuitems[1] = new GameMenuItem(optionmenu, "Images\\Jemboree\\menuItemMusicVolume", new IVector2(1, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 3, 2, 1 } }, 10, new Vector2(-200, 0), 10);
                    optionmenuitems[1].Animation.PauseAtEndOfAnimation = false;
                    optionmenuitems[1].Visibility = 0;
                    optionmenuitems[1].Actions[0].Add(new GameMenuItemAction(optionmenuitems[1], GameMenuActionType.ChangeVisibility,true, 1, 0, Vector2.Zero, ""));
                    optionmenuitems[1].Actions[4].Add(new GameMenuItemAction(optionmenuitems[1], GameMenuActionType.ChangeVisibility,true, 0, 0, Vector2.Zero, ""));
                    optionmenuitems[1].Actions[2].Add(new GameMenuItemAction(optionmenuitems[1], GameMenuActionType.ChangeMusicVolume, false, 1, 0, Vector2.Zero, ""));
                    optionmenuitems[1].Actions[3].Add(new GameMenuItemAction(optionmenuitems[1], GameMenuActionType.ChangeMusicVolume, false, -1, 0, Vector2.Zero, ""));


                    optionmenuitems[2] = new GameMenuItem(optionmenu, "Images\\Jemboree\\menuItemBack", new IVector2(1, 5), new int[2][] { new int[] { 0 }, new int[] { 1, 2, 3, 4, 3, 2, 1 } }, 10, new Vector2(-200, 100), 10);
                    optionmenuitems[2].Animation.PauseAtEndOfAnimation = false;
                    optionmenuitems[2].Visibility = 0;
                    optionmenuitems[2].Actions[0].Add(new GameMenuItemAction(optionmenuitems[2], GameMenuActionType.ChangeVisibility,true, 1, 0, Vector2.Zero, ""));
                    optionmenuitems[2].Actions[4].Add(new GameMenuItemAction(optionmenuitems[2], GameMenuActionType.ChangeVisibility, true,0, 0, Vector2.Zero, ""));
                    // ExitToStartingMenu is the first entry in the Back item's index-1 list. The
                    // DeactivateMenu and ChangeActiveMenu actions appended later go after it in
                    // that list.
                    optionmenuitems[2].Actions[1].Add(new GameMenuItemAction(optionmenuitems[2], GameMenuActionType.ExitToStartingMenu));

                    // Primes the option menu's first item the same way as item 0 of the main menu.
                    foreach (GameMenuItemAction action in optionmenuitems[0].Actions[0])
                    {
                        action.Act(PlayerManager.PlayerAlpha);
                    }

                    // The Options chain transfers to optionmenu, deactivates scenemenu, makes
                    // optionmenu active, then adds TransferBackToMenu with the flag true. The Back
                    // item's actions below undo the active-menu switch by deactivating optionmenu
                    // and reactivating scenemenu.
                    menuitems[4].Actions[1].Add(new GameMenuItemAction(menuitems[4], GameMenuActionType.TransferToMenu, optionmenu, false, 0, 0, Vector2.Zero, ""));
                    menuitems[4].Actions[1].Add(new GameMenuItemAction(menuitems[4], GameMenuActionType.DeactivateMenu, scenemenu));
                    menuitems[4].Actions[1].Add(new GameMenuItemAction(menuitems[4], GameMenuActionType.ChangeActiveMenu, optionmenu));
                    menuitems[4].Actions[1].Add(new GameMenuItemAction(menuitems[4], GameMenuActionType.TransferBackToMenu, optionmenu, true, 0, 0, Vector2.Zero, ""));

                    optionmenuitems[2].Actions[1].Add(new GameMenuItemAction(optionmenuitems[2], GameMenuActionType.DeactivateMenu, optionmenu));
                    optionmenuitems[2].Actions[1].Add(new GameMenuItemAction(optionmenuitems[2], GameMenuActionType.ChangeActiveMenu, scenemenu));
                    

                    // The purchase check is built with the AwardPurchase type and the main menu.
                    // The trial warning image starts hidden and is handed to it through
                    // warningImage.
                    PurchaseCheck purchasecheck = new PurchaseCheck(scene, PurchaseCheckActionType.AwardPurchase, scenemenu);
                    Image trialmarkerimage = new Image(scene, "Images\\Jemboree\\trialWarning", new Vector2(-300, 360));
                    trialmarkerimage.Visible = false;
                    purchasecheck.warningImage = trialmarkerimage;

                    // The press-start screen receives both scenemenu and purchasecheck and is
                    // drawn at 0.8 scale at (0, 120). It gets an AlphaPingPong effect and a
                    // 50-frame wait action whose owning item is null.
                    PressStartDirective pressstartscreen = new PressStartDirective(scene, scenemenu, purchasecheck, "Images\\Jemboree\\menuPressAnyButton", new Vector2(0, 120), 0, new Vector2(.8F), new IVector2(1), new int[][] { new int[] { 0 } }, 1, true);
                    pressstartscreen.Effects.Add(new ImageEffect(pressstartscreen, ImageEffectType.AlphaPingPong, true, true, 3, 1, .02f, 0, 0, Vector2.Zero, "", Color.White));
                    pressstartscreen.Actions.Add(new GameMenuItemAction(null, GameMenuActionType.WaitXAmountOfFrames, false, 50, 0, Vector2.Zero, ""));

                    // This branch opens the menu directly, with the prompt inactive and hidden and
                    // the purchase check active. The else branch leaves the prompt active and the
                    // menu inactive, hiding every item.
                    if (!ActionDirectiveBool)
                    {
                        pressstartscreen.Active = false;
                        purchasecheck.Active = true;
                        scenemenu.Active = true;

                        pressstartscreen.Visible = false;

                        // SetSelectable is called on every item, so the SaveGame,
                        // PurchasedOrFullVersion and Trial dependencies set above take effect only
                        // in this branch.
                        foreach (GameMenuItem item in scenemenu.MenuItems)
                        {
                            item.SetSelectable();
                        }
                    }
                    else
                    {
                        pressstartscreen.Active = true;
                        scenemenu.Active = false;

                        foreach (GameMenuItem item in scenemenu.MenuItems)
                        {
                            item.Visible = false;
                        }
                    }


                    // The scene is registered only after every object, both menus and the active
                    // flags are set.
                    PlayerManager.PlayerAlpha.AddActiveScene(scene);
                    //Used for transition
                    for (int a = 0; a <= 10; a++)
                    {
                        // Eleven Process/ResetProcess rounds (a = 0 to 10) advance the new scene
                        // before it is seen. This is the only scene here that calls ResetProcess.
                        // The help scenes call Process 11 times, and the pause, Zen, load and
                        // high-score scenes call it once.
                        scene.Process();
                        scene.ResetProcess();
                    }
                }
            }
        }

        /// <summary>
        /// When ActionDirectiveBool is true, two Back-button ExitScreenDirectives are added. The
        /// Main Menu item then uses the plain image and starts its index-1 list with a jump to
        /// "JemboreeGame" and ExitToStartingMenu. When false, the Main Menu item uses the Time
        /// Attack image and gets only the shared exit actions.
        /// </summary>
        public void JemboreePauseMenu(bool ActionDirectiveBool)
        {
            Scene scene = new Scene(ScenePlacementType.Top);
            Camera2D camera01 = new Camera2D(scene);
            scene.Cameras.Add(camera01);
            scene.Name = "JemboreePauseMenu";

            AudioManager.PauseSoundEffect("PointAddition");

            // Music is halved to 50 while this menu is built. The three game-scene methods set it
            // back to 100.
            AudioManager.SetGlobalMusicVolume(50);

            //black screen
            Image backgroundColor = new Image(scene, "Images\\Jemboree\\pauseMenuBackground", Vector2.Zero);
            // The background is on layer -10 at Visibility 0.925 and tinted DarkSlateGray. The
            // title gets a 1.4 scale and a PressStartFade effect.
            backgroundColor.Layer = -10;
            backgroundColor.Visibility = .925F;
            backgroundColor.ImageColor = Color.DarkSlateGray;

            Image title = new Image(scene, "Images\\Jemboree\\pauseMenuTitle", new Vector2(0, -340), 0, new Vector2(1.4F));
            //effect
            title.Effects.Add(ImageEffectCreator.PressStartFade(title, 4, .01f));

           

            if (ActionDirectiveBool)
            {
                // Both directives listen for Buttons.Back and are not stored. The first names
                // scene "JemboreeGame" with an empty target and the flag true. The second exits
                // "JemboreePauseMenu" to "JemboreeMainMenu".
                ExitScreenDirective exitscreen = new ExitScreenDirective(scene, "JemboreeGame", "", true, Buttons.Back, "Images\\Jemboree\\returnToMainMenuWithoutSavingGame", new Vector2(2000), 0, Vector2.One);
                ExitScreenDirective mainmenu = new ExitScreenDirective(scene, "JemboreePauseMenu", "JemboreeMainMenu", false, Buttons.Back, "Images\\Jemboree\\returnToMainMenuWithoutSavingGame", new Vector2(640, 380), 0, Vector2.One);

            }

                //creates the menu
            List<Player> players = new List<Player>();
            players.Add(PlayerManager.PlayerAlpha);

            // This menu is at (-120, 50). Items sit at y -225, -75, 75 and 225, 150 apart, each
            // with five one-frame sequences over a 1x5 sheet.
            GameMenu scenemenu = new GameMenu(scene, players, new Vector2(-120, 50));

            GameMenuItem[] menuitems = new GameMenuItem[5];
            menuitems[0] = new GameMenuItem(scenemenu, "Images\\Jemboree\\pauseMenuOptionContinueGame", new IVector2(1, 5), new int[5][] { new int[] { 0 }, new int [] {1}, new int[]{2}, new int[] { 3 }, new int[] { 4 } }, 1, new Vector2(0, -225), 10);

            // The Random seed comes from the first 8 hex digits of a new GUID parsed as an Int32.
            // For example, "1a2b3c4d" gives 439041101. With NumberStyles.HexNumber, digits
            // 80000000 and above parse as negative values, which the Random constructor also
            // accepts.
            Random rand = new Random(int.Parse(Guid.NewGuid().ToString().Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
            // rand.Next(1, 5) returns 1, 2, 3 or 4, drawn separately for each item's index-0 Play
            // action. Each item's index-4 Play action always passes 0.
            menuitems[0].Actions[0].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.Play, false, rand.Next(1, 5), 0, Vector2.Zero, ""));
            menuitems[0].Actions[0].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.ChangeScale, false, 0, 0, new Vector2(1.2f), ""));

            menuitems[0].Actions[4].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
            menuitems[0].Actions[4].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.ChangeScale, false, 0, 0, new Vector2(1), ""));

            // Continue exits this pause scene, exits the menu, then waits 100 frames.
            menuitems[0].Actions[1].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.ExitToScene, false, 0, 0, Vector2.Zero, "JemboreePauseMenu"));
            menuitems[0].Actions[1].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.ExitMenu));
            menuitems[0].Actions[1].Add(new GameMenuItemAction(menuitems[0], GameMenuActionType.WaitXAmountOfFrames, false, 100, 0, Vector2.Zero, ""));

            menuitems[1] = new GameMenuItem(scenemenu, "Images\\Jemboree\\pauseMenuOptionSoundEffectsVolume", new IVector2(1, 5), new int[5][] { new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 } }, 1, new Vector2(0, -75), 10);
 
            menuitems[1].Actions[0].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.Play, false, rand.Next(1, 5), 0, Vector2.Zero, ""));
            menuitems[1].Actions[0].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.ChangeScale, false, 0, 0, new Vector2(1.2f), ""));

            menuitems[1].Actions[4].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
            menuitems[1].Actions[4].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.ChangeScale, false, 0, 0, new Vector2(1), ""));

            menuitems[1].Actions[2].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.ChangeBaseSelection, false, 1, 0, Vector2.Zero, ""));
            menuitems[1].Actions[2].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.MovePreferenceSetting, false, 0, 0, Vector2.Zero, "JemSet"));
            menuitems[1].Actions[3].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.ChangeBaseSelection, false, -1, 0, Vector2.Zero, ""));
            menuitems[1].Actions[3].Add(new GameMenuItemAction(menuitems[1], GameMenuActionType.MovePreferenceSetting, false, 0, 0, Vector2.Zero, "JemSet"));

            // Both volume displays are built with the same frame table as the option menu's. They
            // belong to scenemenu and sit at x 740, to the right of their items.
            GameMenuPreferenceSettingsDisplay effectsvolumedisplay = new GameMenuPreferenceSettingsDisplay(scene, scenemenu, PreferenceSettingsType.SoundEffectsVolumeLevel, "Images\\Jemboree\\numbers", new IVector2(3, 4), new int[12][] { new int[] { 9 }, new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 }, new int[] { 5 }, new int[] { 6 }, new int[] { 7 }, new int[] { 8 }, new int[] { 10 }, new int[] { 11 } }, 1, new Vector2(740, -65), 10);

            menuitems[2] = new GameMenuItem(scenemenu, "Images\\Jemboree\\pauseMenuOptionMusicVolume", new IVector2(1, 5), new int[5][] { new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 } }, 1, new Vector2(0, 75), 10);

            menuitems[2].Actions[0].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.Play,false, rand.Next(1, 5), 0, Vector2.Zero, ""));
            menuitems[2].Actions[0].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.ChangeScale, false,0,0, new Vector2(1.2f), ""));

            menuitems[2].Actions[4].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
            menuitems[2].Actions[4].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.ChangeScale, false, 0, 0, new Vector2(1), ""));

            menuitems[2].Actions[2].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.ChangeMusicVolume, false, 1, 0, Vector2.Zero, ""));
            menuitems[2].Actions[3].Add(new GameMenuItemAction(menuitems[2], GameMenuActionType.ChangeMusicVolume, false, -1, 0, Vector2.Zero, ""));

            GameMenuPreferenceSettingsDisplay musicvolumedisplay = new GameMenuPreferenceSettingsDisplay(scene, scenemenu, PreferenceSettingsType.MusicVolumeLevel, "Images\\Jemboree\\numbers", new IVector2(3, 4), new int[12][] { new int[] { 9 }, new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 }, new int[] { 5 }, new int[] { 6 }, new int [] {7}, new int[] { 8 }, new int[] { 10 }, new int[] { 11 } }, 1, new Vector2(740, 85), 10);

            // Only the image differs between the two variants. Position and animation are the
            // same.
            if (ActionDirectiveBool)
            {
                menuitems[3] = new GameMenuItem(scenemenu, "Images\\Jemboree\\pauseMenuOptionMainMenu", new IVector2(1, 5), new int[5][] { new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 } }, 1, new Vector2(0, 225), 10);
            }
            else
            {
                menuitems[3] = new GameMenuItem(scenemenu, "Images\\Jemboree\\pauseMenuOptionMainMenuTimeAttack", new IVector2(1, 5), new int[5][] { new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 } }, 1, new Vector2(0, 225), 10);

            }
            menuitems[3].Actions[0].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.Play,false, rand.Next(1, 5), 0, Vector2.Zero, ""));
            menuitems[3].Actions[0].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.ChangeScale, false, 0, 0, new Vector2(1.2f), ""));


            menuitems[3].Actions[4].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.Play, false, 0, 0, Vector2.Zero, ""));
            menuitems[3].Actions[4].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.ChangeScale, false, 0, 0, new Vector2(1), ""));

            // These two actions are added before the shared ones below, so in the true case the
            // index-1 list begins with the jump to "JemboreeGame" and ExitToStartingMenu.
            if (ActionDirectiveBool)
            {
                menuitems[3].Actions[1].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.JumpToScene, true, 0, 0, Vector2.Zero, "JemboreeGame"));
                menuitems[3].Actions[1].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.ExitToStartingMenu));
            }

            // The shared ending jumps to the main menu script scene for the alpha player, then
            // exits both "JemboreeGame" and this pause scene. The pause overlay and the game
            // underneath are both left.
            menuitems[3].Actions[1].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.JumpToNewGameScriptScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "JemboreeMainMenu"));
            menuitems[3].Actions[1].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.ExitToScene, false, 0, 0, Vector2.Zero, "JemboreeGame"));
            menuitems[3].Actions[1].Add(new GameMenuItemAction(menuitems[3], GameMenuActionType.ExitToScene, false, 0, 0, Vector2.Zero, "JemboreePauseMenu"));

            // Primes the Continue item. Its random Play value and 1.2 scale are applied before the
            // menu becomes active.
            foreach (GameMenuItemAction action in menuitems[0].Actions[0])
            {
                action.Act(PlayerManager.PlayerAlpha);
            }
            scenemenu.Active = true;


            PlayerManager.PlayerAlpha.AddActiveScene(scene);

            //Used for transition loading
            scene.Process();
        }


        /// <summary>
        /// Creates a new Zen game scene
        /// </summary>
        public void SceneJemboreeZenGameNew()
        {

            // The three game scenes use the parameterless Scene constructor, while both menus pass
            // ScenePlacementType.Top. All three game scenes share the name "JemboreeGame", which
            // the pause menu exits by that name.
            Scene scene = new Scene();
            Camera2D camera01 = new Camera2D(scene);
            scene.Cameras.Add(camera01);
            scene.Name = "JemboreeGame";

            // Restores full music volume after the pause and high-score scenes set it to 50.
            AudioManager.SetGlobalMusicVolume(100);

            Image Background01 = new Image(scene, "Images\\Jemboree\\background01", Vector2.Zero);
            Background01.Layer = -100;

            // The Zen and Time Attack controllers get identical arguments apart from the game
            // type: IVector2(8), a Normal board and position (290, 28).
            JemboreeController jemboree = new JemboreeController(scene, JemboreeGameType.Zen, new IVector2(8), JemboreeBoardType.Normal, new Vector2(290, 28));




            PlayerManager.PlayerAlpha.AddActiveScene(scene);

            //Used for transition loading
            scene.Process();
        }

        /// <summary>
        /// Sets up the same scene as the Zen game with the TimeAttack game type and adds a timer
        /// gauge, and does not call scene.Process before returning.
        /// </summary>
        public void SceneJemboreeTimeAttackGameNew()
        {

            Scene scene = new Scene();
            Camera2D camera01 = new Camera2D(scene);
            scene.Cameras.Add(camera01);
            scene.Name = "JemboreeGame";

            AudioManager.SetGlobalMusicVolume(100);
            
            Image Background01 = new Image(scene, "Images\\Jemboree\\background01", Vector2.Zero);
            Background01.Layer = -100;

            JemboreeController jemboree = new JemboreeController(scene, JemboreeGameType.TimeAttack, new IVector2(8), JemboreeBoardType.Normal, new Vector2(290, 28));

            int[][] gaugeFrames = new int[1][];
            // Three fill image names are paired in order with the three values 70, 30 and 0 in the
            // List<int>. Both sets of frames reuse the same gaugeFrames array.
            TimerBarGauge timer = new TimerBarGauge(scene, "Images\\Jemboree\\gaugeOutline", new Vector2(-410, 138), "Images\\Jemboree\\gauge", new IVector2(1), gaugeFrames, 1, false, new List<string>{"Images\\Jemboree\\gaugeFill", "Images\\Jemboree\\gaugeFill2", "Images\\Jemboree\\gaugeFill3" }, new IVector2(1), gaugeFrames, 1, true, new List<int>{70, 30, 0}, true, 20, 580, 50, 4, 1, 1);
            timer.Scale = new Vector2(.920F, 1);
            // The gauge is linked to the controller through its Timer property after the
            // controller has been constructed.
            jemboree.Timer = timer;

            PlayerManager.PlayerAlpha.AddActiveScene(scene);
        }

        /// <summary>
        /// Shows a loaded game with the same fading black overlay as the main menu, then builds the
        /// controller from the saved data.
        /// </summary>
        public void SceneJemboreeLoadGame()
        {

            Scene scene = new Scene();
            Camera2D camera01 = new Camera2D(scene);
            scene.Cameras.Add(camera01);
            scene.Name = "JemboreeGame";

            AudioManager.SetGlobalMusicVolume(100);

            Image blackOverlay = new Image(scene, "Images\\Jemboree\\blackOverlay", Vector2.Zero, 0, new Vector2(10));
            blackOverlay.Layer = 100;
            blackOverlay.Effects.Add(ImageEffectCreator.LinearFade(blackOverlay, true, .025f, 0));

            Image Background01 = new Image(scene, "Images\\Jemboree\\background01", Vector2.Zero);
            Background01.Layer = -100;

            //this is to avoid file lock conflicts. I know it's a bit redundant and uses unnecessary memory, but
            //it works

            JemboreeData data = new JemboreeData();
            // Loading is retried until it returns a non-null game. Each caught exception counts
            // one attempt. Failures 1 to 99 are swallowed and the call is repeated at once, with
            // no delay between tries.
            JemboreeGameData savedGame = null;
            int loadAttempts = 0;
            while (savedGame == null)
            {
                try
                {
                    savedGame = data.LoadJemboreeGame();
                }
                catch
                {
                    savedGame = null;
                    // The 100th failure rethrows. A bare throw keeps the original exception and
                    // its stack trace.
                    if (++loadAttempts >= 100)
                    {
                        throw;
                    }
                }
            }

            // This controller overload takes the loaded JemboreeGameData in place of the game
            // type, board size, board type and position.
            JemboreeController jemboree = new JemboreeController(scene, savedGame);






            PlayerManager.PlayerAlpha.AddActiveScene(scene);

            //Used for transition loading
            scene.Process();
        }

        /// <summary>
        /// Builds the high-score screen at music volume 50, with a B-button directive that exits to
        /// "JemboreeMainMenu".
        /// </summary>
        public void SceneJemboreeHighScore()
        {

            Scene scene = new Scene();
            Camera2D camera01 = new Camera2D(scene);
            scene.Cameras.Add(camera01);
            scene.Name = "JemboreeHighScore";
            AudioManager.SetGlobalMusicVolume(50);

            Image Background01 = new Image(scene, "Images\\Jemboree\\background01", Vector2.Zero);
            Background01.Layer = -100;

            Image mainlogoimage = new Image(scene, "Images\\Jemboree\\highScores", new Vector2(0, -400));
            mainlogoimage.Layer = 100;

            // Score lists 0 and 1 are both sorted before the display is created. Two title images
            // are then passed, Zen first and Time Attack second.
            MRPG.HighScore.LocalHighScore.SortHighScoreList(0, 0);
            MRPG.HighScore.LocalHighScore.SortHighScoreList(1, 0);
            List<string> inputimagenames = new List<string>();
            inputimagenames.Add("Images\\Jemboree\\highScoreTitleZen");
            inputimagenames.Add("Images\\Jemboree\\highScoreTitleTimeAttack");

            // The same font asset is passed for both font arguments.
            MRPG.HighScore.HighScoreScreenScoreDisplay highScoreDisplay = new MRPG.HighScore.HighScoreScreenScoreDisplay(scene, inputimagenames, "FontImages\\Jemboree\\HighScoreFont", "FontImages\\Jemboree\\HighScoreFont", 10, 0, Vector2.Zero, new Vector2(0, -320), new Vector2(0, 60), new Vector2(-700, 0), new Vector2(700, 0));

            //change highscore display
            Image changedisplayimage = new Image(scene, "Images\\Jemboree\\changeHighScoreDisplay", new Vector2(-360, 410));
            // B exits this scene to "JemboreeMainMenu". The image created before it is only a
            // picture and has no input of its own.
            ExitScreenDirective exitscreen = new ExitScreenDirective(scene, "JemboreeHighScore", "JemboreeMainMenu", false, Buttons.B, "Images\\Jemboree\\menuBack", new Vector2(660, 410), 0, Vector2.One);
            
            
            
            
            PlayerManager.PlayerAlpha.AddActiveScene(scene);

            //Used for transition loading
            scene.Process();
        }


        /// <summary>
        /// Builds one half of a pair of help screens. B exits to "JemboreeMainMenu" and A switches
        /// to "JemboreeControls", whose scene does the reverse.
        /// </summary>
        public void SceneJemboreeHowToPlay()
        {

            Scene scene = new Scene();
            Camera2D camera01 = new Camera2D(scene);
            scene.Cameras.Add(camera01);
            scene.Name = "JemboreeHowToPlay";

            Image Background01 = new Image(scene, "Images\\Jemboree\\helpScreen", Vector2.Zero);
            Background01.Layer = -100;

            ExitScreenDirective exitscreen = new ExitScreenDirective(scene, "JemboreeHowToPlay", "JemboreeMainMenu", false, Buttons.B, "Images\\Jemboree\\helpMenuControlsButton", new Vector2(600, 410), 0, Vector2.One);
            // Only the button, target scene and position (4000, 4000) differ from the B directive.
            // It reuses the same button image.
            ExitScreenDirective exitscreentwo = new ExitScreenDirective(scene, "JemboreeHowToPlay", "JemboreeControls", false, Buttons.A, "Images\\Jemboree\\helpMenuControlsButton", new Vector2(4000, 4000), 0, Vector2.One);

            PlayerManager.PlayerAlpha.AddActiveScene(scene);

            // Process runs 11 times (a = 0 to 10) without ResetProcess, unlike the main menu loop.
            for (int a = 0; a <= 10; a++)
            {
                scene.Process();
            }
        }

        /// <summary>
        /// Mirrors SceneJemboreeHowToPlay: B exits to "JemboreeMainMenu" and A switches back to
        /// "JemboreeHowToPlay". Changes to one help screen's directives usually need the same
        /// change here.
        /// </summary>
        public void SceneJemboreeControls()
        {

            Scene scene = new Scene();
            Camera2D camera01 = new Camera2D(scene);
            scene.Cameras.Add(camera01);
            scene.Name = "JemboreeControls";
            Image Background01 = new Image(scene, "Images\\Jemboree\\helpScreen2", Vector2.Zero);
            Background01.Layer = -100;

            ExitScreenDirective exitscreen = new ExitScreenDirective(scene, "JemboreeControls", "JemboreeMainMenu", false, Buttons.B, "Images\\Jemboree\\helpMenuHowToPlayButton", new Vector2(600, 410), 0, Vector2.One);
            ExitScreenDirective exitscreentwo = new ExitScreenDirective(scene, "JemboreeControls", "JemboreeHowToPlay", false, Buttons.A, "Images\\Jemboree\\helpMenuHowToPlayButton", new Vector2(4000, 4000), 0, Vector2.One);
            
            PlayerManager.PlayerAlpha.AddActiveScene(scene);

            for (int a = 0; a <= 10; a++)
            {
                scene.Process();
            }
        }


        #endregion

    }
}
