/*
 * Drives a menu of NodeMenuItems linked to each other by direction, tracking only the currently
 * selected item. While Active, each Process call reads the keyboard for PlayerAlpha and reads
 * gamepads for players who are allowed, active and have this menu's scene among their active
 * scenes. It then moves the selection along the item links and finally selects the current item. A
 * NodeMenuCursor registers itself as Cursor when it is built. A current selection must exist, from
 * the constructor or SetInitialSelection, before any input arrives, because both ChangeSelection
 * and Select use it directly.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

using MRPG;
using MRPG.Input;

namespace MRPG.GUI
{
    public class NodeMenu : MRPGObject
    {
        public bool Active;
        public List<Player> PlayerAllowedInput;
        public List<NodeMenuItem> MenuItems;
        private NodeSelectionType selectionType;
        public NodeSelectionType SelectionType{ get{ return selectionType;}}
        /// <summary>
        /// The item that input acts on; only ChangeSelection, SetInitialSelection and the
        /// constructor change it.
        /// </summary>
        private NodeMenuItem CurrentSelection;
        /// <summary>
        /// Assigned by the NodeMenuCursor constructor, which sets itself here.
        /// </summary>
        public NodeMenuCursor Cursor;

        /// <summary>
        /// Screen origin of the menu; the cursor adds its relative offset to this value every
        /// frame.
        /// </summary>
        public Vector2 Position;

        // NodeMenu Constructor
        public NodeMenu(Scene s, List<Player> allowed, Vector2 position, NodeSelectionType type, List<NodeMenuItem> menuItems, NodeMenuItem currentSelection)
        {
            Owner = s;
            Position = position;
            PlayerAllowedInput = new List<Player>();
            // The caller's list object is kept by reference, so later changes to it change who may
            // steer the menu.
            PlayerAllowedInput = allowed;

            MenuItems = new List<NodeMenuItem>();
            // Also kept by reference, so items added to the caller's list afterwards appear in
            // MenuItems.
            MenuItems = menuItems;
            CurrentSelection = currentSelection;

            // Initialize the object
            Initialize();
        }

        /// <summary>
        /// Starts with an empty item list and a null selection, so SetInitialSelection has to be
        /// called before any direction or select input reaches this menu.
        /// </summary>
        public NodeMenu(Scene s, List<Player> allowed, Vector2 position, NodeSelectionType type)
            : this(s, allowed, position, type, new List<NodeMenuItem>(), null)
        {
        }

        public override void Process()
        {
            // Nothing is read while inactive, so the menu can stay in the scene without reacting
            // to input.
            if (Active)
            {
                // Menu controls

                // Keyboard controls

                // Move cursor to different menu items
                if (InputManager.KeyPressed(Microsoft.Xna.Framework.Input.Keys.Up)) { ChangeSelection(Direction.Up, PlayerManager.PlayerAlpha); }
                else if (InputManager.KeyPressed(Microsoft.Xna.Framework.Input.Keys.Down)) { ChangeSelection(Direction.Down, PlayerManager.PlayerAlpha); }
                else if (InputManager.KeyPressed(Microsoft.Xna.Framework.Input.Keys.Left)) { ChangeSelection(Direction.Left, PlayerManager.PlayerAlpha); }
                else if (InputManager.KeyPressed(Microsoft.Xna.Framework.Input.Keys.Right)) { ChangeSelection(Direction.Right, PlayerManager.PlayerAlpha); }

                // Xbox controls

                #region Controller Stuff

                foreach (Player player in PlayerManager.Players)
                {
                    // Pad input counts only for players who are in both PlayerManager.Players and
                    // PlayerAllowedInput. A player listed twice in PlayerAllowedInput is handled
                    // twice and moves twice per press. The keyboard move has already run, so a key
                    // and a pad press in the same frame give two moves.
                    foreach (Player p in PlayerAllowedInput)
                    {
                        if (player == p)
                        {
                            if (player.Active)
                            {
                                bool activeScene = false;
                                // Scenes are compared by Name rather than by reference, so any
                                // active scene of the player that shares this menu's scene name
                                // counts as a match.
                                foreach (Scene s in player.ActiveScenes)
                                {
                                    if (s.Name == Owner.Name)
                                    {
                                        activeScene = true;
                                    }
                                }

                                // Stick and d-pad map to the same moves. Because of the else-if
                                // chain, each player gets at most one direction per frame, with Up
                                // checked first.
                                if (activeScene)
                                {
                                    // Move cursor to different menu items
                                    if (InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.LeftThumbstickUp, player.XboxPlayer) || InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.DPadUp, player.XboxPlayer))
                                    { ChangeSelection(Direction.Up, player); }
                                    else if (InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.LeftThumbstickDown, player.XboxPlayer) || InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.DPadDown, player.XboxPlayer))
                                    { ChangeSelection(Direction.Down, player); }
                                    else if (InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.LeftThumbstickLeft, player.XboxPlayer) || InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.DPadLeft, player.XboxPlayer))
                                    { ChangeSelection(Direction.Left, player); }
                                    else if (InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.LeftThumbstickRight, player.XboxPlayer) || InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.DPadRight, player.XboxPlayer))
                                    { ChangeSelection(Direction.Right, player); }
                                }
                            }
                        }
                    }
                }

                #endregion Controller Stuff

                // Select button
                if (InputManager.KeyPressed(Microsoft.Xna.Framework.Input.Keys.Enter))
                {
                    // Enter always selects on behalf of PlayerAlpha, whether or not PlayerAlpha is
                    // in PlayerAllowedInput.
                    Select(PlayerManager.PlayerAlpha);
                }

                // Xbox controls

                #region Controller Stuff

                foreach (Player player in PlayerManager.Players)
                {
                    foreach (Player p in PlayerAllowedInput)
                    {
                        if (player == p)
                        {
                            if (player.Active)
                            {
                                bool activeScene = false;
                                foreach (Scene s in player.ActiveScenes)
                                {
                                    if (s.Name == Owner.Name)
                                    {
                                        activeScene = true;
                                    }
                                }

                                if (activeScene)
                                {
                                    // A and Start both select. This block runs after the movement
                                    // block, so a move and a select in the same frame act on the
                                    // item just moved to.
                                    if (InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.A, player.XboxPlayer) || InputManager.ButtonPressed(Microsoft.Xna.Framework.Input.Buttons.Start, player.XboxPlayer))
                                    { Select(player); }
                                }
                            }
                        }
                    }
                }

                #endregion Controller Stuff
            }
        }

        // Set a selection as initialized. Useful for defining a default starting selection for a menu
        public void SetInitialSelection(NodeMenuItem current)
        {
            // Only swaps the reference. It neither sets the item's State nor calls Highlight, so
            // the item keeps whatever look it was created with.
            CurrentSelection = current;
        }

        // Change menu item selection private
        private void ChangeSelection(Direction dir, Player p)
        {
            // A move happens only when a neighbour exists in that direction and its State is
            // neither Unselectable nor Hidden; otherwise the press is ignored and the selection
            // stays put.
            if (CurrentSelection.ConnectedNodeInDirection(dir) != null)
            {
                if (CurrentSelection.ConnectedNodeInDirection(dir).State != NodeItemState.Unselectable)
                {
                    if (CurrentSelection.ConnectedNodeInDirection(dir).State != NodeItemState.Hidden)
                    {
                        // The old item is marked Unselected and unhighlighted before the switch,
                        // then the new item is marked Selected and highlighted. Passing p lets
                        // items react per player.
                        CurrentSelection.State = NodeItemState.Unselected;
                        CurrentSelection.Unhighlight(p); // (Optional) Unhighlight current selection

                        // Change Selection
                        CurrentSelection = CurrentSelection.ConnectedNodeInDirection(dir);
                        CurrentSelection.State = NodeItemState.Selected;

                        CurrentSelection.Highlight(p); // (Optional) Highlight new selection
                    }
                }
            }
        }

        // Select a menu option
        private void Select(Player p)
        {
            // Hands the work to the item; what happens on selection is defined by
            // NodeMenuItem.Select.
            CurrentSelection.Select(p);
        }
    }
}
