/*
 * Builds the dungeon 06 room-select screen. It sets up a level scene with one full-screen camera,
 * a dimmed background and a dialogue image, a B-button exit back to the world map, and a node menu
 * of ten room nodes walked by an animated cursor. The nodes form a single chain in which each node
 * is linked to its neighbours. When triggered, a node opens its own room scene and closes this
 * one. Unlock state is read from game data looked up by name, so a node is dimmed and locked
 * unless the entry for the room before it is set. The scene is handed to PlayerAlpha only at the
 * very end, after every object on it has been created.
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
using MRPG.GUI;

namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        /// <summary>
        /// Every object below is built with Dungeon06Scene as its owner, or with the menu that
        /// belongs to it, so the scene must exist before anything else. The only outside reads are
        /// PlayerManager.PlayerAlpha and the named entries in GameManager.
        /// </summary>
        public void EnigmaDungeonsDungeon06RoomSelect()
        {
            // Defines the scene.
            Scene Dungeon06Scene;
            Dungeon06Scene = new Scene(ScenePlacementType.Level);
            Camera2D Dungeon06Camera = new Camera2D(Dungeon06Scene, CameraScreenPosition.Full);
            Dungeon06Scene.Cameras.Add(Dungeon06Camera);
            // "Dungeon06" is repeated as a literal in the exit directive and in every SceneClose
            // action below. If this name changes, all of those strings must change with it, or
            // they will name a different scene.
            Dungeon06Scene.Name = "Dungeon06";
            
            
            // Plays the music for this scene.
            AudioManager.PlayMusic("Frozen Chasm");

            // Loads the dungeon 06 image as the big menu item background.
            Image Dungeon06RoomSelectMenuPortrait = new Image(Dungeon06Scene, "Images\\Enigma Dungeons\\dungeon06LevelSelectBackground", Vector2.Zero, 0, new Vector2(2, 2));
            // Layer -100 puts the background behind the dialogue at layer 0 and the cursor at
            // layer 100. With Visibility 0.45 it is drawn at under half strength.
            Dungeon06RoomSelectMenuPortrait.Layer = -100;
            Dungeon06RoomSelectMenuPortrait.Visibility = 0.45f;

            // Placed at y 400 with a scale of one, unlike the background, which is scaled by 2 on
            // both axes.
            Image Dungeon06RoomSelectMenuDialogue = new Image(Dungeon06Scene, "Images\\Enigma Dungeons\\levelSelectDialogue", new Vector2(0, 400), 0, Vector2.One);
            Dungeon06RoomSelectMenuDialogue.Layer = 000;

            // This ExitScreenDirective is for exiting back to the world map screen.
            ExitScreenDirective Dungeon06WorldMapExit = new ExitScreenDirective(Dungeon06Scene, "Dungeon06", "EnigmaDungeonsWorldMap", false, Buttons.B, "Images\\Enigma Dungeons\\exitTileDisplay", Vector2.Zero, 0, Vector2.One);
            // Leads from "Dungeon06" to "EnigmaDungeonsWorldMap" on the B button. It is kept
            // hidden with HarshStopAllMusic turned on, so it acts as an input binding rather than
            // a visible tile.
            Dungeon06WorldMapExit.Layer = -100;
            Dungeon06WorldMapExit.Visible = false;
            Dungeon06WorldMapExit.HarshStopAllMusic = true;

            // The menu receives a list holding PlayerAlpha alone, the same player that is given
            // the scene at the end.
            List<Player> Players = new List<Player>();
            Players.Add(PlayerManager.PlayerAlpha);

            // The ten items and the cursor below all take this menu as their parent.
            // SetInitialSelection and Active are applied to it only after they all exist.
            NodeMenu Dungeon06NodeMenu = new NodeMenu(Dungeon06Scene, Players, Vector2.Zero, NodeSelectionType.MoveCursorAtResetPosition);

            // Every node uses the same sheet and the same shared constructor values, differing
            // only in name, position, inner int value and links. The positions trace one path:
            // (-192,128), (-192,0), (-192,-128), (-64,-128), (64,-128), (192,-128), (192,0),
            // (192,128), (64,128), ending at (64,0). Level01 links only forward to Level02, and
            // none of the checks below ever locks it.
            NodeMenuItem Dungeon06Level01Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level01-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(-192, 128), 0, 100, 1.0f, new int[][] { new int[] { 0 } });
            Dungeon06Level01Node.SetSelectionNode(Direction.Left, "Dungeon06-Level02-Node");
            // The Movement action repeats the node's own position, here (-192,128). Moving a node
            // means changing both values. For this node it also means changing the cursor's start
            // point, which uses the same coordinates.
            Dungeon06Level01Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level01Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(-192, 128), ""));
            // Impact actions go in list order: first open "EnigmaDungeonsLevel06-01", then close
            // "Dungeon06". Room names follow the pattern EnigmaDungeonsLevel06-NN, where NN is the
            // node's number.
            Dungeon06Level01Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level01Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-01"));
            Dungeon06Level01Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level01Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            // Middle nodes carry two links, one back and one forward. Here Left goes on to Level03
            // and Right goes back to Level01, which is the node that points here with Left.
            NodeMenuItem Dungeon06Level02Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level02-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(-192, 0), 0, 100, 1.0f, new int[][] { new int[] { 13 } });
            Dungeon06Level02Node.SetSelectionNode(Direction.Left, "Dungeon06-Level03-Node");
            Dungeon06Level02Node.SetSelectionNode(Direction.Right, "Dungeon06-Level01-Node");
            Dungeon06Level02Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level02Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(-192, 0), ""));
            Dungeon06Level02Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level02Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-02"));
            Dungeon06Level02Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level02Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            NodeMenuItem Dungeon06Level03Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level03-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(-192, -128), 0, 100, 1.0f, new int[][] { new int[] { 7 } });
            // From this node the forward direction changes: first Down, later Right, Up and Left.
            // Each neighbouring pair names the other, so the chain can be walked back as well as
            // forward, and a new node must be linked from both sides.
            Dungeon06Level03Node.SetSelectionNode(Direction.Down, "Dungeon06-Level04-Node");
            Dungeon06Level03Node.SetSelectionNode(Direction.Right, "Dungeon06-Level02-Node");
            Dungeon06Level03Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level03Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(-192, -128), ""));
            Dungeon06Level03Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level03Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-03"));
            Dungeon06Level03Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level03Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            NodeMenuItem Dungeon06Level04Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level04-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(-64, -128), 0, 100, 1.0f, new int[][] { new int[] { 12 } });
            Dungeon06Level04Node.SetSelectionNode(Direction.Down, "Dungeon06-Level05-Node");
            Dungeon06Level04Node.SetSelectionNode(Direction.Up, "Dungeon06-Level03-Node");
            Dungeon06Level04Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level04Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(-64, -128), ""));
            Dungeon06Level04Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level04Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-04"));
            Dungeon06Level04Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level04Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            NodeMenuItem Dungeon06Level05Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level05-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(64, -128), 0, 100, 1.0f, new int[][] { new int[] { 12 } });
            Dungeon06Level05Node.SetSelectionNode(Direction.Down, "Dungeon06-Level06-Node");
            Dungeon06Level05Node.SetSelectionNode(Direction.Up, "Dungeon06-Level04-Node");
            Dungeon06Level05Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level05Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(64, -128), ""));
            Dungeon06Level05Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level05Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-05"));
            Dungeon06Level05Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level05Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            NodeMenuItem Dungeon06Level06Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level06-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(192, -128), 0, 100, 1.0f, new int[][] { new int[] { 6 } });
            Dungeon06Level06Node.SetSelectionNode(Direction.Right, "Dungeon06-Level07-Node");
            Dungeon06Level06Node.SetSelectionNode(Direction.Up, "Dungeon06-Level05-Node");
            Dungeon06Level06Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level06Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(192, -128), ""));
            Dungeon06Level06Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level06Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-06"));
            Dungeon06Level06Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level06Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            NodeMenuItem Dungeon06Level07Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level07-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(192, 0), 0, 100, 1.0f, new int[][] { new int[] { 13 } });
            Dungeon06Level07Node.SetSelectionNode(Direction.Right, "Dungeon06-Level08-Node");
            Dungeon06Level07Node.SetSelectionNode(Direction.Left, "Dungeon06-Level06-Node");
            Dungeon06Level07Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level07Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(192, 0), ""));
            Dungeon06Level07Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level07Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-07"));
            Dungeon06Level07Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level07Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            NodeMenuItem Dungeon06Level08Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level08-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(192, 128), 0, 100, 1.0f, new int[][] { new int[] { 5 } });
            Dungeon06Level08Node.SetSelectionNode(Direction.Up, "Dungeon06-Level09-Node");
            Dungeon06Level08Node.SetSelectionNode(Direction.Left, "Dungeon06-Level07-Node");
            Dungeon06Level08Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level08Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(192, 128), ""));
            Dungeon06Level08Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level08Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-08"));
            Dungeon06Level08Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level08Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            NodeMenuItem Dungeon06Level09Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level09-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(64, 128), 0, 100, 1.0f, new int[][] { new int[] { 4 } });
            Dungeon06Level09Node.SetSelectionNode(Direction.Left, "Dungeon06-Level10-Node");
            Dungeon06Level09Node.SetSelectionNode(Direction.Down, "Dungeon06-Level08-Node");
            Dungeon06Level09Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level09Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(64, 128), ""));
            Dungeon06Level09Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level09Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-09"));
            Dungeon06Level09Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level09Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            // This is the last node in the chain. It has only an Up link back to Level09 and no
            // onward link.
            NodeMenuItem Dungeon06Level10Node = new NodeMenuItem(Dungeon06Scene, Dungeon06NodeMenu, "Dungeon06-Level10-Node", "Images\\Enigma Dungeons\\dungeonRoomNodes", new IVector2(4), new Vector2(64, 0), 0, 100, 1.0f, new int[][] { new int[] { 1 } });
            Dungeon06Level10Node.SetSelectionNode(Direction.Up, "Dungeon06-Level09-Node");
            Dungeon06Level10Node.Actions[(int)NodeMenuItemActionCategory.Movement].Add(new NodeMenuItemAction(Dungeon06Level10Node, NodeMenuActionType.ModifyMenuCursorPosition, true, 0, 0, new Vector2(64, 0), ""));
            Dungeon06Level10Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level10Node, NodeMenuActionType.SceneChange, true, 0, 0, Vector2.Zero, "EnigmaDungeonsLevel06-10"));
            Dungeon06Level10Node.Actions[(int)NodeMenuItemActionCategory.Impact].Add(new NodeMenuItemAction(Dungeon06Level10Node, NodeMenuActionType.SceneClose, true, 0, 0, Vector2.Zero, "Dungeon06"));

            // Each check locks the node after the named level, not the named level itself. For
            // example, if "Dungeon 06 - Level 01" is not set, Level02 drops to half visibility and
            // becomes Locked. The cast throws if the entry is not a Contingent, and a null result
            // fails at Is().
            if (!((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 01")).Is())
            {
                Dungeon06Level02Node.Visibility = .50f;
                Dungeon06Level02Node.State = NodeItemState.Locked;
            }
            // Each check reads only its own entry, so locks are not cumulative. With levels 01 and
            // 03 set but 02 not, Level03 is locked while Level04 stays open.
            if (!((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 02")).Is())
            {
                Dungeon06Level03Node.Visibility = .50f;
                Dungeon06Level03Node.State = NodeItemState.Locked;
            }
            if (!((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 03")).Is())
            {
                Dungeon06Level04Node.Visibility = .50f;
                Dungeon06Level04Node.State = NodeItemState.Locked;
            }
            if (!((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 04")).Is())
            {
                Dungeon06Level05Node.Visibility = .50f;
                Dungeon06Level05Node.State = NodeItemState.Locked;
            }
            if (!((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 05")).Is())
            {
                Dungeon06Level06Node.Visibility = .50f;
                Dungeon06Level06Node.State = NodeItemState.Locked;
            }
            if (!((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 06")).Is())
            {
                Dungeon06Level07Node.Visibility = .50f;
                Dungeon06Level07Node.State = NodeItemState.Locked;
            }
            if (!((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 07")).Is())
            {
                Dungeon06Level08Node.Visibility = .50f;
                Dungeon06Level08Node.State = NodeItemState.Locked;
            }
            if (!((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 08")).Is())
            {
                Dungeon06Level09Node.Visibility = .50f;
                Dungeon06Level09Node.State = NodeItemState.Locked;
            }
            // Level10's lock depends on the level 09 entry alone. No entry for level 10 is read,
            // since no node follows it.
            if (!((Contingent)GameManager.SearchDataByName("Dungeon 06 - Level 09")).Is())
            {
                Dungeon06Level10Node.Visibility = .50f;
                Dungeon06Level10Node.State = NodeItemState.Locked;
            }

            // The cursor is built from the menu rather than the scene. Its start point (-192,128)
            // matches Level01's position and the initial selection below, so the three must be
            // kept in step. The frame list and the numbers after it are passed straight to the
            // constructor.
            NodeMenuCursor Dungeon06NodeMenuCursor = new NodeMenuCursor(Dungeon06NodeMenu, "Images\\Enigma Dungeons\\hero", new IVector2(8, 8), new int[][] { new int[] { 2, 10, 2, 18 } }, 8, false, new Vector2(-192, 128), 512);
            Dungeon06NodeMenuCursor.Visible = true;
            Dungeon06NodeMenuCursor.Layer = 100;
            // Playback is started here, when the scene is built, rather than on any later event.
            Dungeon06NodeMenuCursor.Animation.Play();

            // Sets the initial selections to the NodeMenu
            Dungeon06NodeMenu.SetInitialSelection(Dungeon06Level01Node);
            // The menu is made active only after Level01 has been chosen as the initial selection.
            Dungeon06NodeMenu.Active = true;

            // This runs last, so PlayerAlpha receives the scene only once the camera, images,
            // exit, nodes, locks and cursor are all set up.
            PlayerManager.PlayerAlpha.AddActiveScene(Dungeon06Scene);
        }
    }
}
