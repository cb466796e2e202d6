/*
 * A dialogue portrait drawn from a single-frame texture that starts hidden. On each Process call
 * it eases its tint brightness toward brightnessSet one step at a time and runs any attached image
 * effects. It draws at its base position plus moveToPosition and any effect offset.
 */
using MRPG;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MRPG.Dialogue
{
    public class DialogueAvatar : MRPGDrawableObject
    {
        public Vector2 moveToPosition;
        public float brightnessSet;
        float currentBrightness;
        float brightnessSpeed;
        Animate animation;
        bool animated;

        /// <summary>
        /// Loads the image as a 1×1 sheet, so frame 0 is the whole texture.
        /// </summary>
        public DialogueAvatar(Scene s, string image, Vector2 pos, int lay)
        {
            Owner = s;
            Texture2D spriteTexture = Owner.LoadTexture(image);
            sprite = new SpriteSheet(spriteTexture, new IVector2(1, 1));
            position = pos;
            rotation = 0;
            scale = new Vector2(1, 1);
            color = Color.White;
            visibility = 1;
            visible = false;
            layer = lay;
            moveToPosition = new Vector2(0,0);
            brightnessSet = 1;
            currentBrightness = 1;
            animated = false;
            InitializeDraw();
        }

        public override void Process()
        {
            // Brightness moves by brightnessSpeed per call and snaps to brightnessSet when it
            // would overshoot; the tint is only rebuilt while the two differ.
            if (currentBrightness != brightnessSet)
            {
                if (currentBrightness < brightnessSet)
                {
                    currentBrightness += brightnessSpeed;
                    if (currentBrightness >= brightnessSet)
                    {
                        currentBrightness = brightnessSet;
                    }
                }
                else if (currentBrightness > brightnessSet)
                {
                    currentBrightness -= brightnessSpeed;
                    if (currentBrightness <= brightnessSet)
                    {
                        currentBrightness = brightnessSet;
                    }
                }
                // Brightness scales white's colour channels only, so 0.5 gives half-bright gray at
                // full alpha.
                color = Operators.PercentColor(Color.White, currentBrightness);
            }
            if (animated)
            {
                animation.AnimateSprite();
            }
            foreach (ImageEffect ie in Effects)
                ie.Process();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Visibility multiplies the whole colour, alpha included, so fading stacks on top of
            // the brightness dimming.
            if(visible == true)
                sprite.Draw(spriteBatch, 0, position + moveToPosition + PositionAdjust, color * visibility, 0, scale);
        }

        public override void PreRender()
        {
        }
    }
}
