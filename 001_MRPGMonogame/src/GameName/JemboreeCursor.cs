/*
 * Draws the board cursor and glides it between cells. ChangePosition shifts the grid coordinate by
 * an offset and sets a new world target, and Process eases the sprite toward that target on each
 * call.
 */
using Microsoft.Xna.Framework;
using MRPG;

namespace GameName
{
    public class JemboreeCursor : MRPGDrawableObject
    {
        /// <summary>
        /// Frame index into the two-frame cursor sheet, so 0 or 1 selects which cursor image is
        /// drawn.
        /// </summary>
        public int CursorValidPosition;

        /// <summary>
        /// Grid coordinate, starting at (3, 3); ChangePosition only adds offsets, so callers must
        /// keep it within the board.
        /// </summary>
        public IVector2 BoardPosition = new IVector2(3, 3);

        public Vector2 moveToPosition = new Vector2(0.0f);


        public JemboreeCursor(Scene s, Vector2 startPosition)
        {
            Owner = s;

            Microsoft.Xna.Framework.Graphics.Texture2D cursorTexture = Owner.LoadTexture("Images\\Jemboree\\cursor");
            sprite = new SpriteSheet(cursorTexture, new IVector2(2, 1));

            position = new Vector2(startPosition.X, startPosition.Y);
            moveToPosition = new Vector2(startPosition.X, startPosition.Y);
            PositionAdjust = Vector2.Zero;
            rotation = 0.0f;
            scale = Vector2.One;
            layer = 5;
            color = Color.White;
            visibility = 1.0f;
            visible = true;

            InitializeDraw();
        }

        public void ChangePosition(IVector2 change, Vector2 targetPosition)
        {
            BoardPosition.X += change.X;
            BoardPosition.Y += change.Y;
            // The world target is the given position shifted by 50 on each axis.
            moveToPosition = new Vector2(targetPosition.X, targetPosition.Y);
            moveToPosition += new Vector2(50.0f);
        }

        public override void Process()
        {
            if (position != moveToPosition)
            {
                if (Vector2.Distance(position, moveToPosition) > 0.5f)
                {
                    // Same easing as a resting jem but with factor 0.007: at 100 units away it
                    // moves 70, and within 0.5 it snaps.
                    Vector2 nextPosition = Vector2.Lerp(position, moveToPosition, MathHelper.Min(1.0f, 0.007f * Vector2.Distance(position, moveToPosition)));
                    position = new Vector2(nextPosition.X, nextPosition.Y);
                }
                else
                {
                    position = new Vector2(moveToPosition.X, moveToPosition.Y);
                }
            }
        }

        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            if (visible)
                sprite.Draw(spriteBatch, CursorValidPosition, position, color * visibility, rotation, scale);
        }

        public override void PreRender()
        {
        }
       
    }
}
