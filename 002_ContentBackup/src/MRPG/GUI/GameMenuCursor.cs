/*
 * Draws an animated cursor that belongs to a GameMenu and glides toward target positions given
 * relative to that menu. The constructor registers the cursor in its menu's MenuCursors list, and
 * the cursor's index there is how menu actions address it. Each Process call steps the relative
 * position toward the target, rebuilds the screen position from the menu's current position,
 * advances the animation to pick a frame and runs attached effects. Draw then renders that frame.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.GUI
{
    /// <summary>
    /// A cursor on a menu,
    /// </summary>
    public class GameMenuCursor : MRPGDrawableObject
    {
        /// <summary>
        /// The GameMenuItem.Actions slot a button runs: A selects, Right increments, Left decrements, Down is the not-selectable slot
        /// </summary>
        public enum ButtonType { A = 1, Right = 2, Left = 3, Down = 5 }

        public GameMenu MenuOwner;
        public Animate Animation;
        private int frameToDraw;
        /// <summary>
        /// Offset from the menu; the screen position is always this plus MenuOwner.Position.
        /// </summary>
        private Vector2 RelativePosition;
        /// <summary>
        /// Target in the same menu-relative coordinates, not screen coordinates.
        /// </summary>
        private Vector2 positionToMoveTo;
        private bool moving;
        /// <summary>
        /// Distance moved per axis per Process call, so glide speed depends on how often Process
        /// runs.
        /// </summary>
        private float movementSpeed;
        public GameMenuCursor(GameMenu menuOwner, string image, IVector2 imageTiles, int[][] animations, int animationSpeed, bool pauseAtAnimationEnd, Vector2 relativePosition, float speed)
        {
            MenuOwner = menuOwner;
            Owner = MenuOwner.Owner;
            Texture2D t = Owner.LoadTexture(image);
            sprite = new SpriteSheet(t, imageTiles);
            RelativePosition = relativePosition;
            position = relativePosition + menuOwner.Position;
            // Starts equal to the offset, so Process sees no pending movement until MoveToPosition
            // is called.
            positionToMoveTo = relativePosition;
            rotation = 0f;
            scale = Vector2.One;
            visible = true;
            visibility = 1f; 
            Animation = new Animate(animations, animationSpeed, pauseAtAnimationEnd);
            movementSpeed = speed;
            moving = false;

            // Registration order sets this cursor's index in MenuCursors, which MoveCursor actions
            // use to reach it.
            MenuOwner.MenuCursors.Add(this);
            InitializeDraw();
        }

        public override void Process()
        {
            #region Position

            // Each axis moves by movementSpeed on its own and snaps to the target when it would
            // overshoot. For example, X at 0 with target 10 and speed 4 goes 4, then 8, then 12
            // clamped to 10. On a diagonal move one axis can finish before the other.
            if (positionToMoveTo != RelativePosition)
            {
                // Move Right or Left
                if (positionToMoveTo.X > RelativePosition.X)
                {
                    RelativePosition.X += movementSpeed;
                    if (positionToMoveTo.X <= RelativePosition.X)
                    {
                        RelativePosition.X = positionToMoveTo.X;
                    }
                }
                else if(positionToMoveTo.X < RelativePosition.X)
                {
                    RelativePosition.X -= movementSpeed;
                    if (positionToMoveTo.X >= RelativePosition.X)
                    {
                        RelativePosition.X = positionToMoveTo.X;
                    }
                }

                // Move Down or Up
                if (positionToMoveTo.Y > RelativePosition.Y)
                {
                    RelativePosition.Y += movementSpeed;
                    if (positionToMoveTo.Y <= RelativePosition.Y)
                    {
                        RelativePosition.Y = positionToMoveTo.Y;
                    }
                }
                else if(positionToMoveTo.Y < RelativePosition.Y)
                {
                    RelativePosition.Y -= movementSpeed;
                    if (positionToMoveTo.Y >= RelativePosition.Y)
                    {
                        RelativePosition.Y = positionToMoveTo.Y;
                    }
                }
            }
            
            // This runs on every call, not only while gliding, so the cursor follows the menu when
            // the menu itself moves.
            position = RelativePosition + MenuOwner.Position; // position updates despite position progression

            #endregion

            // Animate here
            frameToDraw = Animation.AnimateSprite();

            // Process Effects Here
            foreach (ImageEffect e in Effects)
            {
                e.Process();
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Uses Color.White rather than the color field, so only visibility tints the
                // cursor; PositionAdjust is added on top of the computed position.
                sprite.Draw(spriteBatch, frameToDraw, position + PositionAdjust, Color.White * visibility, rotation, scale);
            }
        }

        public override void PreRender() { }

        /// <summary>
        /// pos is menu-relative, and the glide itself happens over later Process calls.
        /// </summary>
        public void MoveToPosition(Vector2 pos)
        {
            positionToMoveTo = pos;
            moving = true;
        }
    }
}
