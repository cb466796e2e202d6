/*
 * Steps a sprite through frame sequences, where each row of the jagged array is one animation and
 * its entries are the values handed back as the frame to draw. The owner calls AnimateSprite once
 * per update, and a counter advances the frame only every countTo calls. Play, Pause and Stop
 * switch between running, frozen and reset-to-first-frame states. Whenever the rate or speed
 * changes, countTo is worked out again from framesPerSecond and speed.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace MRPG
{
    public class Animate
    {
        /// <summary>
        /// count rises by one on each running AnimateSprite call, and the frame advances when it
        /// reaches countTo.
        /// </summary>
        private int framesPerSecond, countTo, count;
        /// <summary>
        /// numAnimations is the highest valid animation index, not the number of sets.
        /// </summary>
        private int currentAnimation, currentFrame, numAnimations;
        private int[][] AnimationSets;
        private bool animationRunning;
        private bool animationStopped;
        private bool pauseAtEndofAnimation;
        private float speed;

        public int CurrentAnimation
        {
            get { return currentAnimation; }
        }

        public int CurrentFrame
        {
            get { return currentFrame; }
        }

        public bool PauseAtEndOfAnimation
        {
            set { pauseAtEndofAnimation = value; }
        }

        public int[][] AnimationSetsReference
        {
            get { return AnimationSets; }
        }

        public int NumberOfAnimations
        {
            get { return numAnimations; }
        }

        public Animate(int[][] anims, int fps, bool pauseAtEnd)
        {
            AnimationSets = anims;
            // Length - 1, so an array with two rows gives 1.
            numAnimations = AnimationSets.Length - 1;

            framesPerSecond = fps;
            // Only the constructor raises a rate below 1 to 1; the Change methods guard the
            // product instead.
            if (framesPerSecond < 1) framesPerSecond = 1;

            speed = 1;

            // With fps 10 and speed 1 this is 100 / 10 = 10 calls per frame. Any rate above 100
            // gives 0, so every call advances a frame.
            countTo = 100 / (int)(framesPerSecond * speed);
            count = 0;

            pauseAtEndofAnimation = pauseAtEnd;

            animationStopped = false;
        }

        /// <summary>
        /// Returns the value stored at the current frame of the current animation. Nothing advances
        /// until Play is called, because animationRunning starts out false.
        /// </summary>
        public int AnimateSprite()
        {
            if (animationRunning)
            {
                count += 1;

                if (count >= countTo)
                {
                    count = 0;

                    // Wraps from the last index back to 0, so a three-frame animation cycles 0, 1,
                    // 2, 0.
                    if (AnimationSets[currentAnimation].Length - 1 > currentFrame)
                    {
                        currentFrame += 1;
                    }
                    else
                    {
                        currentFrame = 0;
                    }
                }

                // Checked on every running call, not only when the frame changes, so an animation
                // started on its last frame stops at once. With this flag set, the frame holds on
                // the last entry instead of wrapping.
                if (pauseAtEndofAnimation)
                {
                    if (IsLastFrame())
                    {
                        animationRunning = false;
                    }
                }
            }
            else if (animationStopped)
            {
                // After Stop the frame stays at 0, even if ChangeCurrentFrame has moved it.
                currentFrame = 0;
            }

            return AnimationSets[currentAnimation][currentFrame];
        }

        public void Play()
        {
            animationRunning = true;
            animationStopped = false;
        }

        public void Play(int animation, bool reset)
        {
            currentAnimation = animation;
            animationStopped = false;

            if (reset)
            {
                currentFrame = 0;
            }

            animationRunning = true;
        }

        /// <summary>
        /// Starts on a frame drawn from MMath.RandomInt over the set's index range instead of frame
        /// 0.
        /// </summary>
        public void PlayRandomStart(int animation)
        {
            currentAnimation = animation;
            animationStopped = false;
            currentFrame = MMath.RandomInt(0, AnimationSets[currentAnimation].Length - 1);
            animationRunning = true;
        }

        /// <summary>
        /// Freezes on the current frame; unlike after Stop, a later Play continues from it.
        /// </summary>
        public void Pause()
        {
            animationRunning = false;
            animationStopped = false;
        }

        public void Stop()
        {
            animationRunning = false;
            animationStopped = true;
            currentFrame = 0;
        }

        public void ChangeAnimationFramesPerSecond(int fps)
        {
            framesPerSecond = fps;

            // Max(1, …) keeps the divisor positive. For example, fps 10 at speed 0.05 gives
            // (int)0.5 = 0, which is raised to 1, so countTo becomes 100.
            countTo = 100 / System.Math.Max(1, (int)(framesPerSecond * speed));
        }

        public void ChangeAnimationSpeed(float spd)
        {
            speed = spd;

            countTo = 100 / System.Math.Max(1, (int)(framesPerSecond * speed));
        }

        public void ChangeAnimationFramesPerSecondSpeed(int fps, float spd)
        {
            framesPerSecond = fps;
            speed = spd;

            countTo = 100 / System.Math.Max(1, (int)(framesPerSecond * speed));
        }

        /// <summary>
        /// Switches set without touching the running state. Without reset the old frame index is
        /// kept, so it must fit within the new set's length.
        /// </summary>
        public void ChangeAnimation(int animation, bool resetAnimation)
        {
            currentAnimation = animation;

            if (resetAnimation)
            {
                currentFrame = 0;
            }
        }

        public void ChangeCurrentFrame(int frame)
        {
            currentFrame = frame;
        }

        public bool IsLastFrame()
        {
            return AnimationSets[currentAnimation].Length - 1 == currentFrame;
        }

        /// <summary>
        /// Also true before the first Play and after Stop, since only animationRunning is checked.
        /// </summary>
        public bool IsPaused()
        {
            return !animationRunning;
        }
    }
}
