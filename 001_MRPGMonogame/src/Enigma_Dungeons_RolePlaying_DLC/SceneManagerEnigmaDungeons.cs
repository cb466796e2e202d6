/*
 * Sets up the Enigma Dungeons entry points: a start routine that queues the next scene and the
 * world map scene with its dungeon menu. EnigmaDungeonsStartGame reads the "Dungeon 01 - Level 10"
 * contingent and queues either the world map or the first dungeon for PlayerAlpha.
 * EnigmaDungeonsWorldMap builds a scene with a camera, music, backdrop, an exit screen bound to B,
 * and a wrapping menu of six dungeon items plus two arrow cursors and a hero sprite. The sixth
 * item is made conditionally selectable unless all five earlier level 10 contingents report Is()
 * as true, and the finished scene is then attached to PlayerAlpha.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using MRPG;
using MRPG.GUI;
using GUI = MRPG.GUI;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        public void EnigmaDungeonsStartGame()
        {
            // The cast throws if the named data is not a Contingent, and member access fails if
            // the search returns null; this check reads cBool directly, while the world map below
            // calls Is().
            if (((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 10")).cBool == true)
            {
                // Both branches build the same one-player list and one starting position 0; they
                // differ only in the scene name passed to SceneToLoad.
                List<Player> players = new List<Player>();
                players.Add(PlayerManager.PlayerAlpha);
                List<int> startingPositions = new List<int>();
                startingPositions.Add(0);

                SceneToLoad s = new SceneToLoad("EnigmaDungeonsWorldMap", players, startingPositions, true);
                // The scene is only appended to GameManager.ScenesToLoad here; nothing in this
                // method loads it.
                GameManager.ScenesToLoad.Add(s);
            }

            else
            {
                List<Player> players = new List<Player>();
                players.Add(PlayerManager.PlayerAlpha);
                List<int> startingPositions = new List<int>();
                startingPositions.Add(0);

                // Taken when the first dungeon's level 10 flag is false, so a new game goes
                // straight into dungeon 01 instead of the map.
                SceneToLoad s = new SceneToLoad("EnigmaDungeonsDungeon01", players, startingPositions, true);
                GameManager.ScenesToLoad.Add(s);
            }
        }

        public void EnigmaDungeonsWorldMap()
        {
            Scene scene = new Scene(ScenePlacementType.FullScreenCentreCameraBounds);
            Camera2D camera = new Camera2D(scene, CameraScreenPosition.Full);
            scene.Cameras.Add(camera);
            // "WorldMap" is the same string passed to ExitScreenDirective and to every ExitMenu
            // action below, so renaming it means changing all of them together.
            scene.Name = "WorldMap";

            AudioManager.PlayMusic("Elemental");

            // The dialogue strip sits 400 units down on layer 0, while the full map image is
            // carried by the exit directive at the origin on layer -100.
            Image backdrop = new Image(scene, @"Images\\Enigma Dungeons\\worldMapDialogue", new Vector2(0, 400), 0, new Vector2(1.0f, 1.0f));
            backdrop.Layer = 0;

            // Pressing B leaves "WorldMap" for "EnigmaDungeonsMainMenu", using the full world map
            // image as the directive's picture.
            ExitScreenDirective exitScreen = new ExitScreenDirective(scene, "WorldMap", "EnigmaDungeonsMainMenu", false, Buttons.B, @"Images\\Enigma Dungeons\\worldMap", Vector2.Zero, 0, Vector2.One);
            exitScreen.Layer = -100;

            List<Player> p = new List<Player>();
            p.Add(PlayerManager.PlayerAlpha);
            // Only PlayerAlpha drives this menu; the menu is placed at (400, -40).
            GUI.GameMenu worldMapMenu = new GUI.GameMenu(scene, p, new Vector2(400, -40));
            worldMapMenu.Wrap = true;

            // All six items share one sheet of IVector2(1, 6) frames and differ only in the frame
            // index (0 to 5) and the y position, which steps by 100 from -250 to 250.
            GUI.GameMenuItem dungeon1 = new GUI.GameMenuItem(worldMapMenu, @"Images\\Enigma Dungeons\\dungeonMenuitems", new IVector2(1, 6), new int[][] { new int[] { 0 } }, 1, new Vector2(0, -250), 10);
            // The two x values of ±234 at y -250 are the starting positions given to leftCursor
            // and rightCursor below, so editing them separately puts the arrows off the first item
            // at startup.
            dungeon1.Actions[0].Add(new GUI.GameMenuItemAction(dungeon1, GUI.GameMenuActionType.Activate, true, 0, 20, new Vector2(-234, -250), ""));
            dungeon1.Actions[0].Add(new GUI.GameMenuItemAction(dungeon1, GUI.GameMenuActionType.Activate, true, 1, 20, new Vector2(234, -250), ""));
            // (-1020, 200) is heroSprite's starting position; each item gives a different point
            // here, such as (-930, -30) for dungeon2, with a value of 2000 where the arrows use
            // 20.
            dungeon1.Actions[0].Add(new GUI.GameMenuItemAction(dungeon1, GUI.GameMenuActionType.Activate, true, 2, 2000, new Vector2(-1020, 200), ""));
            // Actions[1] holds, in order, loading the dungeon scene for the alpha player, closing
            // the "WorldMap" menu, and resetting the callback.
            dungeon1.Actions[1].Add(new GUI.GameMenuItemAction(dungeon1, GUI.GameMenuActionType.LoadScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsDungeon01"));
            dungeon1.Actions[1].Add(new GUI.GameMenuItemAction(dungeon1, GUI.GameMenuActionType.ExitMenu, false, 0, 0, Vector2.Zero, "WorldMap"));
            dungeon1.Actions[1].Add(new GUI.GameMenuItemAction(dungeon1, GUI.GameMenuActionType.ResetCallback));

            GUI.GameMenuItem dungeon2 = new GUI.GameMenuItem(worldMapMenu, @"Images\\Enigma Dungeons\\dungeonMenuitems", new IVector2(1, 6), new int[][] { new int[] { 1} }, 1, new Vector2(0, -150), 10);
            dungeon2.Actions[0].Add(new GUI.GameMenuItemAction(dungeon2, GUI.GameMenuActionType.Activate, true, 0, 20, new Vector2(-240, -150), ""));
            dungeon2.Actions[0].Add(new GUI.GameMenuItemAction(dungeon2, GUI.GameMenuActionType.Activate, true, 1, 20, new Vector2(240, -150), ""));
            dungeon2.Actions[0].Add(new GUI.GameMenuItemAction(dungeon2, GUI.GameMenuActionType.Activate, true, 2, 2000, new Vector2(-930, -30), ""));
            dungeon2.Actions[1].Add(new GUI.GameMenuItemAction(dungeon2, GUI.GameMenuActionType.LoadScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsDungeon02"));
            dungeon2.Actions[1].Add(new GUI.GameMenuItemAction(dungeon2, GUI.GameMenuActionType.ExitMenu, false, 0, 0, Vector2.Zero, "WorldMap"));
            dungeon2.Actions[1].Add(new GUI.GameMenuItemAction(dungeon2, GUI.GameMenuActionType.ResetCallback));

            GUI.GameMenuItem dungeon3 = new GUI.GameMenuItem(worldMapMenu, @"Images\\Enigma Dungeons\\dungeonMenuitems", new IVector2(1, 6), new int[][] { new int[] { 2} }, 1, new Vector2(0, -50), 10);
            dungeon3.Actions[0].Add(new GUI.GameMenuItemAction(dungeon3, GUI.GameMenuActionType.Activate, true, 0, 20, new Vector2(-380, -50), ""));
            dungeon3.Actions[0].Add(new GUI.GameMenuItemAction(dungeon3, GUI.GameMenuActionType.Activate, true, 1, 20, new Vector2(380, -50), ""));
            dungeon3.Actions[0].Add(new GUI.GameMenuItemAction(dungeon3, GUI.GameMenuActionType.Activate, true, 2, 2000, new Vector2(-1040, -140), ""));
            dungeon3.Actions[1].Add(new GUI.GameMenuItemAction(dungeon3, GUI.GameMenuActionType.LoadScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsDungeon03"));
            dungeon3.Actions[1].Add(new GUI.GameMenuItemAction(dungeon3, GUI.GameMenuActionType.ExitMenu, false, 0, 0, Vector2.Zero, "WorldMap"));
            dungeon3.Actions[1].Add(new GUI.GameMenuItemAction(dungeon3, GUI.GameMenuActionType.ResetCallback));

            GUI.GameMenuItem dungeon4 = new GUI.GameMenuItem(worldMapMenu, @"Images\\Enigma Dungeons\\dungeonMenuitems", new IVector2(1, 6), new int[][] { new int[] { 3} }, 1, new Vector2(0, 50), 10);
            dungeon4.Actions[0].Add(new GUI.GameMenuItemAction(dungeon4, GUI.GameMenuActionType.Activate, true, 0, 20, new Vector2(-250, 50), ""));
            dungeon4.Actions[0].Add(new GUI.GameMenuItemAction(dungeon4, GUI.GameMenuActionType.Activate, true, 1, 20, new Vector2(250, 50), ""));
            dungeon4.Actions[0].Add(new GUI.GameMenuItemAction(dungeon4, GUI.GameMenuActionType.Activate, true, 2, 2000, new Vector2(-800, 250), ""));
            dungeon4.Actions[1].Add(new GUI.GameMenuItemAction(dungeon4, GUI.GameMenuActionType.LoadScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsDungeon04"));
            dungeon4.Actions[1].Add(new GUI.GameMenuItemAction(dungeon4, GUI.GameMenuActionType.ExitMenu, false, 0, 0, Vector2.Zero, "WorldMap"));
            dungeon4.Actions[1].Add(new GUI.GameMenuItemAction(dungeon4, GUI.GameMenuActionType.ResetCallback));

            GUI.GameMenuItem dungeon5 = new GUI.GameMenuItem(worldMapMenu, @"Images\\Enigma Dungeons\\dungeonMenuitems", new IVector2(1, 6), new int[][] { new int[] { 4 } }, 1, new Vector2(0, 150), 10);
            dungeon5.Actions[0].Add(new GUI.GameMenuItemAction(dungeon5, GUI.GameMenuActionType.Activate, true, 0, 20, new Vector2(-400, 150), ""));
            dungeon5.Actions[0].Add(new GUI.GameMenuItemAction(dungeon5, GUI.GameMenuActionType.Activate, true, 1, 20, new Vector2(400, 150), ""));
            dungeon5.Actions[0].Add(new GUI.GameMenuItemAction(dungeon5, GUI.GameMenuActionType.Activate, true, 2, 2000, new Vector2(-600, -40), ""));
            dungeon5.Actions[1].Add(new GUI.GameMenuItemAction(dungeon5, GUI.GameMenuActionType.LoadScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsDungeon05"));
            dungeon5.Actions[1].Add(new GUI.GameMenuItemAction(dungeon5, GUI.GameMenuActionType.ExitMenu, false, 0, 0, Vector2.Zero, "WorldMap"));
            dungeon5.Actions[1].Add(new GUI.GameMenuItemAction(dungeon5, GUI.GameMenuActionType.ResetCallback));

            GUI.GameMenuItem dungeon6 = new GUI.GameMenuItem(worldMapMenu, @"Images\\Enigma Dungeons\\dungeonMenuitems", new IVector2(1, 6), new int[][] { new int[] { 5} }, 1, new Vector2(0, 250), 10);
            dungeon6.Actions[0].Add(new GUI.GameMenuItemAction(dungeon6, GUI.GameMenuActionType.Activate, true, 0, 20, new Vector2(-270, 250), ""));
            dungeon6.Actions[0].Add(new GUI.GameMenuItemAction(dungeon6, GUI.GameMenuActionType.Activate, true, 1, 20, new Vector2(270, 250), ""));
            dungeon6.Actions[0].Add(new GUI.GameMenuItemAction(dungeon6, GUI.GameMenuActionType.Activate, true, 2, 2000, new Vector2(-576, -286), ""));
            // Only dungeon6 adds an entry to Actions[5], an ExecutionTimer with a value of 0.5.
            dungeon6.Actions[5].Add(new GUI.GameMenuItemAction(dungeon6, GUI.GameMenuActionType.ExecutionTimer, true, 0, 0.5f, Vector2.Zero, ""));
            dungeon6.Actions[1].Add(new GUI.GameMenuItemAction(dungeon6, GUI.GameMenuActionType.LoadScene, false, (int)PlayerManager.AlphaPlayer, 0, Vector2.Zero, "EnigmaDungeonsDungeon06"));
            dungeon6.Actions[1].Add(new GUI.GameMenuItemAction(dungeon6, GUI.GameMenuActionType.ExitMenu, false, 0, 0, Vector2.Zero, "WorldMap"));
            dungeon6.Actions[1].Add(new GUI.GameMenuItemAction(dungeon6, GUI.GameMenuActionType.ResetCallback));

            // True if any one of the five dungeons fails Is(); for example, with dungeons 01 to 04
            // cleared but 05 not, the fifth test alone makes the whole condition true and dungeon6
            // gets the Contingent1 setting.
            if (((Contingent)GameManager.SearchDataByName("Dungeon 01 - Level 10")).Is() == false
                || ((Contingent)GameManager.SearchDataByName("Dungeon 02 - Level 10")).Is() == false
                || ((Contingent)GameManager.SearchDataByName("Dungeon 03 - Level 10")).Is() == false
                || ((Contingent)GameManager.SearchDataByName("Dungeon 04 - Level 10")).Is() == false
                || ((Contingent)GameManager.SearchDataByName("Dungeon 05 - Level 10")).Is() == false)
            {
                dungeon6.SelectabilityType = GUI.GameMenuSelectabilityDependancyType.Contingent1;
                // SetSelectable is called after the selectability type changes, so the item's
                // state reflects the Contingent1 setting rather than its default.
                dungeon6.SetSelectable();
            }



            // Items are scaled to 0.8 after their actions are built; the arrow cursors get the
            // same scale further down, while the hero sprite keeps its full size.
            dungeon1.Scale = new Vector2(0.8f);
            dungeon2.Scale = new Vector2(0.8f);
            dungeon3.Scale = new Vector2(0.8f);
            dungeon4.Scale = new Vector2(0.8f);
            dungeon5.Scale = new Vector2(0.8f);
            dungeon5.Scale = new Vector2(0.8f);
            dungeon6.Scale = new Vector2(0.8f);

            // The arrows use frames 0 and 1 of a two-frame sheet and start at the first item's x
            // of ±234.
            GUI.GameMenuCursor leftCursor = new GUI.GameMenuCursor(worldMapMenu, @"Images\\Enigma Dungeons\\mainMenuSelectionArrows", new IVector2(2, 1), new int[][] { new int[] { 0 } }, 1, true, new Vector2(-234, -250), 20);
            leftCursor.Effects.Add(ImageEffectCreator.PositionXWave(leftCursor, 0, 0.06f, 10));
            GUI.GameMenuCursor rightCursor = new GUI.GameMenuCursor(worldMapMenu, @"Images\\Enigma Dungeons\\mainMenuSelectionArrows", new IVector2(2, 1), new int[][] { new int[] { 1} }, 1, true, new Vector2(234, -250), 20);
            // The right arrow's wave is given a phase of Pi where the left one's is 0, so with the
            // same 0.06 and 10 settings the two move half a cycle apart.
            rightCursor.Effects.Add(ImageEffectCreator.PositionXWave(rightCursor, MathHelper.Pi, 0.06f, 10));
            // The hero uses an 8 by 8 frame sheet cycling frames 2, 10, 2, 18, on layer 10000,
            // well above every other layer set in this scene.
            GUI.GameMenuCursor heroSprite = new GUI.GameMenuCursor(worldMapMenu, @"Images\\Enigma Dungeons\\hero", new IVector2(8), new int[][] { new int[] { 2, 10, 2, 18 } }, 8, false, new Vector2(-1020, 200), 10000);
            heroSprite.Animation.Play();


            leftCursor.Scale = new Vector2(0.8f);
            rightCursor.Scale = new Vector2(0.8f);

            // Activating the menu comes after every item and cursor has been added to it.
            worldMapMenu.Active = true;

            foreach (GUI.GameMenuItem g in worldMapMenu.MenuItems)
            {
                // Each item's animation is played from frame 0 with the second argument true.
                g.Animation.Play(0, true);
            }

            // Attaching the scene to PlayerAlpha is the last step, after the menu and cursors are
            // fully set up.
            PlayerManager.PlayerAlpha.AddActiveScene(scene);

        }
    }
}
