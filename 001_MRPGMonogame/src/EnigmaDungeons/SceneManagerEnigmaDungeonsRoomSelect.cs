/*
 * Builds the room select for dungeons 1 to 5: ten room nodes on a path around the screen, each of
 * which loads its room's level scene and unloads the select. The five public entry points pass
 * their dungeon number to one shared builder, and the level select forwards to the world map. The
 * builder sets up the scene, camera, music, pictures and an exit that leads back to the world map
 * on B. It then creates the nodes, links each one to its neighbours and locks those whose previous
 * room is not done. Finally it activates the menu for the first player.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

using MRPG;
using MRPG.GUI;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        public void EnigmaDungeonsDungeon01RoomSelect()
        {
            EnigmaDungeonsDungeonRoomSelect(1);
        }

        public void EnigmaDungeonsDungeon02RoomSelect()
        {
            EnigmaDungeonsDungeonRoomSelect(2);
        }

        public void EnigmaDungeonsDungeon03RoomSelect()
        {
            EnigmaDungeonsDungeonRoomSelect(3);
        }

        public void EnigmaDungeonsDungeon04RoomSelect()
        {
            EnigmaDungeonsDungeonRoomSelect(4);
        }

        public void EnigmaDungeonsDungeon05RoomSelect()
        {
            EnigmaDungeonsDungeonRoomSelect(5);
        }

        // The level select is the world map, where the dungeon is chosen.
        public void EnigmaDungeonsLevelSelect()
        {
            EnigmaDungeonsWorldMap();
        }

        // The room select of a dungeon, laid out as the one of dungeon 06.
        private void EnigmaDungeonsDungeonRoomSelect(int dungeon)
        {
            // Only one leading zero is added, so the name reads Dungeon01 to Dungeon09. The same
            // pattern builds the picture path, the level scene names and the saved data names
            // below.
            string dungeonName = "Dungeon0" + dungeon;

            // Defines the scene.
            Scene DungeonScene;
            DungeonScene = new Scene(ScenePlacementType.Game);
            Camera2D DungeonCamera = new Camera2D(DungeonScene, CameraScreenPosition.Full);
            DungeonScene.Cameras.Add(DungeonCamera);
            // The exit and each node's unload action refer to this scene by this name, so it must
            // equal dungeonName.
            DungeonScene.Name = dungeonName;


            // Plays the music for this scene.
            AudioManager.PlayMusic("Frozen Chasm");

            // Loads the dungeon image as the big menu item background.
            Image DungeonRoomSelectMenuPortrait = new Image(DungeonScene, "Images\\Enigma Dungeons\\dungeon0" + dungeon + "LevelSelectBackground", Vector2.Zero, 0, new Vector2(2, 2));
            DungeonRoomSelectMenuPortrait.Layer = -100;
            DungeonRoomSelectMenuPortrait.Visibility = 0.45f;

            Image DungeonRoomSelectMenuDialogue = new Image(DungeonScene, "Images\\Enigma Dungeons\\levelSelectDialogue", new Vector2(0, 400), 0, Vector2.One);
            DungeonRoomSelectMenuDialogue.Layer = 000;

            // This ExitScreenDirective is for exiting back to the world map screen.
            ExitScreenDirective DungeonWorldMapExit = new ExitScreenDirective(DungeonScene, dungeonName, "EnigmaDungeonsWorldMap", false, Buttons.B, "Images\\Enigma Dungeons\\exitTileDisplay", Vector2.Zero, 0, Vector2.One);
            DungeonWorldMapExit.Layer = -100;
            DungeonWorldMapExit.Visible = false;
            DungeonWorldMapExit.HarshStopAllMusic = true;

            List<Player> Players = new List<Player>();
            Players.Add(PlayerManager.PlayerAlpha);

            NodeMenu DungeonNodeMenu = new NodeMenu(DungeonScene, Players, Vector2.Zero, NodeSelectionType.CursorSelect);

            // Room n takes slot n - 1. For rooms 1 to 3, x stays -192 while y falls from 128 to
            // -128. For rooms 3 to 6, y stays -128 while x rises to 192. For rooms 6 to 8, x stays
            // 192 while y returns to 128. Rooms 9 and 10 step in to (64, 128) and then (64, 0).
            Vector2[] nodePositions = { new Vector2(-192, 128), new Vector2(-192, 0), new Vector2(-192, -128), new Vector2(-64, -128), new Vector2(64, -128),
                                        new Vector2(192, -128), new Vector2(192, 0), new Vector2(192, 128), new Vector2(64, 128), new Vector2(64, 0) };
            int[] nodeFrames = { 0, 13, 7, 12, 12, 6, 13, 5, 4, 1 };
            // The links turn as the ones of dungeon 06 do.
            Direction[] toNextNode = { Direction.Left, Direction.Left, Direction.Down, Direction.Down, Direction.Down, Direction.Right, Direction.Right, Direction.Up, Direction.Left };
            // Each entry reverses the matching entry of toNextNode, so entry i links room i + 2
            // back to room i + 1 and every link can be walked both ways. Both arrays hold nine
            // entries, one for each link between ten rooms.
            Direction[] toPreviousNode = { Direction.Right, Direction.Right, Direction.Up, Direction.Up, Direction.Up, Direction.Left, Direction.Left, Direction.Down, Direction.Right };

            NodeMenuItem DungeonLevel01Node = null;
            for (int level = 1; level <= 10; level++)
            {
                // Pads the level to two digits: level 7 gives "07" and level 10 gives "10". The
                // node, scene and saved data names all depend on this padding.
                string levelNumber = level.ToString("00");

                NodeMenuItem DungeonLevelNode = new NodeMenuItem(DungeonScene, DungeonNodeMenu, dungeonName + "-Level" + levelNumber + "-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), nodePositions[level - 1], 0, 100, 1.0f, new int[][] { new int[] { nodeFrames[level - 1] } });
                // The link to the next room names a node that a later pass of this loop creates.
                // Room 10 gets no next link and room 1 gets no previous link.
                if (level < 10)
                    DungeonLevelNode.SetSelectionNode(toNextNode[level - 1], dungeonName + "-Level" + (level + 1).ToString("00") + "-Node");
                // The link back uses index level - 2: room 3 uses toPreviousNode[1], the reverse
                // of the move that takes room 2 to room 3.
                if (level > 1)
                    DungeonLevelNode.SetSelectionNode(toPreviousNode[level - 2], dungeonName + "-Level" + (level - 1).ToString("00") + "-Node");
                DungeonLevelNode.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(DungeonLevelNode, NodeMenuActionType.MoveCursor, true, 0, 0, nodePositions[level - 1], ""));
                // Choosing a room loads a scene named from the dungeon and padded level, for
                // example EnigmaDungeonsLevel03-04 for dungeon 3, room 4. It then unloads this
                // room select by its name.
                DungeonLevelNode.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(DungeonLevelNode, NodeMenuActionType.LoadScene, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel0" + dungeon + "-" + levelNumber));
                DungeonLevelNode.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(DungeonLevelNode, NodeMenuActionType.UnloadScene, true, 0, 0, Vector2.Zero, dungeonName));

                // A room opens once the room before it is done.
                if (level == 1)
                    DungeonLevel01Node = DungeonLevelNode;
                else if (!((Contingent)GameManager.SearchDataByName("Dungeon 0" + dungeon + " - Level " + (level - 1).ToString("00"))).Is())
                {
                    // Room n is locked while the saved flag of room n - 1 is not set: in dungeon
                    // 2, room 5 checks "Dungeon 02 - Level 04". The data found must be a
                    // Contingent, or the cast throws. A locked node is shown at half visibility
                    // and cannot be selected. Room 1 is never locked.
                    DungeonLevelNode.Visibility = .50f;
                    DungeonLevelNode.State = NodeItemState.Unselectable;
                }
            }

            // The cursor starts at (-192, 128), the slot of room 1, which is also the initial
            // selection.
            NodeMenuCursor DungeonNodeMenuCursor = new NodeMenuCursor(DungeonNodeMenu, "Images\\Enigma Dungeons\\hero", new IVector2(8, 8), new int[][] { new int[] { 2, 10, 2, 18 } }, 8, false, new Vector2(-192, 128), 512);
            DungeonNodeMenuCursor.Visible = true;
            DungeonNodeMenuCursor.Layer = 100;
            DungeonNodeMenuCursor.Animation.Play();

            // Sets the initial selections to the NodeMenu
            DungeonNodeMenu.SetInitialSelection(DungeonLevel01Node);
            // The menu is activated only after room 1 is set as the initial selection. The loop
            // kept that node because it is the only room never locked.
            DungeonNodeMenu.Active = true;

            // The scene goes to the same first player the menu was built with.
            PlayerManager.PlayerAlpha.AddActiveScene(DungeonScene);
        }
    }
}
