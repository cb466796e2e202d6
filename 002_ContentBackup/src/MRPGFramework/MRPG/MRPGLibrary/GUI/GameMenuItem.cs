using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;


namespace MRPG.GUI
{
    /// <summary>
    /// Available responses when the GameMenu determines a GameMenuItem is active, inactive, selected, or not selectable
    /// </summary>
    public partial class GameMenuItem : MRPGDrawableObject
    {
        /// <summary>
        /// The slots of Actions, in the order of GMIA; None is the unhighlight of a selectable item
        /// </summary>
        public enum ActionTypes { Highlight, Select, Increment, Decrement, None, NotSelectable, Count }

        /// <summary>
        /// Denotes whate GameMenu owns the GameMenuItem
        /// </summary>
        public GameMenu MenuOwner;

        /// <summary>
        /// Shows the GameMenuItem in action
        /// </summary>
        public Animate Animation;

        /// <summary>
        /// Denotes which frame of animation to depict
        /// </summary>
        int frameToDraw;

        /// <summary>
        /// The full listing of GameMenuItemAction that corresponds to the ActionTypes list.
        /// Example:
        ///     GameMenuItem.Actions[(int)GameMenuItem.ActionTypes.Highlight]
        ///     This is the list of GameMenuItemActions that espond when the GameMenu determines the GameMenuItem is highlighted
        /// </summary>
        public List<GameMenuItemAction>[] Actions;

        /// <summary>
        /// Flag set by the GameMenu to denote highlighting
        /// </summary>
        public bool Highlighted;
        /// <summary>
        /// Flag to denote the GamemenuItem can be selected
        /// </summary>
        public bool Selectable;

        /// <summary>
        /// Denotes the condition Selectable is dependant upon
        /// </summary>
        public GameMenuSelectabilityDependancyType SelectabilityType;

        /// <summary>
        /// The relative position based upon the owner
        /// </summary>
        public Vector2 RelativePosition;

        /// <summary>
        /// Constructor for the GameMenuItem
        /// </summary>
        /// <param name="menuOwner">The GameMenu that owns the GameMenuItem</param>
        /// <param name="image">Image to draw</param>
        /// <param name="framesOnSheet">If drawing with a spritesheet, this is the number of frames on the sheet</param>
        /// <param name="animations">If animating the the frame, this is the list of animations</param>
        /// <param name="framesPerSecond">Framerate of animations</param>
        /// <param name="relPos">The GameMenuItem's relative position over the owner</param>
        public GameMenuItem(GameMenu menuOwner, string image, IVector2 framesOnSheet, int[][] animations, 
            int framesPerSecond, Vector2 relPos, int lay)
        {
            // The menu's owner scene becomes this item's owner and loads its texture, so menuOwner
            // must already have an Owner.
            MenuOwner = menuOwner;
            Owner = menuOwner.Owner;

            // There is one list per ActionTypes value, all created empty, so any slot can be
            // iterated without a null check. GameMenu indexes slots 2 and 3 by number, so
            // Increment and Decrement must keep those positions in ActionTypes.
            Actions = new List<GameMenuItemAction>[(int)GameMenuItem.ActionTypes.Count];

            for (int i = 0; i <= Actions.Length - 1; i++)
            {
                Actions[i] = new List<GameMenuItemAction>();
            }
            
            Texture2D temp = Owner.LoadTexture(image);
            sprite = new SpriteSheet(temp, framesOnSheet);

            RelativePosition = relPos;

            // This is only the starting position. Process recomputes it on each call from the menu
            // position and PositionAdjust.
            position = menuOwner.Position + RelativePosition;
            rotation = 0f;
            scale = Vector2.One;
            layer = lay;
            color = Color.White;
            visibility = 1f;
            visible = true;

            Animation = new Animate(animations, framesPerSecond, true);

            Highlighted = false;
            Selectable = true;
            SelectabilityType = GameMenuSelectabilityDependancyType.None;

            // The item adds itself here, so creation order is menu order and the item's index in
            // MenuItems is its selection number.
            menuOwner.MenuItems.Add(this);

            InitializeDraw();
        }

        /// <summary>
        /// Determine the flag to set based upon the Selectability
        /// </summary>
        public void SetSelectable()
        {
            // A SelectabilityType not listed below leaves Selectable unchanged.
            switch (this.SelectabilityType)
            {
                case GameMenuSelectabilityDependancyType.None:
                    {
                        this.Selectable = true;
                        break;
                    }
                case GameMenuSelectabilityDependancyType.TrialMode:
                    {
                        this.Selectable = Guide.IsTrialMode;
                        break;
                    }
                case GameMenuSelectabilityDependancyType.NonTrialMode:
                    {
                        this.Selectable = !Guide.IsTrialMode;
                        break;
                    }
                case GameMenuSelectabilityDependancyType.GameSave:
                    {
                        this.Selectable = DataManager.GameSaveExists();
                        break;
                    }
                case GameMenuSelectabilityDependancyType.NoGameSave:
                    {
                        this.Selectable = !DataManager.GameSaveExists();
                        break;
                    }
                case GameMenuSelectabilityDependancyType.NotYetImplemented:
                    {
                        this.Selectable = false;
                        break;
                    }
            }

            // NotSelectable actions run for PlayerAlpha each time this finds the item
            // unselectable. Nothing runs when it becomes selectable again.
            if (!Selectable)
            {
                foreach (GameMenuItemAction action in this.Actions[(int)ActionTypes.NotSelectable])
                {
                    action.Act(PlayerManager.PlayerAlpha);
                }
            }
        }

        /// <summary>
        /// Manages frame-to-frame updating of game objects and data structures
        /// </summary>
        public override void Process()
        {
            // While the menu is inactive, the animation frame and position stay frozen, but Draw
            // still shows the item.
            if (MenuOwner.Active)
            {
                frameToDraw = Animation.AnimateSprite();
                this.position = this.MenuOwner.Position + this.RelativePosition + this.PositionAdjust;

                foreach (ImageEffect ie in this.Effects)
                {
                    ie.Process();
                }
            }
        }

        /// <summary>
        /// Draws objects to the end user
        /// </summary>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Scaling the color by visibility scales every channel, alpha included, so a
                // visibility of 0 draws fully transparent.
                this.sprite.Draw(spriteBatch, this.frameToDraw, this.position, this.color * this.visibility, 
                    this.rotation, this.scale);
            }
        }

        public override void PreRender()
        {
            
        }
    }
}
