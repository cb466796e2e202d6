/*
 * Drives per-tick visual changes on a drawable object. Each ImageEffect holds a type and a set of
 * general-purpose slots whose meaning depends on that type, and Process reads and rewrites those
 * slots to change the owner's visibility, scale, layer, position offset or animation.
 * ImageEffectCreator builds effects for specific types by placing each argument into a given
 * constructor slot, so the slot order in each factory must match what the matching case in Process
 * reads. Effects keep their running state (phase, counters, direction flags) in the same slots
 * they were configured with, so each instance carries its own progress. Operators holds colour
 * helpers that work in the 0–1 float space of Vector4.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MRPG
{
    /// <summary>
    /// This class stores information on what kind of image effect it is, 
    /// as well as allows to modify a bunch of data
    /// belonging to image effects alone
    /// </summary>
    public class ImageEffect
    {
        /// <summary>
        /// Object whose Visibility, Scale, Layer, PositionAdjust or animation Process rewrites; the
        /// two animation cases also cast it to AnimatedImage.
        /// </summary>
        public MRPGDrawableObject Owner;//owner of this class
        public ImageEffectType Type;//type of image effect it is
        /// <summary>
        /// When false, Process does nothing; ChangeLayerOnce clears it after one run, and the other
        /// cases leave it set.
        /// </summary>
        public bool Active;//is currently active

        //miscellaneous storage pieces
        public bool ActionDirectiveBool;
        public int ActionDirectiveInteger;
        /// <summary>
        /// The float slots are both configuration and running state: the wave, circle and slide
        /// cases advance ActionDirectiveFloat as a phase on every call, and the random-direction
        /// case overwrites _3 and _4 with radian values.
        /// </summary>
        public float ActionDirectiveFloat, ActionDirectiveFloat_2, 
            ActionDirectiveFloat_3, ActionDirectiveFloat_4;
        /// <summary>
        /// Holds the last offset computed by the wave cases, or the per-tick velocity chosen by the
        /// random-direction case.
        /// </summary>
        public Vector2 ActionDirectiveVector2;
        public string ActionDirectiveString;
        public Color ActionDirectiveColor;

        /// <summary>
        /// Copies each argument into its slot unchanged; ImageEffectCreator relies on this
        /// positional order to give each type its meaning.
        /// </summary>
        public ImageEffect(MRPGDrawableObject owner, ImageEffectType type,
            bool act, bool adb, int adi, float adf, float adf2, float adf3, float adf4,
            Vector2 adv2, string ads, Color adc)
        {
            Owner = owner;
            Type = type;
            Active = act;
            ActionDirectiveBool = adb;
            ActionDirectiveInteger = adi;
            ActionDirectiveFloat = adf;
            ActionDirectiveFloat_2 = adf2;
            ActionDirectiveFloat_3 = adf3;
            ActionDirectiveFloat_4 = adf4;
            ActionDirectiveVector2 = adv2;
            ActionDirectiveString = ads;
            ActionDirectiveColor = adc;
        }

        /// <summary>
        /// Process image effect logic for DrawableObject. Different functionality for every method of the ImageEffect Creator
        /// </summary>
        public void Process()
        {
            // The owners call this once per tick from their own Process, so every speed and step
            // value below is an amount per call.
            if (Active == true)
            {
                switch (Type)
                {
                    //*****************************POSITION*********************************//
                    //not used....yet
                    case ImageEffectType.PositionRandomVelocity:
                    case ImageEffectType.PositionRandomDirection:
                        break;
                    // One-shot: writes the layer, then clears Active so later calls skip the
                    // effect entirely.
                    case ImageEffectType.ChangeLayerOnce: Owner.Layer = ActionDirectiveInteger; Active = false; break;

                    //*****************************PERCENTAGE*********************************//
                    case ImageEffectType.PressStartFade:
                        // ActionDirectiveFloat is a counter that climbs by ActionDirectiveFloat_2
                        // up to ActionDirectiveInteger and then falls back to 0;
                        // ActionDirectiveBool says which way it is going. The creator starts it at
                        // 0 heading down, so the first call clamps it to 0 and turns it around,
                        // leaving the owner invisible for that tick.
                        if (ActionDirectiveBool == true)
                        {
                            ActionDirectiveFloat += ActionDirectiveFloat_2;
                            if (ActionDirectiveFloat >= (float)ActionDirectiveInteger)
                            {
                                ActionDirectiveFloat = (float)ActionDirectiveInteger;
                                ActionDirectiveBool = false;
                            }
                        }
                        else
                        {
                            ActionDirectiveFloat -= ActionDirectiveFloat_2;
                            if (ActionDirectiveFloat <= 0)
                            {
                                ActionDirectiveFloat = 0;
                                ActionDirectiveBool = true;
                            }
                        }
                        // Visibility is the counter capped at 1, so a limit above 1 adds a hold at
                        // full opacity. With limit 3 and step 0.05, the owner fades in over 20
                        // ticks, stays fully visible for 40 ticks up and 40 down, then fades out
                        // over 20.
                        if (ActionDirectiveFloat >= 1)
                            Owner.Visibility = 1;
                        else
                            Owner.Visibility = ActionDirectiveFloat;
                        break;
                    case ImageEffectType.LinearFade:
                        // ActionDirectiveBool true lowers visibility by ActionDirectiveFloat
                        // toward the target in ActionDirectiveFloat_2; false raises it. Once the
                        // target is reached the guard stops further change, but the effect stays
                        // active. Example: from 1 with step 0.3 toward 0 gives 0.7, 0.4, 0.1, then
                        // 0.
                        if (ActionDirectiveBool == true)
                        {
                            if (Owner.Visibility > ActionDirectiveFloat_2)
                            {
                                Owner.Visibility -= ActionDirectiveFloat;
                                if (Owner.Visibility <= ActionDirectiveFloat_2)
                                    Owner.Visibility = ActionDirectiveFloat_2;
                            }
                                
                        }
                        else
                        {
                            if (Owner.Visibility < ActionDirectiveFloat_2)
                            {
                                Owner.Visibility += ActionDirectiveFloat;
                                if (Owner.Visibility >= ActionDirectiveFloat_2)
                                    Owner.Visibility = ActionDirectiveFloat_2;
                            }

                        }
                        break;
                    // Bounces visibility without end between ActionDirectiveFloat_2 (low) and
                    // ActionDirectiveFloat_3 (high). ActionDirectiveBool is true while heading
                    // down, and the creator starts it heading down.
                    case ImageEffectType.LinearFadeInOut:
                        if (ActionDirectiveBool == true)
                        {
                            if (Owner.Visibility > ActionDirectiveFloat_2)
                            {
                                Owner.Visibility -= ActionDirectiveFloat;
                                if (Owner.Visibility <= ActionDirectiveFloat_2)
                                {
                                    Owner.Visibility = ActionDirectiveFloat_2;
                                    ActionDirectiveBool = false;
                                }
                            }
                            else
                            {
                                // Already at or below the low bound, for example when the owner
                                // started there, so it only turns around and leaves visibility
                                // alone this tick.
                                ActionDirectiveBool = false;
                            }

                        }
                        else
                        {
                            if (Owner.Visibility < ActionDirectiveFloat_3)
                            {
                                Owner.Visibility += ActionDirectiveFloat;
                                if (Owner.Visibility >= ActionDirectiveFloat_3)
                                {
                                    Owner.Visibility = ActionDirectiveFloat_3;
                                    ActionDirectiveBool = true;
                                }
                            }
                            else
                            {
                                // Same turnaround at the high bound, again without changing
                                // visibility on this tick.
                                ActionDirectiveBool = true;
                            }

                        }
                        break;
                    // Moves both scale axes by ActionDirectiveFloat toward ActionDirectiveFloat_2,
                    // shrinking when ActionDirectiveBool is true. Only Scale.X is compared, and on
                    // arrival both axes are set to the target, so a non-uniform scale ends
                    // uniform.
                    case ImageEffectType.LinearScale:
                        if (ActionDirectiveBool == true)
                        {
                            if (Owner.Scale.X > ActionDirectiveFloat_2)
                            {
                                Owner.Scale = new Vector2(Owner.Scale.X - ActionDirectiveFloat,
                                    Owner.Scale.Y - ActionDirectiveFloat);
                            }
                            // This check runs after the step even when no step was taken, so an
                            // owner already past the target snaps straight to it on the first
                            // call.
                            if (Owner.Scale.X <= ActionDirectiveFloat_2)
                                Owner.Scale = new Vector2(ActionDirectiveFloat_2, ActionDirectiveFloat_2);//ugly, but yadda

                        }
                        else
                        {
                            if (Owner.Scale.X < ActionDirectiveFloat_2)
                            {
                                Owner.Scale = new Vector2(Owner.Scale.X + ActionDirectiveFloat,
                                    Owner.Scale.Y + ActionDirectiveFloat);
                            }
                            if (Owner.Scale.X >= ActionDirectiveFloat_2)
                                Owner.Scale = new Vector2(ActionDirectiveFloat_2, ActionDirectiveFloat_2);//ugly, but yadda
                        }
                        break;
                    //*****************************EFFECT RELATED*******************************//
                    case ImageEffectType.PositionXWave:
                        // ActionDirectiveFloat is the phase, advanced by ActionDirectiveFloat_2
                        // per tick, and ActionDirectiveFloat_3 is the amplitude. The offset
                        // replaces PositionAdjust rather than adding to it. Example: phase 0, step
                        // 0.1, amplitude 10 gives about 1.0 after one tick and close to 10 after
                        // 16 ticks.
                        ActionDirectiveFloat += ActionDirectiveFloat_2;
                        ActionDirectiveVector2 = new Vector2((float)Math.Sin((double)ActionDirectiveFloat) *
                            ActionDirectiveFloat_3, 0);
                        Owner.PositionAdjust = ActionDirectiveVector2;
                        break;
                    case ImageEffectType.PositionYWave:
                        // Same phase, step and amplitude slots as the X wave, applied to Y only.
                        ActionDirectiveFloat += ActionDirectiveFloat_2;
                        ActionDirectiveVector2 = new Vector2(0, (float)Math.Sin((double)ActionDirectiveFloat) *
                            ActionDirectiveFloat_3);
                        Owner.PositionAdjust = ActionDirectiveVector2;
                        break;
                    case ImageEffectType.PositionClockwiseCircle:
                        // x is r·sin(t) and y is −r·cos(t), since sin(t+π/2) equals cos(t). At t =
                        // 0 the offset is (0, −r), straight up on a screen where Y grows downward;
                        // at t = π/2 it is (r, 0), to the right. So increasing t moves the owner
                        // clockwise around its base position.
                        ActionDirectiveFloat += ActionDirectiveFloat_2;
                        float xClock = ((float)Math.Sin((double)ActionDirectiveFloat))
                            * ActionDirectiveFloat_3;
                        float yClock = ((float)Math.Sin((double)(ActionDirectiveFloat + Math.PI / 2)))
                            * ActionDirectiveFloat_3 * -1;
                        Owner.PositionAdjust = new Vector2(xClock, yClock);
                        break;
                    case ImageEffectType.PositionCounterClockWiseCircle:
                        // Negating x mirrors the clockwise path: from (0, −r) at t = 0 it reaches
                        // (−r, 0) at t = π/2, which runs counter-clockwise on screen.
                        ActionDirectiveFloat += ActionDirectiveFloat_2;
                        float xCounterClock = ((float)Math.Sin((double)ActionDirectiveFloat))
                            * ActionDirectiveFloat_3 * -1;
                        float yCounterClock = ((float)Math.Sin((double)(ActionDirectiveFloat + Math.PI / 2)))
                            * ActionDirectiveFloat_3 * -1;
                        Owner.PositionAdjust = new Vector2(xCounterClock, yCounterClock);
                        break;
                    case ImageEffectType.PositionXSlow:
                        // The phase climbs toward 0 and is held there, and the offset is
                        // ActionDirectiveFloat_3·t². A negative starting phase therefore gives an
                        // offset that shrinks ever more slowly until it reaches 0. Example: t from
                        // −10 in steps of 1 with factor 2 gives 162, 128, 98, …, then 0.
                        // ActionDirectiveBool puts the offset on the negative side.
                        ActionDirectiveFloat += ActionDirectiveFloat_2;
                        if (ActionDirectiveFloat >= 0)
                            ActionDirectiveFloat = 0;
                        float x = (ActionDirectiveFloat * ActionDirectiveFloat)
                            * ActionDirectiveFloat_3;
                        if (ActionDirectiveBool == true)
                            x *= -1;
                        Owner.PositionAdjust = new Vector2(x, 0);
                        break;
                    case ImageEffectType.PositionYSwoop:
                        // The offset is k·t² + k·t, that is k·t·(t+1), with t climbing to 0 and
                        // held there. Below t = −1 it has the sign of k, it crosses 0 at t = −1,
                        // swings to the other side with its extreme of −k/4 at t = −0.5, and
                        // settles at 0. Example k = 2: t = −3 gives 12, t = −1 gives 0, t = −0.5
                        // gives −0.5.
                        ActionDirectiveFloat += ActionDirectiveFloat_2;
                        if (ActionDirectiveFloat >= 0)
                            ActionDirectiveFloat = 0;
                        float y = ((ActionDirectiveFloat_3 * (ActionDirectiveFloat * ActionDirectiveFloat))
                            + (ActionDirectiveFloat_3 * ActionDirectiveFloat));
                        if (ActionDirectiveBool == true)
                            y *= -1;
                        Owner.PositionAdjust = new Vector2(0, y);
                        break;
                    // Picks a velocity only while ActionDirectiveBool is true, then adds that same
                    // vector to PositionAdjust on every tick, so the owner drifts in a straight
                    // line. Setting ActionDirectiveBool back to true makes it pick again.
                    case ImageEffectType.PositionRandomVelocityDirection:
                        if(ActionDirectiveBool == true)
                        {
                            //setup speed
                            Guid guid = Guid.NewGuid();
                            // Seeds Random from the first eight hex digits of a new GUID instead
                            // of the clock-based default seed, so effects created in the same tick
                            // still get different values.
                            Random random = new Random(Int32.Parse(guid.ToString().Substring(0, 8),
                                System.Globalization.NumberStyles.HexNumber));
                            ActionDirectiveBool = false;
                            // Random.Next excludes its upper bound, so the whole part lies between
                            // min and max−1. The added hundredths, from −1.00 to 0.99, are then
                            // clamped back into [min, max]. Example min 2, max 5: Next gives 2, 3
                            // or 4, and 2 − 0.5 = 1.5 clamps to 2.
                            float velocity = random.Next((int)ActionDirectiveFloat, (int)ActionDirectiveFloat_2);
                            //randomize
                            velocity += (random.Next(-100, 100) * .01f);
                            if(velocity >= ActionDirectiveFloat_2)
                                velocity = ActionDirectiveFloat_2;
                            if(velocity <= ActionDirectiveFloat)
                                velocity = ActionDirectiveFloat;

                            //setup angle
                            ActionDirectiveFloat_3 = MMath.DegreeToRadian(ActionDirectiveFloat_3);
                            ActionDirectiveFloat_4 = MMath.DegreeToRadian(ActionDirectiveFloat_4);
                            ActionDirectiveFloat_3 *= 100;
                            ActionDirectiveFloat_4 *= 100;
                            float angle = random.Next((int)ActionDirectiveFloat_3, (int)ActionDirectiveFloat_4);
                            angle /= 100f;
                            ActionDirectiveFloat_3 /= 100;
                            ActionDirectiveFloat_4 /= 100;
                            
                            if(angle <= ActionDirectiveFloat_3)
                                angle = ActionDirectiveFloat_3;
                            if(angle >= ActionDirectiveFloat_4)
                                angle = ActionDirectiveFloat_4;
                            // After clamping to the configured range, the angle is also clamped to
                            // 0…2π.
                            if(angle <= 0)
                                angle = 0;
                            if(angle >= MathHelper.TwoPi)
                                angle = MathHelper.TwoPi;

                            // (sin a, −cos a) makes angle 0 point up the screen and π/2 point
                            // right, so angles run clockwise from straight up; the unit vector is
                            // then scaled by the chosen speed.
                            ActionDirectiveVector2 = new Vector2((float)Math.Sin(angle),
                                -(float)Math.Cos(angle));
                            ActionDirectiveVector2 *= velocity;
                        }
                        if(ActionDirectiveBool == false)
                            Owner.PositionAdjust += ActionDirectiveVector2;
                        break;
                    //***Animation Methods***//
                    case ImageEffectType.AnimationSingleRandom:
                        // Runs once: it picks an animation index from ActionDirectiveFloat up to,
                        // but not including, ActionDirectiveFloat_2 and plays it. The creator adds
                        // 1 to the maximum so the requested highest number can be picked.
                        if (ActionDirectiveBool == true)
                        {
                            System.Guid guid = System.Guid.NewGuid();
                            Random random = new Random(Int32.Parse(guid.ToString().Substring(0, 8),
                                System.Globalization.NumberStyles.HexNumber));
                            ActionDirectiveBool = false;
                            ActionDirectiveInteger = random.Next((int)ActionDirectiveFloat, (int)ActionDirectiveFloat_2);
                            // If the owner is not an AnimatedImage, the cast throws and the empty
                            // catch discards it, so the effect does nothing. ActionDirectiveBool
                            // is already false by then, so it is not retried.
                            try
                            {
                                AnimatedImage image = (AnimatedImage)Owner;
                                image.Animation.Play(ActionDirectiveInteger, true);
                            }
                            catch
                            {
                            }
                        }
                        break;
                    case ImageEffectType.FadeChangeAnimation:
                        // Uses the same rising and falling counter as PressStartFade. Each time
                        // the counter bottoms out while the owner is invisible, the animation
                        // advances by one while CurrentAnimation is below NumberOfAnimations,
                        // otherwise it goes back to 0. Here the owner must be an AnimatedImage,
                        // since this cast is not wrapped.
                        if (ActionDirectiveBool == true)
                        {
                            ActionDirectiveFloat += ActionDirectiveFloat_2;
                            if (ActionDirectiveFloat >= (float)ActionDirectiveInteger)
                            {
                                ActionDirectiveFloat = (float)ActionDirectiveInteger;
                                ActionDirectiveBool = false;
                            }
                        }
                        else
                        {
                            ActionDirectiveFloat -= ActionDirectiveFloat_2;
                            if (ActionDirectiveFloat <= 0)
                            {
                                AnimatedImage image = (AnimatedImage)Owner;
                                if (image.Animation.CurrentAnimation < image.Animation.NumberOfAnimations)
                                    image.Animation.ChangeAnimation(image.Animation.CurrentAnimation + 1, true);
                                else
                                    image.Animation.ChangeAnimation(0, true);
                                ActionDirectiveFloat = 0;
                                ActionDirectiveBool = true;
                            }
                        }
                        // The counter is clamped at both ends, so visibility stays within 0 to 1.
                        if (ActionDirectiveFloat >= 1)
                            Owner.Visibility = 1;
                        else if (ActionDirectiveFloat <= 0)
                            Owner.Visibility = 0;
                        else
                            Owner.Visibility = ActionDirectiveFloat;
                        break;
                }
            }
        }
    }
    #region ImageEffectCreator
    /// <summary>
    /// Static class used to easily create ImageEffect objects.
    /// </summary>
    public static class ImageEffectCreator
    {
        #region ***Position Methods***
        /// <summary>
        /// Changes the owners current layer to the desired input.
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="layerToChangeTo">Layer to change the owner to.</param>
        /// <returns>ImageEffect Object for adding to MRPGDrawableObject.Effects</returns>
        public static ImageEffect ChangeLayerOnce(MRPGDrawableObject owner, int layerToChangeTo)
        {
            // The layer goes in the integer slot, which is the only slot the ChangeLayerOnce case
            // reads.
            return new ImageEffect(owner, ImageEffectType.ChangeLayerOnce,
                true, false, layerToChangeTo, 0, 0, 0, 0, Vector2.Zero, "", Color.White);
        }
        #endregion
        #region ***Percentage Methods***
        /// <summary>
        /// Fades in and out. Very specific to the title screen.
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="fadeTime">Fade out before going back in.</param>
        /// <returns>ImageEffect Object for adding to MRPGDrawableObject.Effects</returns>
        public static ImageEffect PressStartFade(MRPGDrawableObject owner, int fadeTime, float fadeSpeed)
        {
            // fadeTime lands in the integer slot as the counter's ceiling and fadeSpeed in
            // ActionDirectiveFloat_2 as its step; ActionDirectiveFloat, the counter itself, starts
            // at 0.
            return new ImageEffect(owner, ImageEffectType.PressStartFade,
                true, false, fadeTime, 0, fadeSpeed, 0, 0, Vector2.Zero, "", Color.White);
        }
        /// <summary>
        /// Linear fading of an objects visibility.
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="fadeOut">True to fade out, false to fade in.</param>
        /// <param name="fadeSpeed">The amount of visibility subtracted/added per tick.</param>
        /// <param name="fadeTo">The visibility of the object to stop at. 1 for fade in, 0 for fade out.</param>
        /// <returns></returns>
        public static ImageEffect LinearFade(MRPGDrawableObject owner, bool fadeOut, float fadeSpeed, float fadeTo)
        {
            // fadeOut is stored as ActionDirectiveBool, fadeSpeed as the per-tick step and fadeTo
            // as the target.
            return new ImageEffect(owner, ImageEffectType.LinearFade,
                true, fadeOut, 0, fadeSpeed, fadeTo, 0, 0, Vector2.Zero, "", Color.White);
        }
        /// <summary>
        /// Linear variable fading of an objects visibility.
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="fadeSpeed">The amount of visibility subtracted/added per tick.</param>
        /// <param name="fadeMinimum">The minimum visibility to fade the object to.</param>
        /// <param name="fadeMaximum">The maximum visibility to fade the object to.</param>
        /// <returns></returns>
        public static ImageEffect LinearFadeInOut(MRPGDrawableObject owner, float fadeSpeed, float fadeMinimum, float fadeMaximum)
        {
            // Starts with ActionDirectiveBool true, so the first movement is toward fadeMinimum.
            return new ImageEffect(owner, ImageEffectType.LinearFadeInOut,
                true, true, 0, fadeSpeed, fadeMinimum, fadeMaximum, 0, Vector2.Zero, "", Color.White);
        }
        /// <summary>
        /// Linear scaling of an image.
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="shrink">True, shrink. Else, grow.</param>
        /// <param name="scaleSpeed">The amount of scale to add/subtract per tick.</param>
        /// <param name="scaleTo">Where to stop the scaling at. 1 is default original size.</param>
        /// <returns></returns>
        public static ImageEffect LinearScale(MRPGDrawableObject owner, bool shrink, float scaleSpeed, float scaleTo)
        {
            // shrink chooses the direction; shrinking toward a larger scaleTo snaps to scaleTo on
            // the first tick.
            return new ImageEffect(owner, ImageEffectType.LinearScale,
                true, shrink, 0, scaleSpeed, scaleTo, 0, 0, Vector2.Zero, "", Color.White);
        }
        #endregion
        #region ***Position Methods***
        /// <summary>
        /// Sine wave effect on the x axis.
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="startPosition">Starting position of the wave.</param>
        /// <param name="speed">Speed increase.</param>
        /// <param name="sizeOfWave">Size of the sine wave to start at.</param>
        /// <returns></returns>
        public static ImageEffect PositionXWave(MRPGDrawableObject owner, float startPosition, 
            float speed, float sizeOfWave)
        {
            // startPosition is the initial phase in radians fed to Math.Sin, speed is the phase
            // step per tick and sizeOfWave is the amplitude in position units.
            return new ImageEffect(owner, ImageEffectType.PositionXWave,
                true, false, 0, startPosition, speed, sizeOfWave, 0,
                Vector2.Zero, "", Color.White);
        }
        /// <summary>
        /// Sine wave effect on the y axis.
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="startPosition">Starting position of the wave.</param>
        /// <param name="speed">Speed increase.</param>
        /// <param name="sizeOfWave">Size of the sine wave to start at.</param>
        /// <returns>ImageEffect Object for adding to MRPGDrawableObject.Effects</returns>
        public static ImageEffect PositionYWave(MRPGDrawableObject owner, float startPosition, 
            float speed, float sizeOfWave)
        {
            // Same slot layout as PositionXWave, read by the Y-wave case.
            return new ImageEffect(owner, ImageEffectType.PositionYWave,
                true, false, 0, startPosition, speed, sizeOfWave, 0,
                Vector2.Zero, "", Color.White);
        }
        /// <summary>
        /// Random velocity and direction. Random directive bool must be changed to true to reset.
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="speedMin">Minimum speed.</param>
        /// <param name="speedMax">Maximum speed.</param>
        /// <param name="angleMin">Minimum angle.</param>
        /// <param name="angleMax">Maximum angle.</param>
        /// <returns>ImageEffect Object for adding to MRPGDrawableObject.Effects</returns>
        public static ImageEffect PositionRandomVelocityDirection(MRPGDrawableObject owner, 
            float speedMin, float speedMax,
            float angleMin, float angleMax)
        {
            // Angles are given in degrees and converted on the first tick; ActionDirectiveBool
            // starts true, so the first Process call picks the velocity.
            return new ImageEffect(owner, ImageEffectType.PositionRandomVelocityDirection,
                true, true, 0, speedMin, speedMax, angleMin, angleMax, Vector2.Zero, "", Color.White);
        }
        #endregion
        #region ***Animation Methods***
        /// <summary>
        /// Random Method
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="minimumAnimationNumber">Lowest animation number to pick for animation.</param>
        /// <param name="maximumAnimationNumber">Highest animation number to pick for animation.</param>
        /// <returns>ImageEffect Object for adding to MRPGDrawableObject.Effects</returns>
        public static ImageEffect AnimationSingleRandom(MRPGDrawableObject owner, 
            int minimumAnimationNumber, int maximumAnimationNumber)
        {
            // Random.Next treats its upper bound as exclusive, so adding 1 makes
            // maximumAnimationNumber itself a possible pick.
            maximumAnimationNumber++;
            return new ImageEffect(owner, ImageEffectType.AnimationSingleRandom,
                true, true, 0, minimumAnimationNumber, maximumAnimationNumber,
                0,0, Vector2.Zero, "", Color.White);
        }
        /// <summary>
        /// Fades in then out and changes to the next animation.
        /// </summary>
        /// <param name="owner">Owner Of the ImageEffect</param>
        /// <param name="fadeTime">Fade out before going back in.</param>
        /// <returns>ImageEffect Object for adding to MRPGDrawableObject.Effects</returns>
        public static ImageEffect FadeChangeAnimation(MRPGDrawableObject owner, int fadeTime, float fadeSpeed)
        {
            // Same slot layout as PressStartFade, read by the FadeChangeAnimation case.
            return new ImageEffect(owner, ImageEffectType.FadeChangeAnimation,
                true, false, fadeTime, 0, fadeSpeed, 0, 0, Vector2.Zero, "", Color.White);
        }
        #endregion
    }
    #endregion
    #region Extensions/Operators
    public static class Operators
    {
        /// <summary>
        /// Averages each channel, alpha included, in 0–1 float space; for example, black and white
        /// average to mid gray at full alpha.
        /// </summary>
        public static Color AverageColor(Color instance1, Color instance2) {
            Vector4 vect1 = instance1.ToVector4();
            Vector4 vect2 = instance2.ToVector4();
            Vector4 vect3 = vect1 + vect2;
            vect3 = vect3 / 2;
            Color color = new Color(vect3);
            return color;
        }
        /// <summary>
        /// Scales red, green and blue by colorPercent and alpha by alphaPercent; with 0.5 and 1,
        /// white becomes half-bright gray and stays opaque.
        /// </summary>
        public static Color PercentColor(Color instance, float colorPercent, float alphaPercent) {
            Vector4 vect1 = instance.ToVector4();
            vect1.X = vect1.X * colorPercent;
            vect1.Y = vect1.Y * colorPercent;
            vect1.Z = vect1.Z * colorPercent;
            vect1.W = vect1.W * alphaPercent;
            Color color = new Color(vect1.X, vect1.Y, vect1.Z, vect1.W);
            return color;
        }
        /// <summary>
        /// Overload that leaves alpha unchanged; DialogueAvatar uses it to dim white by its current
        /// brightness.
        /// </summary>
        public static Color PercentColor(Color instance, float colorPercent)
        {
            Vector4 vect1 = instance.ToVector4();
            vect1.X = vect1.X * colorPercent;
            vect1.Y = vect1.Y * colorPercent;
            vect1.Z = vect1.Z * colorPercent;
            Color color = new Color(vect1);
            return color;
        }
    }
    #endregion
}
