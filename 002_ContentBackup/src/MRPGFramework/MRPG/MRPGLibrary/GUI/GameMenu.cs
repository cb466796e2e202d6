/*
 * Keeps a list of menu items with one current selection and, on each Process call while Active,
 * turns keyboard and gamepad presses into Previous, Next, Select and held increment or decrement
 * steps on the selected item's action lists. Keyboard input always acts as PlayerAlpha, while
 * gamepad input counts only for players that are in PlayerAllowedInput, are Active, and have an
 * active scene whose Name matches the owner scene. Next, Previous and SetSelection end in
 * HighlightSelections, which runs each item's Highlight, None or NotSelectable actions. Whether or
 * not the menu is Active, Process also fades items, cursors and preference displays after Display
 * or Hide, steps Position toward a MoveToPosition target, and pushes the selection off an
 * unselectable item.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;

using MRPG.Input;

namespace MRPG.GUI
{
    /// <summary>
    /// Manages multiple selectable options for the user to manipulate the game
    /// </summary>
    public class GameMenu : MRPGObject
    {
        /// <summary>
        /// Flag denoting the game menu is in use
        /// </summary>
        public bool Active;

        /// <summary>
        /// The variables denotes the players who's input will be accepted by the menu
        /// </summary>
        public List<Player> PlayerAllowedInput;

        /// <summary>
        /// The available options
        /// </summary>
        public List<GameMenuItem> MenuItems;

        /// <summary>
        /// Menu Cursors allow highlighting of the items in the menu
        /// </summary>
        public List<GameMenuCursor> MenuCursors;

        /// <summary>
        /// Faded together with MenuItems and MenuCursors whenever Display or Hide is in effect
        /// under the Fade type.
        /// </summary>
        public List<GameMenuPreferenceSettingsDisplay> PreferenceSettingsDisplay;

        /// <summary>
        /// Currently highlighted
        /// </summary>
        public int CurrentSelection;

        /// <summary>
        /// Set through CreateDisplayHideType; Display, Hide and the fade step in Process change
        /// anything only when it is Fade.
        /// </summary>
        private GameMenuDisplayHideType DisplayHideType;

        /// <summary>
        /// When true, Process fades everything down; it is tested before DisplayMenu, so it wins if
        /// both were ever set.
        /// </summary>
        private bool HideMenu;
        /// <summary>
        /// When true and HideMenu is false, Process fades everything up by 0.01 per call until it
        /// reaches 1.
        /// </summary>
        private bool DisplayMenu;

        /// <summary>
        /// Flag denoting the list to loop from front to back or visa veresa
        /// </summary>
        public bool Wrap;

        /// <summary>
        /// The upper left corner of the menu
        /// </summary>
        public Vector2 Position;

        /// <summary>
        /// Target set by MoveToPosition; it starts equal to Position, so the menu is at rest after
        /// construction.
        /// </summary>
        private Vector2 positionToMoveTo;
        /// <summary>
        /// Set by MoveToPosition; Process also compares positionToMoveTo with Position, so stepping
        /// stops once the two match even though this flag stays true.
        /// </summary>
        private bool moving;
        /// <summary>
        /// Distance added to each axis per Process call; it starts at 0, so a MoveToPosition
        /// request leaves Position unchanged until MovementSpeed is set.
        /// </summary>
        private float movementSpeed;

        /// <summary>
        /// Write-only and unchecked; Process moves each axis toward the target by this amount per
        /// call.
        /// </summary>
        public float MovementSpeed
        {
            set
            {
                movementSpeed = value;
            }
        }

        /// <summary>
        /// Flag denoting increment command
        /// </summary>
        bool Increment;
        /// <summary>
        /// Flag denoting decrement command
        /// </summary>
        bool Decrement;
        /// <summary>
        /// Repeat interval, in Process calls, for a held increment or decrement; reset to 200 on
        /// each fresh press, halved at every repeat and kept at no less than 2.
        /// </summary>
        int IncrementDecrementCountFrom = 200;
        /// <summary>
        /// Used to max increments per second
        /// </summary>
        int IncrementDecrementCount;

        /// <summary>
        /// Constructor for the game menu that allows a position to be given the menu
        /// </summary>
        /// <param name="s">Scene owner of the GameMenu</param>
        /// <param name="allowed">Allowed players acces to the GameMenu</param>
        /// <param name="position">Initial position of the GameMenu</param>
        public GameMenu(Scene s, List<Player> allowed, Vector2 position)
        {
            // Owner.Name is compared with each player's ActiveScenes to decide whether gamepad
            // navigation is accepted.
            Owner = s;
            Active = false;

            MenuItems = new List<GameMenuItem>();
            MenuCursors = new List<GameMenuCursor>();
            PreferenceSettingsDisplay = new List<GameMenuPreferenceSettingsDisplay>();

            // The caller's list reference is stored, so AddAllowedInput and outside changes to
            // that list both affect input filtering.
            PlayerAllowedInput = allowed;
            CurrentSelection = 0;
            Position = position;
            positionToMoveTo = position;
            moving = false;
            movementSpeed = 0;

            Initialize();
        }

        /// <summary>
        /// GameMenu constructor
        /// </summary>
        /// <param name="s">Scene owner of the GameMenu</param>
        /// <param name="allowed">Allowed players acces to the GameMenu</param>
        public GameMenu(Scene s, List<Player> allowed) : this(s, allowed, Vector2.Zero) { }

        /// <summary>
        /// Manages frame-to-frame updating of game objects and data structures
        /// </summary>
        public override void Process()
        {
            // Only input handling depends on Active; the fade, movement and selectability steps
            // after this block run on every call.
            if (Active)
            {
                //Select previous
                if (InputManager.KeyPressed(Keys.Up))
                {
                    // Keyboard presses are routed as PlayerAlpha without checking
                    // PlayerAllowedInput, player activity or the active scene.
                    Previous(PlayerManager.PlayerAlpha);
                }

                bool isOwnerActiveScene;

                // A gamepad press counts only for a player that appears in PlayerAllowedInput, is
                // Active, and has an active scene with the same Name as the menu's owner; a player
                // listed twice in PlayerAllowedInput is checked twice in the same call.
                foreach (Player p in PlayerManager.Players)
                {
                    foreach (Player pAllowed in this.PlayerAllowedInput)
                    {
                        if (p == pAllowed && p.Active)
                        {
                            // Reset for each matched player, since the same variable serves every
                            // loop in this method.
                            isOwnerActiveScene = false;

                            foreach (Scene s in p.ActiveScenes)
                            {
                                if (s.Name == this.Owner.Name)
                                {
                                    isOwnerActiveScene = true;
                                }
                            }

                            if (isOwnerActiveScene)
                            {
                                // Either the D-pad or the left thumbstick counts; pressing both in
                                // one frame still calls Previous once because of the ||.
                                if (InputManager.ButtonPressed(Buttons.DPadUp, p.XboxPlayer) ||
                                InputManager.ButtonPressed(Buttons.LeftThumbstickUp, p.XboxPlayer))
                                {
                                    Previous(p);
                                }
                            }
                        }
                    }
                }

                //Select next
                if (InputManager.KeyPressed(Keys.Down))
                {
                    // Same routing as the Up key: keyboard input is PlayerAlpha's.
                    Next(PlayerManager.PlayerAlpha);
                }

                foreach (Player p in PlayerManager.Players)
                {
                    foreach (Player pAllowed in this.PlayerAllowedInput)
                    {
                        if (p == pAllowed && p.Active)
                        {
                            isOwnerActiveScene = false;

                            foreach (Scene s in p.ActiveScenes)
                            {
                                if (s.Name == this.Owner.Name)
                                {
                                    isOwnerActiveScene = true;
                                }
                            }

                            if (isOwnerActiveScene)
                            {
                                if (InputManager.ButtonPressed(Buttons.DPadDown, p.XboxPlayer) ||
                                InputManager.ButtonPressed(Buttons.LeftThumbstickDown, p.XboxPlayer))
                                {
                                    Next(p);
                                }
                            }
                        }
                    }
                }

                //Choose selection
                if (InputManager.KeyPressed(Keys.Enter))
                {
                    // Enter selects as PlayerAlpha; the gamepad loop below accepts Start as well
                    // as A.
                    Select(PlayerManager.PlayerAlpha);
                }

                foreach (Player p in PlayerManager.Players)
                {
                    foreach (Player pAllowed in this.PlayerAllowedInput)
                    {
                        if (p == pAllowed && p.Active)
                        {
                            isOwnerActiveScene = false;

                            foreach (Scene s in p.ActiveScenes)
                            {
                                if (s.Name == this.Owner.Name)
                                {
                                    isOwnerActiveScene = true;
                                }
                            }

                            if (isOwnerActiveScene)
                            {
                                if (InputManager.ButtonPressed(Buttons.A, p.XboxPlayer) ||
                                InputManager.ButtonPressed(Buttons.Start, p.XboxPlayer))
                                {
                                    // Select runs the current item's Select actions with this
                                    // player, so an action can tell which controller chose it.
                                    Select(p);
                                }
                            }
                        }
                    }
                }

                //Increment value

                if (!Decrement)
                {
                    // Increment and Decrement exclude each other: this block runs only when no
                    // decrement is held, and the decrement block below is skipped once Increment
                    // is set, so pressing Right while Left is held is ignored.
                    if (InputManager.KeyPressed(Keys.Right))
                    {
                        Increment = true;

                        // A fresh press restarts the repeat schedule; Count 0 lets the first step
                        // fire in this same call when the held check below finds the input still
                        // down, because it decrements Count to -1.
                        IncrementDecrementCountFrom = 200;
                        IncrementDecrementCount = 0;
                    }

                    foreach (Player p in PlayerManager.Players)
                    {
                        foreach (Player pAllowed in this.PlayerAllowedInput)
                        {
                            if (p == pAllowed && p.Active)
                            {
                                // Unlike navigation, this check does not require the owner scene
                                // to be among the player's active scenes.
                                if (InputManager.ButtonPressed(Buttons.DPadRight, p.XboxPlayer) ||
                                InputManager.ButtonPressed(Buttons.LeftThumbstickRight, p.XboxPlayer))
                                {
                                    Increment = true;

                                    IncrementDecrementCountFrom = 200;
                                    IncrementDecrementCount = 0;
                                }
                            }
                        }
                    }

                    if (Increment)
                    {
                        // Holds one entry per matched player plus one for the Right key if it is
                        // down; Increment survives only if any entry is true, so an empty list
                        // ends the hold.
                        List<bool> incrementHeld = new List<bool>();

                        if (InputManager.KeyDown(Keys.Right))
                        {
                            incrementHeld.Add(true);
                        }

                        foreach (Player p in PlayerManager.Players)
                        {
                            foreach (Player pAllowed in this.PlayerAllowedInput)
                            {
                                if (p == pAllowed && p.Active)
                                {
                                    // A pad counts as released only when both the D-pad and the
                                    // thumbstick direction are up.
                                    if (InputManager.ButtonUp(Buttons.DPadRight, p.XboxPlayer) &&
                                        InputManager.ButtonUp(Buttons.LeftThumbstickRight, p.XboxPlayer))
                                    {
                                        incrementHeld.Add(false);
                                    }
                                    else
                                    {
                                        incrementHeld.Add(true);
                                    }
                                }
                            }
                        }

                        // Cleared and rebuilt from incrementHeld, so letting go of every Right
                        // input ends the repeat without needing a release event.
                        Increment = false;

                        foreach (bool b in incrementHeld)
                        {
                            if (b)
                            {
                                Increment = true;
                            }
                        }

                        if (Increment)
                        {
                            // Worked schedule: the first step fires at once and sets the interval
                            // to 100; later steps follow after 100, 50, 25, 12, 6 and 3 calls,
                            // then every 2 calls, since integer halving of 3 gives 1, which is
                            // raised to 2.
                            IncrementDecrementCount--;

                            if (IncrementDecrementCount <= 0)
                            {
                                IncrementDecrementCountFrom /= 2;

                                if (IncrementDecrementCountFrom <= 2)
                                {
                                    IncrementDecrementCountFrom = 2;
                                }

                                IncrementDecrementCount = IncrementDecrementCountFrom;

                                // Slot 2 is ActionTypes.Increment; the actions run as PlayerAlpha
                                // whichever device is held.
                                foreach (GameMenuItemAction actIncrement in this.MenuItems[CurrentSelection].Actions[2])
                                {
                                    actIncrement.Act(PlayerManager.PlayerAlpha);
                                }
                            }
                        }
                    }
                }

                //Decrement value
                if (!Increment)
                {
                    // Mirror of the increment path for Left, D-pad left and thumbstick left.
                    if (InputManager.KeyPressed(Keys.Left))
                    {
                        Decrement = true;

                        IncrementDecrementCountFrom = 200;
                        IncrementDecrementCount = 0;
                    }

                    foreach (Player p in PlayerManager.Players)
                    {
                        foreach (Player pAllowed in this.PlayerAllowedInput)
                        {
                            if (p == pAllowed && p.Active)
                            {
                                if (InputManager.ButtonPressed(Buttons.DPadLeft, p.XboxPlayer) ||
                                InputManager.ButtonPressed(Buttons.LeftThumbstickLeft, p.XboxPlayer))
                                {
                                    Decrement = true;

                                    IncrementDecrementCountFrom = 200;
                                    IncrementDecrementCount = 0;
                                }
                            }
                        }
                    }
                    if (Decrement)
                    {
                        // Same any-held rule as incrementHeld: one true entry keeps the decrement
                        // going.
                        List<bool> decrementHeld = new List<bool>();

                        if (InputManager.KeyDown(Keys.Left))
                        {
                            decrementHeld.Add(true);
                        }

                        foreach (Player p in PlayerManager.Players)
                        {
                            foreach (Player pAllowed in this.PlayerAllowedInput)
                            {
                                if (p == pAllowed && p.Active)
                                {
                                    if (InputManager.ButtonUp(Buttons.DPadLeft, p.XboxPlayer) &&
                                        InputManager.ButtonUp(Buttons.LeftThumbstickLeft, p.XboxPlayer))
                                    {
                                        decrementHeld.Add(false);
                                    }
                                    else
                                    {
                                        decrementHeld.Add(true);
                                    }
                                }
                            }
                        }

                        Decrement = false;

                        foreach (bool b in decrementHeld)
                        {
                            if (b)
                            {
                                Decrement = true;
                            }
                        }

                        if (Decrement)
                        {
                            IncrementDecrementCount--;

                            if (IncrementDecrementCount <= 0)
                            {
                                IncrementDecrementCountFrom /= 2;

                                if (IncrementDecrementCountFrom <= 2)
                                {
                                    IncrementDecrementCountFrom = 2;
                                }

                                IncrementDecrementCount = IncrementDecrementCountFrom;

                                // Slot 3 is ActionTypes.Decrement; the schedule and the
                                // PlayerAlpha routing match the increment path.
                                foreach (GameMenuItemAction actDecrement in this.MenuItems[CurrentSelection].Actions[3])
                                {
                                    actDecrement.Act(PlayerManager.PlayerAlpha);
                                }
                            }
                        }
                    }
                }
            }

            // Update the transparency of the items
            switch (HideMenu)
            {
                // Hide fades each item, cursor and preference display down by 0.01 per call, so a
                // fully visible menu reaches 0 after 100 calls; types other than Fade leave
                // visibility alone.
                case true:
                    switch (this.DisplayHideType)
                    {
                        case GameMenuDisplayHideType.Fade:
                            {
                                foreach (GameMenuItem gmi in this.MenuItems)
                                {
                                    gmi.Visibility -= .01f;
                                    if (gmi.Visibility <= 0f)
                                    {
                                        gmi.Visibility = 0f;
                                    }
                                }
                                foreach (GameMenuCursor gmc in this.MenuCursors)
                                {
                                    gmc.Visibility -= .01f;
                                    if (gmc.Visibility <= 0f)
                                    {
                                        gmc.Visibility = 0f;
                                    }
                                }
                                foreach (GameMenuPreferenceSettingsDisplay pd in this.PreferenceSettingsDisplay)
                                {
                                    pd.Visibility -= .01f;
                                    if (pd.Visibility <= 0f)
                                    {
                                        pd.Visibility = 0f;
                                    }
                                }
                                break;
                            }
                        default:
                            break;
                    }
                    break;
                default:
                    // Display fades up by 0.01 per call and clamps at 1; with both flags false
                    // nothing changes.
                    if (DisplayMenu)
                    {
                        switch (this.DisplayHideType)
                        {
                            case GameMenuDisplayHideType.Fade:
                                {
                                    foreach (GameMenuItem gmi in this.MenuItems)
                                    {
                                        gmi.Visibility += .01f;
                                        if (gmi.Visibility >= 1f)
                                        {
                                            gmi.Visibility = 1f;
                                        }

                                        // An unselectable item is capped at the
                                        // ActionDirectiveFloat of each ChangeVisibility action in
                                        // its NotSelectable list, so it fades in only to that
                                        // level; several such actions give the smallest of their
                                        // values.
                                        if (!gmi.Selectable)
                                        {
                                            foreach (GameMenuItemAction action in gmi.Actions[(int)(GameMenuItem.ActionTypes.NotSelectable)])
                                            {
                                                if (action.Type == GameMenuActionType.ChangeVisibility)
                                                {
                                                    if (gmi.Visibility >= action.ActionDirectiveFloat)
                                                    {
                                                        gmi.Visibility = action.ActionDirectiveFloat;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    foreach (GameMenuCursor gmc in this.MenuCursors)
                                    {
                                        gmc.Visibility += .01f;
                                        if (gmc.Visibility >= 1f)
                                        {
                                            gmc.Visibility = 1f;
                                        }
                                    }
                                    foreach (GameMenuPreferenceSettingsDisplay pd in this.PreferenceSettingsDisplay)
                                    {
                                        pd.Visibility += .01f;
                                        if (pd.Visibility >= 1f)
                                        {
                                            pd.Visibility = 1f;
                                        }
                                    }
                                    break;
                                }
                        }
                    }
                    break;
            }

            // Each axis steps by movementSpeed and is clamped to the target on overshoot; moving X
            // from 0 toward 10 at speed 4 gives 4, 8, then 12 clamped to 10.
            if (moving && positionToMoveTo != Position)
            {
                if (positionToMoveTo.X > Position.X)
                {
                    Position.X += this.movementSpeed;

                    if (positionToMoveTo.X <= Position.X)
                    {
                        Position.X = positionToMoveTo.X;
                    }
                }
                else if (positionToMoveTo.X < Position.X)
                {
                    Position.X -= this.movementSpeed;

                    if (positionToMoveTo.X >= Position.X)
                    {
                        Position.X = positionToMoveTo.X;
                    }
                }

                if (positionToMoveTo.Y > Position.Y)
                {
                    Position.Y += this.movementSpeed;

                    if (positionToMoveTo.Y <= Position.Y)
                    {
                        Position.Y = positionToMoveTo.Y;
                    }
                }
                else if (positionToMoveTo.Y < Position.Y)
                {
                    Position.Y -= this.movementSpeed;

                    if (positionToMoveTo.Y >= Position.Y)
                    {
                        Position.Y = positionToMoveTo.Y;
                    }
                }
            }

            // Keeps the selection off an unselectable item, for example after ResetSelectability
            // or SetSelection, by trying Next and then Previous; it reads
            // MenuItems[CurrentSelection] on every call, so the menu needs at least one item
            // before Process runs.
            if (!MenuItems[CurrentSelection].Selectable)
            {
                Next(PlayerManager.PlayerAlpha);

                if (!MenuItems[CurrentSelection].Selectable)
                {
                    Previous(PlayerManager.PlayerAlpha);
                }
            }
            
        }

        /// <summary>
        /// Set the selection to the next option in the list
        /// </summary>
        private void Next(Player p)
        {
            // Moves down one, wraps to 0 or steps back at the end, then skips unselectable items
            // by recursing.
            CurrentSelection++;

            if (CurrentSelection > MenuItems.Count - 1)
            {
                if (this.Wrap)
                {
                    CurrentSelection = 0;
                }
                else
                {
                    CurrentSelection--;
                }
            }

            if (!MenuItems[CurrentSelection].Selectable)
            {
                // Without Wrap, an unselectable last item sends the selection back one without
                // highlighting; with items A and unselectable B and current 0, Next goes to 1 and
                // returns to 0 with no actions fired.
                if (this.Wrap || this.MenuItems.Count - 1 > CurrentSelection)
                {
                    Next(p);
                }
                else
                {
                    CurrentSelection--;
                }
            }
            else
            {
                // Highlight actions fire only when a selectable item is reached.
                HighlightSelections(p);
            }
        }

        /// <summary>
        /// Sets the selection to the previous option in the list
        /// </summary>
        private void Previous(Player p)
        {
            // Mirror of Next: with Wrap, index 0 goes to the last index, e.g. 2 in a three-item
            // list; without it, the selection stays at 0.
            CurrentSelection--;

            if (CurrentSelection < 0)
            {
                if (this.Wrap)
                {
                    CurrentSelection = this.MenuItems.Count - 1;
                }
                else
                {
                    CurrentSelection = 0;
                }
            }

            if (!MenuItems[CurrentSelection].Selectable)
            {
                // At index 0 without Wrap, an unselectable first item sends the selection forward
                // one and no highlight actions run.
                if (this.Wrap || CurrentSelection > 0)
                {
                    Previous(p);
                }
                else
                {
                    CurrentSelection++;
                }
            }
            else
            {
                HighlightSelections(p);
            }
        }

        /// <summary>
        /// Manually inflict a menu selection option
        /// </summary>
        public void SetSelection(int selection)
        {
            // The index is stored as given; if it names an unselectable item, Process moves it off
            // on its next call.
            this.CurrentSelection = selection;

            HighlightSelections(PlayerManager.PlayerAlpha);
        }

        /// <summary>
        /// Determine which selection shows highlighted
        /// </summary>
        public void HighlightSelections(Player p)
        {
            // Every item's actions run on each call: Highlight for the current one, None for other
            // selectable items and NotSelectable for the rest, so these actions must tolerate
            // being run repeatedly.
            for (int i = 0; i < MenuItems.Count; i++)
            {
                if (i == CurrentSelection)
                {
                    this.MenuItems[i].Highlighted = true;

                    foreach (GameMenuItemAction action in this.MenuItems[CurrentSelection].Actions[(int)GameMenuItem.ActionTypes.Highlight])
                    {
                        action.Act(p);
                    }
                }
                else
                {
                    this.MenuItems[i].Highlighted = false;

                    if (this.MenuItems[i].Selectable)
                    {
                        foreach (GameMenuItemAction actionNone in this.MenuItems[i].Actions[(int)GameMenuItem.ActionTypes.None])
                        {
                            actionNone.Act(p);
                        }
                    }
                    else
                    {
                        foreach (GameMenuItemAction actionNoSelect in this.MenuItems[i].Actions[(int)GameMenuItem.ActionTypes.NotSelectable])
                        {
                            actionNoSelect.Act(p);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the current item's Select actions with the given player; selectability is kept up
        /// by Process, which moves the selection off unselectable items.
        /// </summary>
        private void Select(Player p)
        {
            foreach (GameMenuItemAction action in this.MenuItems[CurrentSelection].Actions[(int)GameMenuItem.ActionTypes.Select])
            {
                action.Act(p);
            }
        }

        /// <summary>
        /// Constructor for display and hide type
        /// </summary>
        /// <param name="type">Display and hide mechanism</param>
        public void CreateDisplayHideType(GameMenuDisplayHideType type)
        {
            // Only Fade is acted on by Display, Hide and the fade step in Process.
            this.DisplayHideType = type;
        }

        /// <summary>
        /// Conditionally force a menu item to Display
        /// </summary>
        public void Display()
        {
            // Sets the fade-in flags only for Fade; the visible change happens gradually over
            // later Process calls.
            switch (this.DisplayHideType)
            {
                case GameMenuDisplayHideType.Fade:
                    {
                        DisplayMenu = true;
                        HideMenu = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// Conditionally force a menu item to Hide
        /// </summary>
        public void Hide()
        {
            // Clears DisplayMenu as well, so these two calls never leave both flags set.
            switch (this.DisplayHideType)
            {
                case GameMenuDisplayHideType.Fade:
                    {
                        DisplayMenu = false;
                        HideMenu = true;
                        break;
                    }
            }
        }

        /// <summary>
        /// Re-evaluates each item's Selectable from its SelectabilityType, which also runs
        /// NotSelectable actions for items that end up unselectable; the current selection is
        /// corrected on the next Process.
        /// </summary>
        public void ResetSelectability()
        {
            foreach (GameMenuItem gmi in MenuItems)
            {
                gmi.SetSelectable();
            }
        }

        public void AddAllowedInput(Player p)
        {
            // Appends without checking for duplicates; a player listed twice is processed twice in
            // each input loop.
            this.PlayerAllowedInput.Add(p);
        }

        public void MoveToPosition(Vector2 pos)
        {
            // Process then steps Position toward pos by movementSpeed per axis on each call,
            // whether or not the menu is Active.
            positionToMoveTo = pos;
            moving = true;
        }
    }
}
