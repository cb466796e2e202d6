/*
 * Draws a sprite-sheet image that can play frame animations and glide toward a target position.
 * Each Process call first moves the position toward PositionToMoveTo by Speed on each axis,
 * snapping to the target if it would overshoot. It then runs the attached image effects and asks
 * Animation for the frame to draw. Draw renders that frame with the color scaled by visibility.
 * The target starts at the initial position and Speed starts at 0, so the image stays put until
 * both are changed, for example by a dialogue action that sets PositionToMoveTo.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;


namespace MRPG
{
    public class AnimatedImage : MRPGDrawableObject
    {
        #region Fields
        /// <summary>
        /// Reassigned from Animation at the end of every Process call.
        /// </summary>
        private int frameToDraw;

        private Vector2 positionToMoveTo;

        /// <summary>
        /// Distance moved on each axis per Process call; at 0 the image never reaches a target that
        /// differs from its position.
        /// </summary>
        private float speed;
        #endregion

        #region Properties
        public Animate Animation;

        public Vector2 Position
        {
            get { return position; }
            set { position = value; }
        }

        public float Speed
        {
            get { return speed; }
            set { speed = value; }
        }

        public Vector2 PositionToMoveTo
        {
            get { return positionToMoveTo; }
            set { positionToMoveTo = value; }
        }

        public Vector2 Scale
        {
            get { return scale; }
            set { scale = value; }
        }

        public Color ImageColor
        {
            get { return color; }
            set { color = value; }
        }

        public int CurrentFrame { get { return frameToDraw; } }
        #endregion

        #region Constructors

        /// <summary>
        /// Unlike the overload that takes a layer, this one leaves layer untouched.
        /// </summary>
        public AnimatedImage(Scene s, string image, Vector2 pos, float rot,
            Vector2 size, IVector2 framesOnSheet, int[][] animations, int fps, bool startOnCreation = false)
        {
            Owner = s;

            Texture2D tex = Owner.LoadTexture(image);

            sprite = new SpriteSheet(tex, framesOnSheet);

            position = pos;
            rotation = rot;
            scale = size;

            visibility = 1f;
            visible = true;
            color = Color.White;
            positionToMoveTo = position;
            speed = 0;

            Animation = new Animate(animations, fps, false);

            if (startOnCreation)
            {
                // Starts animation 0 at once; otherwise the animation waits for an explicit Play.
                Animation.Play(0, true);
            }

            InitializeDraw();
        }

        public AnimatedImage(Scene s, string image, Vector2 pos, float rot,
            Vector2 size, int lay, IVector2 framesOnSheet, int[][] animations, int fps, bool startOnCreation)
        {
            Owner = s;

            Texture2D tex = Owner.LoadTexture(image);
            sprite = new SpriteSheet(tex, framesOnSheet);

            position = pos;
            rotation = rot;
            scale = size;

            visibility = 1f;
            visible = true;
            color = Color.White;
            layer = lay;
            positionToMoveTo = position;
            speed = 0;

            Animation = new Animate(animations, fps, false);

            if (startOnCreation)
            {
                Animation.Play(0, true);
            }

            InitializeDraw();
        }
        #endregion

        #region Methods and Events

        public override void Process()
        {
            // The two axes move separately, so the path bends. Example: from (0,0) toward (10,5)
            // at speed 4, the position goes (4,4), then (8,5) with Y snapped, then (10,5) with X
            // snapped.
            if (position != positionToMoveTo)
            {
                if (position.X < positionToMoveTo.X)
                {
                    position.X += speed;

                    if (position.X >= positionToMoveTo.X)
                    {
                        position.X = positionToMoveTo.X;
                    }
                }
                else if (position.X > positionToMoveTo.X)
                {
                    position.X -= speed;

                    if (position.X <= positionToMoveTo.X)
                    {
                        position.X = positionToMoveTo.X;
                    }
                }

                if (position.Y < positionToMoveTo.Y)
                {
                    position.Y += speed;

                    if (position.Y >= positionToMoveTo.Y)
                    {
                        position.Y = positionToMoveTo.Y;
                    }
                }
                else if (position.Y > positionToMoveTo.Y)
                {
                    position.Y -= speed;

                    if (position.Y <= positionToMoveTo.Y)
                    {
                        position.Y = positionToMoveTo.Y;
                    }
                }
            }

            foreach (ImageEffect iE in Effects)
            {
                iE.Process();
            }

            // Runs after the move and the effects, so it overrides any frame set through
            // ChangeCurrentFrame since the last call.
            frameToDraw = Animation.AnimateSprite();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Multiplying the color by visibility makes visibility act as opacity;
                // PositionAdjust is added only here, not stored in position.
                sprite.Draw(spriteBatch, frameToDraw, position + PositionAdjust, color * visibility,
                    rotation, scale);
            }
        }

        public override void PreRender() { }

        /// <summary>
        /// Holds only until the next Process, which takes the frame from Animation again.
        /// </summary>
        public void ChangeCurrentFrame(int frameToChangeTo)
        {
            frameToDraw = frameToChangeTo;
        }
        #endregion
    }
}
