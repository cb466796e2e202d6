/*
 * Draws a single image in a dialogue scene that can fade in or out. Callers set visibilitySet as
 * the target opacity and visibilitySpeed as the step size. Process moves visibility one step per
 * call toward the target, and Draw tints the image by that value.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.Dialogue
{
    public class DialogueSceneObject : MRPGDrawableObject
    {
        DialogueController Controller;

        /// <summary>
        /// visibilitySet is the target opacity that Process fades toward; visibilitySpeed is the
        /// change applied per call.
        /// </summary>
        public float visibilitySet, visibilitySpeed;

        #region Functions
        public DialogueSceneObject(Scene s, DialogueController cont, string image, Vector2 pos, float rot, Vector2 size, int lay)
        {
            Owner = s;
            Controller = cont;
            Texture2D texture = Owner.LoadTexture(image);
            sprite = new SpriteSheet(texture, new IVector2(1, 1));
            position = pos;
            rotation = rot;
            scale = size;

            visibility = 1;
            visible = true;
            color = Color.White;
            layer = lay;
            visibilitySet = 1;
            visibilitySpeed = 0.01f;

            InitializeDraw();
        }

        public override void Process()
        {
            // Steps toward the target and clamps on overshoot. Fading from 1 to 0 at 0.01 takes
            // 100 calls; with a step of 0.3 from 1 to 0.5 it goes to 0.7, then to 0.4, which is
            // clamped to 0.5.
            if (visibility != visibilitySet)
            {
                if (visibility > visibilitySet)
                {
                    visibility -= visibilitySpeed;

                    if (visibility <= visibilitySet)
                    {
                        visibility = visibilitySet;
                    }
                }
                else if (visibility < visibilitySet)
                {
                    visibility += visibilitySpeed;

                    if (visibility >= visibilitySet)
                    {
                        visibility = visibilitySet;
                    }
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Multiplying the colour scales every channel including alpha, which produces the
                // fade; frame 0 of the single-cell sheet is drawn.
                sprite.Draw(spriteBatch, 0, position, color * visibility, rotation, scale);
            }
        }

        public override void PreRender()
        {
        }
        #endregion
    }
}
