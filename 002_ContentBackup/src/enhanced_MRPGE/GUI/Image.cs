/*
 * Draws a still, single-frame image. The texture is loaded into a 1×1 sprite sheet and frame 0 is
 * drawn at position plus PositionAdjust, with the color multiplied by visibility. Process does
 * nothing but run the attached image effects, which can change those values. The shorter
 * constructors default to rotation 0 and unit scale, and the shortest also to position zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG
{
    public class Image : MRPGDrawableObject
    {
        #region Properties
        public Color ImageColor
        {
            get { return color; }
            set { color = value; }
        }
        #endregion

        #region Constructor

        public Image(Scene s, string image, Vector2 pos, float rot, Vector2 size)
        {
            Owner = s;

            Texture2D tex = Owner.LoadTexture(image);
            // A 1×1 sheet makes the whole texture frame 0, the only frame Draw uses.
            sprite = new SpriteSheet(tex, new IVector2(1, 1));

            position = pos;
            rotation = rot;
            scale = size;
            color = Color.White;

            visibility = 1f;
            visible = true;

            InitializeDraw();
        }

        public Image(Scene s, string image, Vector2 pos)
            : this(s, image, pos, 0f, Vector2.One)
        {
        }

        public Image(Scene s, string image)
            : this(s, image, Vector2.Zero, 0f, Vector2.One)
        {
        }


        /// <summary>
        /// Same as the main constructor except that it also sets the layer, which none of the other
        /// overloads do.
        /// </summary>
        public Image(Scene s, string image, Vector2 pos, float rot, Vector2 size, int lay)
        {
            Owner = s;

            Texture2D tex = Owner.LoadTexture(image);
            sprite = new SpriteSheet(tex, new IVector2(1, 1));

            position = pos;
            rotation = rot;
            scale = size;
            color = Color.White;

            visibility = 1f;
            visible = true;

            layer = lay;

            InitializeDraw();
        }
        #endregion

        #region Methods and Events

        public override void Process()
        {
            foreach (ImageEffect iE in Effects)
            {
                iE.Process();
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // When visibility is 0 the image is fully transparent even though visible is still
                // true.
                sprite.Draw(spriteBatch, 0, position + PositionAdjust, color * visibility,
                    rotation, scale);
            }
        }

        public override void PreRender() { }
        #endregion
    }
}
