/*
 * Builds the pause menu scene for the dungeon puzzle mode: an isolated scene with a full-screen
 * camera, two overlay images, seven invisible menu items, an arrow cursor and three preference
 * bars. Each item's behaviour lives in its action lists: index 0 moves the cursor to that item's
 * row, index 1 holds the confirm steps, and indexes 2 and 3 hold adjustments of opposite sign. The
 * restart and exit items build scene names from the RoguePuzzleController found among the game
 * objects, so that controller must exist before this method runs. The menu is activated last and
 * the scene is handed to the first player.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using MRPG;
using MRPG.GUI;
using System.Collections.Generic;
using Microsoft.Xna.Framework.GamerServices;
using System.Linq;
using MRPG.RoguePuzzle;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        #region Describe Scenes

        /// <summary>
        /// Enigma Dungeons Pause Menu
        /// </summary>
        public void EnigmaDungeonsPauseMenu()
        {
            Scene s = new Scene(ScenePlacementType.Isolated);
            Camera2D s_camera = new Camera2D(s, CameraScreenPosition.Full);
            s.Cameras.Add(s_camera);
            // Scene Name
            s.Name = "EnigmaDungeonsPauseMenu";

            Image pauseMenu = new Image(s, "Images\\\\Enigma Dungeons\\\\pauseMenu", Vector2.Zero, 0, Vector2.One);
            Image pauseMenuHelp = new Image(s, "Images\\\\Enigma Dungeons\\\\pauseMenuHelpOff", Vector2.Zero, 0, Vector2.One);
            // The full pause image sits at layer 10 and the help-off image at layer 0, so the two
            // share the screen at different depths.
            pauseMenu.Layer = 10;
            pauseMenuHelp.Layer = 0;

            // With help disabled the full pause image starts hidden, which leaves only the
            // help-off image; the help item's actions later flip the image to stay in step with
            // the setting.
            if (!GameProperties.GameHelp)
            {
                pauseMenu.Visible = false;
            }

            // Only PlayerAlpha is given to the menu, so only that player drives it.
            GameMenu mainMenu = new GameMenu(s, new List<Player> {PlayerManager.PlayerAlpha});

            // Every item uses a 1x1 blank pixel, so the items are invisible and the cursor and
            // images provide what is seen; item positions run from -252 to 252 in steps of 84.
            GameMenuItem mainMenu_continue = new GameMenuItem(mainMenu, "Images\\\\Default\\\\blankPixel", new IVector2(1), new int[][] { new int[] { 0 } },1, new Vector2(0, -252), 100);
            GameMenuItem mainMenu_musicVolume = new GameMenuItem(mainMenu, "Images\\\\Default\\\\blankPixel", new IVector2(1), new int[][] { new int[] { 0 } }, 1, new Vector2(0, 0), 100);
            GameMenuItem mainMenu_soundEffectsVolume = new GameMenuItem(mainMenu, "Images\\\\Default\\\\blankPixel", new IVector2(1), new int[][] { new int[] { 0 } }, 1, new Vector2(0, 84), 100);
            GameMenuItem mainMenu_brightness = new GameMenuItem(mainMenu, "Images\\\\Default\\\\blankPixel", new IVector2(1), new int[][] { new int[] { 0 } }, 1,  new Vector2(0, 168), 100);
            GameMenuItem mainMenu_toggleHelp = new GameMenuItem(mainMenu, "Images\\\\Default\\\\blankPixel", new IVector2(1), new int[][] { new int[] { 0 } }, 1, new Vector2(0, 252), 100);
            GameMenuItem mainMenu_restartLevel = new GameMenuItem(mainMenu, "Images\\\\Default\\\\blankPixel", new IVector2(1), new int[][] { new int[] { 0 } }, 1, new Vector2(0, -168), 100);
            GameMenuItem mainMenu_exitToRoomSelect = new GameMenuItem(mainMenu, "Images\\\\Default\\\\blankPixel", new IVector2(1), new int[][] { new int[] { 0 } }, 1, new Vector2(0, -84), 100);
            mainMenu_continue.Layer = 100;
            mainMenu_restartLevel.Layer = 100;
            mainMenu_exitToRoomSelect.Layer = 100;

            mainMenu_musicVolume.Layer = 100;
            mainMenu_soundEffectsVolume.Layer = 100;
            mainMenu_brightness.Layer = 100;
            mainMenu_toggleHelp.Layer = 100;

            // The cursor starts at the continue row, y = -252, and is scaled to 0.8.
            GameMenuCursor cursor = new GameMenuCursor(mainMenu, "Images\\\\Enigma Dungeons\\\\mainMenuSelectionArrows", new IVector2(2, 1), new int[][] { new int[] { 0 } }, 1, true, new Vector2(-440, -252), 40);
            cursor.Layer = 100;
            cursor.Scale = new Vector2(0.8f);
            // Adds a horizontal wave to the arrow so it sways while idle.
            cursor.Effects.Add(ImageEffectCreator.PositionXWave(cursor, 0, 0.05f, 8));
            // The cursor targets do not follow the items' own positions: the arrow rows run
            // continue -252, music -168, sound -84, brightness 0, help 84, restart 168, exit 252.
            mainMenu_continue.Actions[0].Add(new GameMenuItemAction(mainMenu_continue, GameMenuActionType.MoveImageCursor, true, 0, 0, new Vector2(-440, -252)));
            mainMenu_musicVolume.Actions[0].Add(new GameMenuItemAction(mainMenu_musicVolume, GameMenuActionType.MoveImageCursor, true, 0, 0, new Vector2(-440, -168)));
            mainMenu_soundEffectsVolume.Actions[0].Add(new GameMenuItemAction(mainMenu_soundEffectsVolume, GameMenuActionType.MoveImageCursor, true, 0, 0, new Vector2(-440, -84)));
            mainMenu_brightness.Actions[0].Add(new GameMenuItemAction(mainMenu_brightness, GameMenuActionType.MoveImageCursor, true, 0, 0, new Vector2(-440, 0)));
            mainMenu_toggleHelp.Actions[0].Add(new GameMenuItemAction(mainMenu_toggleHelp, GameMenuActionType.MoveImageCursor, true, 0, 0, new Vector2(-440, 84)));
            mainMenu_exitToRoomSelect.Actions[0].Add(new GameMenuItemAction(mainMenu_exitToRoomSelect, GameMenuActionType.MoveImageCursor, true, 0, 0, new Vector2(-440, 252)));
            mainMenu_restartLevel.Actions[0].Add(new GameMenuItemAction(mainMenu_restartLevel, GameMenuActionType.MoveImageCursor, true, 0, 0, new Vector2(-440, 168)));

            // Continue unpauses, removes this scene by the name set above, then toggles the menu
            // off; the name string must match s.Name or the removal finds nothing.
            mainMenu_continue.Actions[1].Add(new GameMenuItemAction(mainMenu_continue, GameMenuActionType.TogglePause));
            mainMenu_continue.Actions[1].Add(new GameMenuItemAction(mainMenu_continue, GameMenuActionType.RemoveScene, true, 0, 0, Vector2.Zero, "EnigmaDungeonsPauseMenu"));
            mainMenu_continue.Actions[1].Add(new GameMenuItemAction(mainMenu_continue, GameMenuActionType.ToggleMenuActive));

            // Music and sound effects items take +5 and -5 on indexes 2 and 3, while brightness
            // takes +1 and -1.
            mainMenu_musicVolume.Actions[2].Add(new GameMenuItemAction(mainMenu_musicVolume, GameMenuActionType.WaveJump, true, 5));
            mainMenu_musicVolume.Actions[3].Add(new GameMenuItemAction(mainMenu_musicVolume, GameMenuActionType.WaveJump, true, -5));

            mainMenu_soundEffectsVolume.Actions[2].Add(new GameMenuItemAction(mainMenu_soundEffectsVolume, GameMenuActionType.WaveTilt, true, 5));
            mainMenu_soundEffectsVolume.Actions[3].Add(new GameMenuItemAction(mainMenu_soundEffectsVolume, GameMenuActionType.WaveTilt, true, -5));

            mainMenu_brightness.Actions[2].Add(new GameMenuItemAction(mainMenu_brightness, GameMenuActionType.ChangeBrightness, true, 1));
            mainMenu_brightness.Actions[3].Add(new GameMenuItemAction(mainMenu_brightness, GameMenuActionType.ChangeBrightness, true, -1));

            // The help item runs the same pair on indexes 1, 2 and 3, so any of those inputs
            // toggles help and then changes the full pause image's visibility.
            mainMenu_toggleHelp.Actions[1].Add(new GameMenuItemAction(mainMenu_toggleHelp, GameMenuActionType.ToggleHelp));
            mainMenu_toggleHelp.Actions[1].Add(new GameMenuItemAction(mainMenu_toggleHelp, GameMenuActionType.TurnVisibleAlpha, pauseMenu, true, 0));
            mainMenu_toggleHelp.Actions[2].Add(new GameMenuItemAction(mainMenu_toggleHelp, GameMenuActionType.ToggleHelp));
            mainMenu_toggleHelp.Actions[2].Add(new GameMenuItemAction(mainMenu_toggleHelp, GameMenuActionType.TurnVisibleAlpha, pauseMenu, true, 0));
            mainMenu_toggleHelp.Actions[3].Add(new GameMenuItemAction(mainMenu_toggleHelp, GameMenuActionType.ToggleHelp));
            mainMenu_toggleHelp.Actions[3].Add(new GameMenuItemAction(mainMenu_toggleHelp, GameMenuActionType.TurnVisibleAlpha, pauseMenu, true, 0));
            // Precondition: an object named RoguePuzzleController must be present and of that
            // type; if none is found the cast yields null and the next line throws.
            RoguePuzzleController roguePuzzleController = (RoguePuzzleController)GameManager.MRPGObject.FirstOrDefault(n => n.Name == "RoguePuzzleController");
            // Example: Dungeon 2, Level 3 gives "EnigmaDungeonsLevel02-03"; any level of 10 or
            // more gives the suffix "10".
            string sceneName = "EnigmaDungeonsLevel0" + roguePuzzleController.Dungeon + "-";
            if (roguePuzzleController.Level < 10)
            {
                sceneName += "0" + roguePuzzleController.Level;
            }
            else
            {
                sceneName += "10";
            }
            // Restart removes the current level scene and this pause scene, adds the level scene
            // back under the same name, then toggles the menu through the continue item.
            mainMenu_restartLevel.Actions[1].Add(new GameMenuItemAction(mainMenu_restartLevel, GameMenuActionType.RemoveScene, true, 0, 0, Vector2.Zero, sceneName));
            mainMenu_restartLevel.Actions[1].Add(new GameMenuItemAction(mainMenu_restartLevel, GameMenuActionType.RemoveScene, true, 0, 0, Vector2.Zero, "EnigmaDungeonsPauseMenu"));
            mainMenu_restartLevel.Actions[1].Add(new GameMenuItemAction(mainMenu_restartLevel, GameMenuActionType.AddScene, true, 0, 0, Vector2.Zero, sceneName));
            mainMenu_restartLevel.Actions[1].Add(new GameMenuItemAction(mainMenu_continue, GameMenuActionType.ToggleMenuActive));

            // Example: Dungeon 2 gives "EnigmaDungeonsDungeon02".
            string dungeonSceneName = "EnigmaDungeonsDungeon0" + roguePuzzleController.Dungeon;
            // Exit removes the level and pause scenes, adds the dungeon scene, runs NextFloor with
            // "Pulse", resets the level and finally toggles the menu, in that order.
            mainMenu_exitToRoomSelect.Actions[1].Add(new GameMenuItemAction(mainMenu_exitToRoomSelect, GameMenuActionType.RemoveScene, true, 0, 0, Vector2.Zero, sceneName));
            mainMenu_exitToRoomSelect.Actions[1].Add(new GameMenuItemAction(mainMenu_exitToRoomSelect, GameMenuActionType.RemoveScene, true, 0, 0, Vector2.Zero, "EnigmaDungeonsPauseMenu"));
            mainMenu_exitToRoomSelect.Actions[1].Add(new GameMenuItemAction(mainMenu_exitToRoomSelect, GameMenuActionType.AddScene, true, 0, 0, Vector2.Zero, dungeonSceneName));
            mainMenu_exitToRoomSelect.Actions[1].Add(new GameMenuItemAction(mainMenu_exitToRoomSelect, GameMenuActionType.NextFloor, true, 0, 0, Vector2.Zero, "Pulse"));
            mainMenu_exitToRoomSelect.Actions[1].Add(new GameMenuItemAction(mainMenu_exitToRoomSelect, GameMenuActionType.ResetLevel));
            mainMenu_exitToRoomSelect.Actions[1].Add(new GameMenuItemAction(mainMenu_continue, GameMenuActionType.ToggleMenuActive));


            // The three bars attach to this same scene and read from mainMenu, with 10 as their
            // top value; their y positions of -180, -96 and -12 sit beside the cursor rows for
            // music, sound and brightness.
            Scene preferences = s;
            new GameMenuPreferenceSettingsDisplay(preferences, mainMenu, PreferenceSettingsType.MusicVolume, 10, "Images\\\\Enigma Dungeons\\\\optionsBar", new IVector2(2, 6), new int[][]{new int[] {0}, new int[]{ 1 }, new int[]{ 2 }, new int[]{ 3 }, new int[] {4}, new int[] {5}, new int[] {6}, new int[] {7}, new int[] {8}, new int[] {9}, new int[] {10}}, 1, new Vector2(60, -180), 120);
            new GameMenuPreferenceSettingsDisplay(preferences, mainMenu, PreferenceSettingsType.SoundEffectsVolume, 10, "Images\\\\Enigma Dungeons\\\\optionsBar", new IVector2(2, 6), new int[][] { new int[] { 0 }, new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 }, new int[] { 5 }, new int[] { 6 }, new int[] { 7 }, new int[] { 8 }, new int[] { 9 }, new int[] { 10 } }, 1, new Vector2(60, -96), 120);
            // Unlike the two volume bars, which list eleven single-frame entries 0 through 10, the
            // brightness bar lists ten, 1 through 10.
            new GameMenuPreferenceSettingsDisplay(preferences, mainMenu, PreferenceSettingsType.BrightnessLevel, 10, "Images\\\\Enigma Dungeons\\\\optionsBar", new IVector2(2, 6), new int[][] { new int[] { 1 }, new int[] { 2 }, new int[] { 3 }, new int[] { 4 }, new int[] { 5 }, new int[] { 6 }, new int[] { 7 }, new int[] { 8 }, new int[] { 9 }, new int[] { 10 } }, 1, new Vector2(60, -12), 120);

            // Initialize Menu
            mainMenu.CurrentSelection = 0;
            // The menu is made active only after every action list is filled, and the finished
            // scene is then added to PlayerAlpha's active scenes.
            mainMenu.Active = true;

            // Add Scene to Player
            PlayerManager.PlayerAlpha.AddActiveScene(s);

        }
        #endregion
    }
}
