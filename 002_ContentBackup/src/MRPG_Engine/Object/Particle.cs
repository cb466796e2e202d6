/*
 * Particle holds the per-particle state that ParticleEmitter creates, advances and draws:
 * position, velocity, scale, rotation, visibility, remaining life, animation frame, tint and a
 * list of image effects. Four constructor overloads chain into one full constructor and pass null
 * for any animation or effect list they leave out. Process only queues the particle for removal
 * from its owning scene once Delete is set. Draw and PreRender are empty because the emitter draws
 * every particle itself through its own sprite sheet.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

namespace MRPG
{
    #region Particle

    public class Particle : MRPGDrawableObject
    {
        //public variables
        public Vector2 Velocity;
        public Vector2 Scale;
        /// <summary>
        /// ParticleEmitter lowers this by one on each of its Process calls and drops the particle
        /// once it reaches 0 or below, so a life of 1 lasts a single tick.
        /// </summary>
        public int LifeTimeRemaining;
        public Animate Animation;
        public int Frame;
        public Color ParticleColor;
        /// <summary>
        /// ParticleEmitter sets this as it takes the particle out of its list.
        /// </summary>
        public bool Delete;

        //contructor
        public Particle(Vector2 position, Vector2 velocity, Vector2 scale, float rotation, float visibility, int life, Animate animation, int startingFrame, Color particleColor, List<ImageEffect> effect)
        {
            // A new empty list is made first so Effects is never null, even when no effect list is
            // passed in.
            Effects = new List<ImageEffect>();
            Position = position;
            Velocity = velocity;
            Scale = scale;
            Rotation = rotation;
            
            Visibility = visibility;
            LifeTimeRemaining = life;
            

            Animation = animation;
            // With no animation given, a default is built from one row of nine frames (0 to 8) at
            // 24 fps, with false as its third argument.
            if (Animation == null)
            {
                int[][] animationPattern = new int[1][];
                animationPattern[0] = new int[9] { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
                Animation = new Animate(animationPattern, 24, false);
            }
            Animation.Play();
            // Frame is set from startingFrame after Play, so the first drawn frame is the given
            // one until the emitter overwrites it from the animation.
            Frame = startingFrame;
            ParticleColor = particleColor;
            visible = true;
            // A supplied list replaces the empty one by reference, so the particle and the caller
            // share the same list object.
            if (effect != null)
            {
                Effects = effect;
            }
        }
        /// <summary>
        /// Passes null for the animation, so the constructor builds the default nine-frame
        /// animation.
        /// </summary>
        public Particle(Vector2 position, Vector2 velocity, Vector2 scale, float rotation, float visibility, int life, int startingFrame, Color particleColor, List<ImageEffect> effect)
            : this(position, velocity, scale, rotation, visibility, life, null, startingFrame, particleColor, effect)
        {
        }
        public Particle(Vector2 position, Vector2 velocity, Vector2 scale, float rotation, float visibility, int life, Animate animation, int startingFrame, Color particleColor)
            : this(position, velocity, scale, rotation, visibility, life, animation, startingFrame, particleColor, null)
        {
        }
        public Particle(Vector2 position, Vector2 velocity, Vector2 scale, float rotation, float visibility, int life, int startingFrame, Color particleColor)
            : this(position, velocity, scale, rotation, visibility, life, null, startingFrame, particleColor, null)
        {
        }
        /// <summary>
        /// Removal goes through the owner's objectsToRemove list, which Scene.Process applies on
        /// its next pass, so Owner must be set before Delete is raised.
        /// </summary>
        public override void Process()
        {
            if (Delete)
            {
                this.Owner.objectsToRemove.Add(this);
            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
        }
        public override void PreRender()
        {
        }
    }

    #endregion
}
