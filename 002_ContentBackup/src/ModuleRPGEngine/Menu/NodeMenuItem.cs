/*
 * Defines the selectable nodes of a NodeMenu and the actions they run. Each NodeMenuItem adds
 * itself to its menu's MenuItems when it is built and stores the names of up to eight neighbouring
 * nodes. A direction is turned into a neighbour by searching MenuItems for the stored name.
 * Highlight, Unhighlight and Select each run one list in Actions, passing the player on to every
 * NodeMenuItemAction. An action carries a type and a fixed set of directive values; Act switches
 * on the type and reads only the values that type needs. Depending on the type, it changes the
 * owning node, moves the menu cursor, or queues a scene load or unload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.GUI {
    /// <summary>
    /// For NodeMenus to contain and execute actions, selection nodes for the cursor, and more.
    /// </summary>
    public class NodeMenuItem : MRPGDrawableObject {
        /// <summary>
        /// The menu whose MenuItems list holds this node; neighbour lookups and cursor moves both
        /// go through it.
        /// </summary>
        public NodeMenu MenuOwner;
        /// <summary>
        /// Read by ConnectedNodeInDirection: a neighbour in the Unselectable or Hidden state is
        /// never returned.
        /// </summary>
        public NodeItemState State;

        /// <summary>
        /// Four action lists, indexed by casting NodeMenuItemActionCategory to int. Highlight,
        /// Unhighlight and Select each use one slot, so an enum value above 3 would fall outside
        /// the array.
        /// </summary>
        public List<NodeMenuItemAction>[] Actions;
        /// <summary>
        /// Public so that actions can play, stop or change it; Draw takes the current frame from
        /// it.
        /// </summary>
        public Animate Animation;

        float movementSpeed;
        float speedMultiply;
        float snapDistance;
        bool moving;

        /// <summary>
        /// Neighbour links are node names rather than references. A link can therefore be set
        /// before the named node is built, because the name is resolved only when
        /// ConnectedNodeInDirection is called.
        /// </summary>
        string connectedNodeUp;
        string connectedNodeDown;
        string connectedNodeLeft;
        string connectedNodeRight;
        string connectedNodeUpLeft;
        string connectedNodeUpRight;
        string connectedNodeDownLeft;
        string connectedNodeDownRight;

        public NodeMenuItem(Scene s, NodeMenu menuOwner, string nodeName, string image, IVector2 imageTiles,
                            Vector2 pos, int lay, float speed, float snap, int[][] animations) {
            Owner = s;
            MenuOwner = menuOwner;
            // Building a node is enough to make it findable by neighbour lookups. Adding it to
            // MenuItems again elsewhere would list it twice.
            menuOwner.MenuItems.Add(this);

            name = nodeName;

            // Every slot gets an empty list, so the action methods can loop over any slot even
            // when nothing has been added to it.
            Actions = new List<NodeMenuItemAction>[4];
            for (int i = 0; i <= 3; i++) {
                Actions[i] = new List<NodeMenuItemAction>();
            }

            Texture2D temp = Owner.LoadTexture(image);
            sprite = new SpriteSheet(temp, imageTiles);

            position = pos;
            rotation = 0f;
            scale = Vector2.One;
            color = Color.White;
            visibility = 1f;
            visible = true;

            layer = lay;

            // Animation speed is fixed at 10 here, in the slot where TimerBarGauge passes its fps.
            Animation = new Animate(animations, 10, false);

            movementSpeed = speed;
            snapDistance = snap;
            moving = false;

            connectedNodeUp = "";
            connectedNodeDown = "";
            connectedNodeLeft = "";
            connectedNodeRight = "";
            connectedNodeUpLeft = "";
            connectedNodeUpRight = "";
            connectedNodeDownLeft = "";
            connectedNodeDownRight = "";

            InitializeDraw();
        }

        /// <summary>
        /// Sets the node to select based on the given direction.
        /// </summary>
        public void SetSelectionNode(Direction dir, string nodeName) {
            // Direction values without a case are ignored. Calling again for the same direction
            // replaces the earlier name.
            switch (dir) {
                case Direction.Up: {
                    connectedNodeUp = nodeName;
                    break;
                }
                case Direction.Down: {
                    connectedNodeDown = nodeName;
                    break;
                }
                case Direction.Left: {
                    connectedNodeLeft = nodeName;
                    break;
                }
                case Direction.Right: {
                    connectedNodeRight = nodeName;
                    break;
                }
                case Direction.UpLeft: {
                    connectedNodeUpLeft = nodeName;
                    break;
                }
                case Direction.UpRight: {
                    connectedNodeUpRight = nodeName;
                    break;
                }
                case Direction.DownLeft: {
                    connectedNodeDownLeft = nodeName;
                    break;
                }
                case Direction.DownRight: {
                    connectedNodeDownRight = nodeName;
                    break;
                }
            }
        }

        /// <summary>
        /// The process function.
        /// </summary>
        public override void Process() {
        }

        /// <summary>
        /// Draws this object to the spriteBatch argument.
        /// </summary>
        /// <param name="spriteBatch">The SpriteBatch to draw to.</param>
	    public override void Draw(SpriteBatch spriteBatch) {
            if (visible) {
                // The colour is scaled by visibility, so the node fades as visibility drops. The
                // frame index comes from the animation on each draw.
                sprite.Draw(spriteBatch, Animation.AnimateSprite(), this.position, this.color * this.visibility, this.rotation, this.scale);
            }
        }

        /// <summary>
        /// For prerendering any images/data, etc. Mostly used for gauges.
        /// </summary>
        public override void PreRender() {
        }

        /// <summary>
        /// Determines the next node to connect to, based on direction given.
        /// </summary>
        /// <param name="dir"></param>
        /// <returns>Returns the node in direction given, or null if there is no node there.</returns>
        public NodeMenuItem ConnectedNodeInDirection(Direction dir) {
            // Stays null when no item's name matches, or when the direction has no case below.
            NodeMenuItem selector = null;

            switch (dir) {
                case Direction.Up: {
                    // The scan has no break, so when several items share a name the last one in
                    // MenuItems wins. Example: if Up is "Start" and the items at positions 2 and 5
                    // are both named "Start", the item at 5 is returned.
                    foreach (NodeMenuItem item in MenuOwner.MenuItems) {
                        if (item.Name == connectedNodeUp)
                            selector = item;
                    }
                    break;
                }
                case Direction.Down: {
                    foreach (NodeMenuItem item in MenuOwner.MenuItems) {
                        if (item.Name == connectedNodeDown)
                            selector = item;
                    }
                    break;
                }
                case Direction.Left: {
                    foreach (NodeMenuItem item in MenuOwner.MenuItems) {
                        if (item.Name == connectedNodeLeft)
                            selector = item;
                    }
                    break;
                }
                case Direction.Right: {
                    foreach (NodeMenuItem item in MenuOwner.MenuItems) {
                        if (item.Name == connectedNodeRight)
                            selector = item;
                    }
                    break;
                }
                case Direction.UpLeft: {
                    foreach (NodeMenuItem item in MenuOwner.MenuItems) {
                        if (item.Name == connectedNodeUpLeft)
                            selector = item;
                    }
                    break;
                }
                case Direction.UpRight: {
                    foreach (NodeMenuItem item in MenuOwner.MenuItems) {
                        if (item.Name == connectedNodeUpRight)
                            selector = item;
                    }
                    break;
                }
                case Direction.DownLeft: {
                    foreach (NodeMenuItem item in MenuOwner.MenuItems) {
                        if (item.Name == connectedNodeDownLeft)
                            selector = item;
                    }
                    break;
                }
                case Direction.DownRight: {
                    foreach (NodeMenuItem item in MenuOwner.MenuItems) {
                        if (item.Name == connectedNodeDownRight)
                            selector = item;
                    }
                    break;
                }
            }

            if (selector != null) {
                // Unselectable or Hidden neighbours are treated as no neighbour, so the caller
                // gets null instead of a node the cursor should not land on.
                if (selector.State == NodeItemState.Unselectable || selector.State == NodeItemState.Hidden) {
                    selector = null;
                }
            }

            return selector;
        }

        /// <summary>
        /// Highlights this NodeMenuItem, executing it's highlight actions.
        /// </summary>
        /// <param name="p"></param>
        public void Highlight(Player p) {
            // Actions run in the order they were added, and each receives the same player.
            foreach (NodeMenuItemAction act in Actions[(int)NodeMenuItemActionCategory.StateHighlight]) {
                act.Act(p);
            }
        }

        /// <summary>
        /// Unhighlights this NodeMenuItem, executing it's unhighlight actions.
        /// </summary>
        /// <param name="p"></param>
        public void Unhighlight(Player p) {
            // Runs the StateUnhighlight slot in insertion order, the counterpart of Highlight.
            foreach (NodeMenuItemAction act in Actions[(int)NodeMenuItemActionCategory.StateUnhighlight]) {
                act.Act(p);
            }
        }

        /// <summary>
        /// Selects this object, executing it's select actions..
        /// </summary>
        /// <param name="p"></param>
        public void Select(Player p) {
            // Runs the StateSelect slot in insertion order; scene loads queued here take effect
            // outside this call.
            foreach (NodeMenuItemAction act in Actions[(int)NodeMenuItemActionCategory.StateSelect]) {
                act.Act(p);
            }
        }
    }

    /// <summary>
    /// One step that a node runs when it is highlighted, unhighlighted or selected. What it does
    /// depends on Type and the directive values stored with it.
    /// </summary>
    public class NodeMenuItemAction {
        public NodeMenuItem Owner;
        public NodeMenuActionType Type;

        // ActionDirective to enclose information for this action to use
        // 0 = bool, 1 = int, 2 = int, 3 = Vector2, 4 = string
        bool ActionDirectiveBool;
        /// <summary>
        /// Which directives matter depends on Type. The bool serves ChangeVisible and LoadScene,
        /// and the first int holds an animation index or a player index. The second int is used
        /// only by LoadScene, the Vector2 holds a cursor target or a scale, and the string holds a
        /// scene name.
        /// </summary>
        int ActionDirectiveInteger;
        int ActionDirectiveInteger2;
        Vector2 ActionDirectiveVector2;
        string ActionDirectiveString;

        public NodeMenuItemAction(NodeMenuItem item, NodeMenuActionType type,
                            bool adb, int adi, int adi2, Vector2 adv2, string ads) {
            Owner = item;
            Type = type;

            ActionDirectiveBool = adb;
            ActionDirectiveInteger = adi;
            ActionDirectiveInteger2 = adi2;
            ActionDirectiveVector2 = adv2;
            ActionDirectiveString = ads;
        }

        /// <summary>
        /// Executes an action for a NodeMenuItem depending on the NodeMenuActionType given. What it does varies based on the type.
        /// </summary>
        /// <param name="initiator"></param>
        public void Act(Player initiator) {
            // Each case acts on the owning node, the menu's cursor, or the GameManager scene
            // queues; a type without a case does nothing.
            switch (Type) {
                case NodeMenuActionType.MoveCursor: {
                    // The cursor goes to the stored Vector2, not to this node's position.
                    Owner.MenuOwner.Cursor.MoveToPosition(ActionDirectiveVector2);
                    break;
                }
                case NodeMenuActionType.PlayAnimation: {
                    Owner.Animation.Play(ActionDirectiveInteger, true);
                    break;
                }
                case NodeMenuActionType.StopAnimation: {
                    Owner.Animation.Stop();
                    break;
                }
                case NodeMenuActionType.ChangeAnimation: {
                    Owner.Animation.ChangeAnimation(ActionDirectiveInteger, true);
                    break;
                }
                case NodeMenuActionType.ChangeScale: {
                    // Replaces the node's scale outright rather than multiplying it.
                    Owner.Scale = ActionDirectiveVector2;
                    break;
                }
                case NodeMenuActionType.ChangeVisible: {
                    Owner.Visible = ActionDirectiveBool;
                    break;
                }
                case NodeMenuActionType.LoadScene: {
                    List<Player> players = new List<Player>();
                    // The first int must be a valid index into PlayerManager.Players. The load is
                    // built for that single player and for a single id taken from the second int.
                    players.Add(PlayerManager.Players[ActionDirectiveInteger]);

                    List<int> ids = new List<int>();
                    ids.Add(ActionDirectiveInteger2);

                    // The string names the scene to load, and the bool is passed through as the
                    // SceneToLoad's flag.
                    SceneToLoad sceneToLoad = new SceneToLoad(ActionDirectiveString, players, ids, ActionDirectiveBool);
                    // The scene is only queued on GameManager.ScenesToLoad; nothing is loaded
                    // during Act.
                    GameManager.ScenesToLoad.Add(sceneToLoad);
                    break;
                }
                case NodeMenuActionType.UnloadScene: {
                    // Looks up a loaded scene by name. If none matches, FirstOrDefault yields
                    // null, and that null is what gets queued.
                    GameManager.ScenesToUnload.Add(GameManager.Scenes.FirstOrDefault(n => n.Name == ActionDirectiveString));
                    break;
                }
                case NodeMenuActionType.ChangeVisibility: {
                    break;
                }
            }
        }
    }
}
