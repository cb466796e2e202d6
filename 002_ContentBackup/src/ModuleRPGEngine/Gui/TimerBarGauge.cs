using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.GUI {
    /// <summary>
    /// A gauge that decreases over time, typically in a timer or battle, based on a given "TickCount".
    /// </summary>
    public class TimerBarGauge : Gauge {
        /// <summary>
        /// Number of Process calls between each drop of GaugeSpeed. Count counts down from it.
        /// </summary>
        private readonly int TickCount;
        private int Count;

        private SpriteBatch sBatch;
        private Matrix viewMatrix;

        // Textures
        private RenderTarget2D NewImage;
        private Texture2D BlackImage;
        private Texture2D GaugeFillCutoutImage; // GaugeCutout texture
        private SpriteSheet GaugeFillFinalImage; // The final fill image, created through PreRender

        private List<SpriteSheet> FillImage; // An image of shades to show the gauge crossing.
        private List<float> FillImageVisibility; // The visibility of each FillImage.

        private SafetyFillStyle safetyStyle = new SafetyFillStyle();
        private int currentStyle;
        private bool CutFillForPosition;

        private int GaugeSpeed;

        private int currentDisplay;
        private int displaySpeed;
        private int cutPosition; // for cutting gauge fill

        private Animate Animation;
        private Animate FillAnimation;

        // Effects
        private Effect Clip;

        /// <summary>
        /// Initializes a new instance of the <see cref="TimerBarGauge"/> class.
        /// </summary>
        /// <param name="s">The Scene for this gauge to belong to.</param>
        /// <param name="gaugeCutoutImage">The cutout image for the gauge fill.</param>
        /// <param name="pos">The position of the gauge.</param>
        /// <param name="gaugeImage">The gauge image itself.</param>
        /// <param name="framesOnSheet">The gauge's image's frames on the sheet.</param>
        /// <param name="animations">The animations for the gauge.</param>
        /// <param name="fps">The fps for the gauge's animations.</param>
        /// <param name="startOnCreation">Due to animations, should the gauge start animating once created?</param>
        /// <param name="fillImage">The fillimage of the gauge, that moves inside the cutout.</param>
        /// <param name="framesOnSheetFill">The gauge fill's image's frames on the sheet.</param>
        /// <param name="animationsFill">The fill gauge's animations.</param>
        /// <param name="fpsFill">The fird gauge's animations' fps.</param>
        /// <param name="startOnCreationFill">Should the gauge fill start animating right away.</param>
        /// <param name="safetyStylePercents">Percentages of when to show the next safety fill position.</param>
        /// <param name="cutFillForPosition">Should the gauge cut the safetyStyle images, based on it's cutout image?</param>
        /// <param name="min">What should be the minimum value?</param>
        /// <param name="max">What should be the maximum value?</param>
        /// <param name="time">What should be the TickCount?</param>
        /// <param name="gaugeSpeed">How much should the gauge go down by?</param>
        /// <param name="gaugeFillSpeed">How much should the GaugeFillCutoutImage go down by?</param>
        /// <param name="startPercent">Where do you want the gauge to start inside of the min-max bounds?</param>
        public TimerBarGauge(Scene s, string gaugeCutoutImage,
                             Vector2 pos, string gaugeImage, IVector2 framesOnSheet, int[][] animations, int fps, bool startOnCreation,
                             List<string> fillImage, IVector2 framesOnSheetFill, int[][] animationsFill, int fpsFill, bool startOnCreationFill,
                             List<int> safetyStylePercents, bool cutFillForPosition,
                             int min, int max, int time, int gaugeSpeed, int gaugeFillSpeed,
                             float startPercent)
        {
            Owner = s;
            sBatch = new SpriteBatch(GameProperties.GraphicsDeviceReference);
            BlackImage = Owner.LoadTexture(@"Images\\Default\\blackPixel");
            GaugeFillCutoutImage = Owner.LoadTexture(gaugeCutoutImage);

            // The render target is sized to the cutout image, so every fill layer is stretched to
            // the cutout's size.
            NewImage = new RenderTarget2D(GameProperties.GraphicsDeviceReference, GaugeFillCutoutImage.Width, GaugeFillCutoutImage.Height);
            Clip = Owner.SceneContent.Load<Effect>(@"Effects\\ClipBlack");

            Texture2D temp = Owner.LoadTexture(gaugeImage);
            sprite = new SpriteSheet(temp, framesOnSheet);
            Animation = new Animate(animations, fps, false);
            
            FillImage = new List<SpriteSheet>();
            FillImageVisibility = new List<float>();
            for (int i = 0; i <= fillImage.Count - 1; i++) {
                temp = Owner.LoadTexture(fillImage[i]);
                FillImage.Add(new SpriteSheet(temp, new IVector2(framesOnSheetFill.X, framesOnSheetFill.Y)));
                FillImageVisibility.Add(1f);
            }

            // The percents are copied into a new list, so later changes to the caller's list do
            // not reach the gauge.
            safetyStyle = new SafetyFillStyle();

            safetyStyle.Percent_Above = new List<int>();
            foreach (int i in safetyStylePercents) {
                safetyStyle.Percent_Above.Add(i);
            }

            FillAnimation = new Animate(animationsFill, fpsFill, false);

            minimum = min;
            maximum = max;

            position = pos;
            visible = true;
            visibility = 1f;
            scale = Vector2.One;
            color = Color.White;

            layer = 10;

            // Truncated toward zero and not clamped here: min 0, max 100, 0.375 gives 37. A
            // startPercent outside 0-1 is only pulled back into bounds by Process.
            current = (int)(min + (max - min) * startPercent);
            currentDisplay = current;

            displaySpeed = gaugeFillSpeed;
            GaugeSpeed = gaugeSpeed;
            TickCount = time;
            Count = TickCount;

            InitializeDraw();
        }

        /// <summary>
        /// Checks if this gauge has hit absolute zero.
        /// </summary>
        /// <returns>Whether the gauge has hit absolute zero.</returns>
        public bool AbsoluteZeroTime() {
            // Waits for the displayed fill as well as the value, so it stays false while the fill
            // is still sliding down.
            if (current <= minimum && currentDisplay <= minimum) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// The process logic of the timer gauge.
        /// </summary>
        public override void Process() {
            // Control the gauge's process.
            --Count;
            // With TickCount 60 and GaugeSpeed 1, the value drops by 1 every 60 calls. A TickCount
            // of 0 or less drops it on every call.
            if (Count <= 0) {
                Count = TickCount;
                AlterCurrentValue(-GaugeSpeed);
            }

            // Control the gauge fill to increase/decrease.
            if (currentDisplay != current) {
                // The displayed value steps toward current by displaySpeed and snaps to avoid
                // overshooting: display 50, current 47, speed 2 goes 48 then 47. A speed of 0
                // never moves.
                if (currentDisplay > current) {
                    currentDisplay -= displaySpeed;

                    if (currentDisplay < current) {
                        currentDisplay = current;
                    }
                }
                else if (currentDisplay < current) {
                    currentDisplay += displaySpeed;

                    if (currentDisplay > current) {
                        currentDisplay = current;
                    }
                }

                // The value is in pixels of cutout height. With height 100 and display 30, the top
                // 70 rows are blacked out.
                cutPosition = GaugeFillCutoutImage.Height - currentDisplay;
            }

            // Clamps the field directly, because the bound-changing methods do not re-clamp it.
            if (current >= maximum) {
                current = maximum;
            }
            if (current <= minimum) {
                current = minimum;
            }
            
            currentStyle = safetyStyle.StyleToUse(Percent);

            // Layers at or above the current style fade in and the rest fade out, at 0.02 per
            // call. A full fade takes 50 calls.
            for (int i = 0; i <= FillImageVisibility.Count - 1; i++) {
                if (i >= currentStyle) {
                    FillImageVisibility[i] += 0.02f;

                    if (FillImageVisibility[i] >= 1f) {
                        FillImageVisibility[i] = 1f;
                    }
                }
                else {
                    FillImageVisibility[i] -= 0.02f;

                    if (FillImageVisibility[i] <= 0f) {
                        FillImageVisibility[i] = 0f;
                    }
                }
            }
        }

        /// <summary>
        /// Draws this object to the spriteBatch argument.
        /// </summary>
        /// <param name="spriteBatch">The SpriteBatch to draw to.</param>
        public override void Draw(SpriteBatch spriteBatch) {
            viewMatrix = Owner.Cameras[Owner.CurrentCameraDrawing].ViewMatrix;

            // Ends the caller's batch to draw the fill with the Clip effect. The batch is then
            // reopened without an effect so the caller's own End still pairs up.
            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise, Clip, viewMatrix);
            // GaugeFillFinalImage is only created in PreRender, so PreRender must run before the
            // first Draw.
            GaugeFillFinalImage.Draw(spriteBatch, 0, position, color, rotation, scale);

            spriteBatch.End();
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise, null, viewMatrix);
            
            sprite.Draw(spriteBatch, 0, position, color, rotation, scale);
        }

        /// <summary>
        /// For prerendering any images/data, etc. Mostly used for gauges.
        /// </summary>
        public override void PreRender() {
            GameProperties.GraphicsDeviceReference.SetRenderTarget(NewImage);
            GameProperties.GraphicsDeviceReference.Clear(Color.Black);

            sBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend, SamplerState.LinearClamp, DepthStencilState.None, RasterizerState.CullCounterClockwise, null);
            
            int i = 0;
            // Drawn from last to first, so layer 0 ends up on top.
            for (i = FillImage.Count - 1; i >= 0; i -= 1) {
                sBatch.Draw(FillImage[i].SourceImage, new Rectangle(0, 0, GaugeFillCutoutImage.Width, GaugeFillCutoutImage.Height), FillImage[i].SourceRectangles[0], Color.White * FillImageVisibility[i]);
            }
            sBatch.Draw(GaugeFillCutoutImage, new Rectangle(0, 0, GaugeFillCutoutImage.Width, GaugeFillCutoutImage.Height), Color.White);
            // Covers the top cutPosition rows of the composed fill.
            sBatch.Draw(BlackImage, new Rectangle(0, 0, GaugeFillCutoutImage.Width, cutPosition), Color.Black);
            
            sBatch.End();

            // Clearing the back buffer wipes anything already drawn this frame, so PreRender must
            // run before the main scene draw.
            GameProperties.GraphicsDeviceReference.SetRenderTarget(null);
            GameProperties.GraphicsDeviceReference.Clear(Color.Black);

            Texture2D newImage = NewImage as Texture2D;
            // Wraps the same render target as a single frame on each call.
            GaugeFillFinalImage = new SpriteSheet(newImage, new IVector2(1));
        }
    }
}
