/*
 * Draws an animated cursor bound to a NodeMenu and glides it between points measured from the
 * menu's Position. MoveToPosition sets a target. Each Process call steps RelativePosition toward
 * that target by movementSpeed on each axis, clamping at the target. It then rebuilds the screen
 * position from the menu's current Position, advances the animation and runs the effects. Building
 * the cursor also registers it as the menu's Cursor.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace MRPG.GUI
{
    public class NodeMenuCursor : MRPGDrawableObject
    {
        public NodeMenu MenuOwner;
        public Animate Animation;
        private int frameToDraw;

        /// <summary>
        /// Offset from MenuOwner.Position; the drawn position is rebuilt from it every frame, so
        /// moving the menu carries the cursor along.
        /// </summary>
        private Vector2 RelativePosition;
        /// <summary>
        /// A target in the same relative space as RelativePosition, not a screen coordinate.
        /// </summary>
        private Vector2 positionToMoveTo;
        private bool moving;
        /// <summary>
        /// Distance per frame on each axis; with 0 the cursor never reaches its target and moving
        /// stays true.
        /// </summary>
        private float movementSpeed;

        // NodeMenuCursor Constructor
        public NodeMenuCursor(NodeMenu menuOwner, string image, IVector2 imageTiles, int[][] animations, int animationSpeed, bool pauseAtAnimationEnd,
            Vector2 relativePosition, float speed)
        {
            MenuOwner = menuOwner;
            // Uses the menu's scene, so menuOwner must already have its Owner set.
            Owner = MenuOwner.Owner;

            // Uses a direct path to get the texture
            Texture2D t = Owner.LoadTexture(image);
            this.sprite = new SpriteSheet(t, imageTiles);

            RelativePosition = relativePosition;
            position = relativePosition + menuOwner.Position;
            // The target starts equal to the current offset, so the cursor is at rest until
            // MoveToPosition is called.
            positionToMoveTo = relativePosition;

            rotation = 0;
            scale = Vector2.One;
            visible = true;
            visibility = 1f;

            Animation = new Animate(animations, animationSpeed, pauseAtAnimationEnd);

            movementSpeed = speed;
            moving = false;

            // Add to owner
            MenuOwner.Cursor = this;

            // Initialize Draw
            InitializeDraw();
        }

        // Process
        public override void Process()
        {
            // The axes are stepped independently in the same frame. For example, going from (0,0)
            // to (10,3) at speed 4 gives (4,3), because Y clamps at 3, then (8,3), then (10,3)
            // after X clamps.
            if (moving)
            {
                // X Movement
                if (positionToMoveTo != RelativePosition)
                {
                    // X Movement
                    if (positionToMoveTo.X > RelativePosition.X)
                    {
                        RelativePosition.X += movementSpeed;
                        // Overshoot is clamped, so a step larger than the remaining gap lands
                        // exactly on the target.
                        if (positionToMoveTo.X <= RelativePosition.X)
                        {
                            RelativePosition.X = positionToMoveTo.X;
                        }
                    }
                    else if (positionToMoveTo.X < RelativePosition.X)
                    {
                        RelativePosition.X -= movementSpeed;
                        if (positionToMoveTo.X >= RelativePosition.X)
                        {
                            RelativePosition.X = positionToMoveTo.X;
                        }
                    }

                    // Y Movement
                    if (positionToMoveTo.Y > RelativePosition.Y)
                    {
                        RelativePosition.Y += movementSpeed;
                        if (positionToMoveTo.Y <= RelativePosition.Y)
                        {
                            RelativePosition.Y = positionToMoveTo.Y;
                        }
                    }
                    else if (positionToMoveTo.Y < RelativePosition.Y)
                    {
                        RelativePosition.Y -= movementSpeed;
                        if (positionToMoveTo.Y >= RelativePosition.Y)
                        {
                            RelativePosition.Y = positionToMoveTo.Y;
                        }
                    }
                }
                else
                {
                    // Cleared only on the frame after arrival, when the equality check first sees
                    // the reached target.
                    moving = false;
                }
            }

            // Recomputed every frame, whether or not the cursor is moving.
            position = RelativePosition + MenuOwner.Position; // Converts Relative Position into position

            frameToDraw = Animation.AnimateSprite();

            foreach (ImageEffect effect in Effects)
            {
                effect.Process();
            }
        }

        // Draw
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // The tint is white scaled by visibility, so lowering visibility fades the cursor.
                sprite.Draw(spriteBatch, Animation.AnimateSprite(), position, Color.White * visibility, rotation, scale);
            }
        }

        public override void PreRender()
        {
        }

        /// <summary>
        /// pos is relative to MenuOwner.Position; calling this while already moving just retargets
        /// from the current offset.
        /// </summary>
        public void MoveToPosition(Vector2 pos)
        {
            positionToMoveTo = pos;
            moving = true;
        }
    }
}
