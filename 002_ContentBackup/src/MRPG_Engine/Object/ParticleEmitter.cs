/*
 * ParticleEmitter spawns, ages, removes and draws its own private list of particles from one
 * sprite sheet. The constructors load the texture through the owning Scene, copy the spawn
 * settings and create any starting particles. After that, each Process call follows the mount if
 * one is set, steps particle animations, lowers every lifetime, runs live particles' image effects
 * and removes expired ones. It then counts down the batch timer and tops the list up toward the
 * maximum. Draw reads the scene's CurrentCameraDrawing and renders every particle, combining its
 * values with the emitter's own colour, visibility, rotation and scale.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

namespace MRPG
{
    public class ParticleEmitter : MRPGDrawableObject
    {
        //public variables
        public bool Active = true;

        //private variables
        private List<Particle> Particles = new List<Particle>();
        /// <summary>
        /// Indexes of expired particles gathered during one Process pass; they are removed only
        /// after the loop so the list is not changed while it is being indexed.
        /// </summary>
        private List<int> ParticleToRemove = new List<int>();
        /// <summary>
        /// Sorts the gathered indexes from highest to lowest before removal.
        /// </summary>
        private ParticleToRemoveReverseSorting SortRemove = new ParticleToRemoveReverseSorting();
        private Matrix viewMatrix;
        private Effect Refraction;
        /// <summary>
        /// True only when built with the animation constructor; it controls whether Process
        /// advances each particle's frame.
        /// </summary>
        private bool Animated;
        private int StartingNumberOfParticles;
        private int MaxNumberOfParticles;
        private int ParticleBatchSizeMin; //number of particles that need to be created at a time
        private int ParticleBatchSizeMax;
        private int ParticleBatchCreationTime; //interval in which to create a new batch of particles
        /// <summary>
        /// Counts down once per Process call; a batch spawns when it reaches 0.
        /// </summary>
        private int ParticleBatchCreationCount; //counter for ParticleBatchCreationTime
        /// <summary>
        /// Half-width and half-height of the spawn box centred on the emitter's position at spawn
        /// time.
        /// </summary>
        private Vector2 ParticleBatchCreationRange; //how far the particles can be from the emitter's postion by default
        private float ParticleBatchCreationRotation; //the particle starting rotation 
        /// <summary>
        /// Given in degrees and converted to radians when a particle spawns; the base rotation is
        /// used as radians as it stands.
        /// </summary>
        private float ParticleBatchCreationRotationRange; //degree range the starting rotation of the particle could vary by
        private int ParticleLifeTime;
        /// <summary>
        /// Each entry is a template: every new particle gets its own copy bound to that particle,
        /// so this list must not be null when particles are created.
        /// </summary>
        public List<ImageEffect> ParticleEffects;
        private Animate ParticleAnimation;

        /// <summary>
        /// When set, Process moves the emitter to the mount's Position plus PositionAdjust plus
        /// MountOffset at the start of every tick.
        /// </summary>
        public MRPGDrawableObject ObjectMount; //mounted to a MRPGDrawableObject like a player or such
        public Vector2 MountOffset;
        /// <summary>
        /// When true, new particles start fully transparent, which suits effects that fade them in.
        /// </summary>
        public bool StartParticlesAt0Visibility;
        
        //constructor
        public ParticleEmitter(Scene s, string image, IVector2 framesOnSheet, int[][] animations, int fps, bool startOnCreation, Vector2 pos, int lay, Vector2 size, float rot, int life, int maxParticles,
            int startParticles, int particleBatchMin, int particleBatchMax, int particleBatchCreationTime, Vector2 particleBatchCreationRange, float particleRotation, float particleRotationRange, 
            List<ImageEffect> particleEffects)
        {
            // Owner has to be set before LoadTexture, because textures are loaded and cached
            // through the scene's content manager.
            Owner = s;
            Texture2D texture = Owner.LoadTexture(image);
            sprite = new SpriteSheet(texture, framesOnSheet);
            // One animation built from the given frame rows is kept here, but particles are still
            // built with a null animation and so each gets its own default nine-frame animation.
            ParticleAnimation = new Animate(animations, fps, true);

            position = pos;
            rotation = rot;
            scale = size;
            layer = lay;
            color = Color.White;
            visibility = 1f; visible = true;
            MaxNumberOfParticles = maxParticles;
            ParticleBatchSizeMin = particleBatchMin;
            ParticleBatchSizeMax = particleBatchMax;
            ParticleBatchCreationTime = particleBatchCreationTime;
            // The counter starts at the full interval, so the first timed batch appears
            // ParticleBatchCreationTime ticks after creation.
            ParticleBatchCreationCount = particleBatchCreationTime;
            ParticleBatchCreationRange = particleBatchCreationRange;
            ParticleBatchCreationRotation = particleRotation;
            ParticleBatchCreationRotationRange = particleRotationRange;
            ParticleLifeTime = life;
            ParticleEffects = particleEffects;
            StartingNumberOfParticles = startParticles;
            Animated = true;
            Active = true;
            ObjectMount = null;
            MountOffset = Vector2.Zero;
            // Particles are created last, after the spawn range, rotation and effect templates
            // they read have been set.
            InitializeDraw();
            CreateInitialParticles();
        }
        /// <summary>
        /// This overload takes no animation rows, so Animated is false and particle frames are
        /// never advanced.
        /// </summary>
        public ParticleEmitter(Scene s, string image, IVector2 framesOnSheet, Vector2 pos, int lay, Vector2 size, float rot, int life, int maxParticles,
            int startParticles, int particleBatchMin, int particleBatchMax, int particleBatchCreationTime, Vector2 particleBatchCreationRange, float particleRotation, float particleRotationRange,
            List<ImageEffect> particleEffects)
        {
            Owner = s;
            Texture2D texture = Owner.LoadTexture(image);
            sprite = new SpriteSheet(texture, framesOnSheet);

            position = pos;
            rotation = rot;
            scale = size;
            layer = lay;
            color = Color.White;
            visibility = 1f; visible = true;
            MaxNumberOfParticles = maxParticles;
            ParticleBatchSizeMin = particleBatchMin;
            ParticleBatchSizeMax = particleBatchMax;
            ParticleBatchCreationTime = particleBatchCreationTime;
            ParticleBatchCreationCount = particleBatchCreationTime;
            ParticleBatchCreationRange = particleBatchCreationRange;
            ParticleBatchCreationRotation = particleRotation;
            ParticleBatchCreationRotationRange = particleRotationRange;
            ParticleLifeTime = life;
            ParticleEffects = particleEffects;
            StartingNumberOfParticles = startParticles;
            Animated = false;
            Active = true;
            ObjectMount = null;
            MountOffset = Vector2.Zero;
            InitializeDraw();
            CreateInitialParticles();
        }
        //methods
        private void CreateInitialParticles()
        {
            // A starting count of zero or less creates nothing up front, and particles then appear
            // only through timed batches.
            if (StartingNumberOfParticles > 0)
            {
                CreateParticles(StartingNumberOfParticles);
            }
        }
        private void CreateParticles(int numberToCreate)
        {
            for (int count = 0; count < numberToCreate; count++)
            {
                // A fresh Random is seeded for each particle from the first eight hex digits of a
                // new GUID, read as a 32-bit value.
                Random rand = new Random(int.Parse(Guid.NewGuid().ToString().Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
                // Each axis picks an integer from position minus range up to, but not including,
                // position plus range. For example, position (100, 50) with range (10, 5) gives X
                // in 90..109 and Y in 45..54. The spot is fixed in world space, so moving the
                // emitter later does not move particles that already exist.
                Vector2 finalPosition = new Vector2(rand.Next((int)(-ParticleBatchCreationRange.X) + (int)position.X, (int)ParticleBatchCreationRange.X + (int)position.X), rand.Next((int)(-ParticleBatchCreationRange.Y) + (int)position.Y, (int)ParticleBatchCreationRange.Y + (int)position.Y));
           
                // The offset is a uniform value in -1..1 times the range in degrees, turned into
                // radians. A base of 0 with a range of 30 gives a start rotation of about -0.52 to
                // 0.52.
                float startRotation = ParticleBatchCreationRotation + MathHelper.ToRadians((float)(rand.NextDouble() * 2.0 - 1.0) * ParticleBatchCreationRotationRange);
                // Particles start with zero velocity, the emitter's scale, full visibility, frame
                // 0 and a white tint, and they share the emitter's configured lifetime.
                Particle emittedParticle = new Particle(finalPosition, Vector2.Zero, scale, startRotation, 1f, ParticleLifeTime, 0, Color.White);

                if (StartParticlesAt0Visibility)
                {
                    emittedParticle.Visibility = 0f;
                }
                // Copies every field of each template effect into a new ImageEffect that targets
                // this particle, so effects never share state between particles.
                foreach (ImageEffect ie in ParticleEffects)
                {
                    emittedParticle.Effects.Add(new ImageEffect(emittedParticle, ie.Type, ie.Active, ie.ActionDirectiveBool, ie.ActionDirectiveInteger, ie.ActionDirectiveFloat, ie.ActionDirectiveFloat_2, ie.ActionDirectiveFloat_3, ie.ActionDirectiveFloat_4, ie.ActionDirectiveVector2, ie.ActionDirectiveString, ie.ActionDirectiveColor));
                }
                Particles.Add(emittedParticle);
            }
        }
        public override void Process()
        {
            // Following the mount happens even while inactive, so the emitter stays attached while
            // it is paused.
            if (ObjectMount != null)
            {
                position = ObjectMount.Position + ObjectMount.PositionAdjust + MountOffset;
            }
            if (Active)
            {
                if (Animated)
                {
                    // Each animated particle's frame comes from its own Animate object, so
                    // particles built with different start times stay out of step.
                    foreach (Particle p in Particles)
                    {
                        if (p.Animation != null)
                        {
                            p.Frame = p.Animation.AnimateSprite();
                        }
                    }
                }
                int index;
                for (index = 0; index < Particles.Count; index++)
                {
                    // Lifetime drops before the check, so a particle runs its effects for life - 1
                    // ticks and is marked on the tick its counter hits 0.
                    Particles[index].LifeTimeRemaining--;
                    if (Particles[index].LifeTimeRemaining > 0)
                    {
                        foreach (ImageEffect ie in Particles[index].Effects)
                        {
                            ie.Process();
                        }
                    }
                    else
                    {
                        // Expired particles skip their effects on the tick they expire.
                        ParticleToRemove.Add(index);
                    }
                }
                // Removing from the highest index down keeps the lower indexes still valid. Going
                // upward, removing index 2 would shift index 5 to 4, so the wrong particle would
                // be removed or the index would run past the end.
                ParticleToRemove.Sort(SortRemove);
                foreach (int r in ParticleToRemove)
                {
                    Particles[r].Delete = true;
                    Particles.RemoveAt(r);
                }
                // A fresh list is used each tick so stale indexes never carry over.
                ParticleToRemove = new List<int>();

                ParticleBatchCreationCount--;
                if (ParticleBatchCreationCount <= 0)
                {
                    // Adding the interval, rather than setting it, keeps any overshoot. With an
                    // interval of 5, the counter goes from 0 back to 5, giving one batch every
                    // five ticks.
                    ParticleBatchCreationCount = ParticleBatchCreationCount + ParticleBatchCreationTime;
                    int particleToCreate = 0;
                    // Nothing spawns once the list is at or above MaxNumberOfParticles.
                    if (Particles.Count < MaxNumberOfParticles)
                    {
                        // When the free room is smaller than the largest batch, exactly the free
                        // room is filled. With max 20, 18 alive and a batch max of 5, 2 particles
                        // are created.
                        if ((MaxNumberOfParticles - Particles.Count) < ParticleBatchSizeMax)
                        {
                            particleToCreate = MaxNumberOfParticles - Particles.Count;
                        }
                        else
                        {
                            Random rand = new Random(int.Parse(Guid.NewGuid().ToString().Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
                            // Otherwise the count comes from Next(min - 1, max + 1), which returns
                            // min - 1 up to max, and Math.Abs makes it non-negative. A result of 0
                            // creates nothing this tick.
                            particleToCreate = Math.Abs(rand.Next(ParticleBatchSizeMin - 1, ParticleBatchSizeMax + 1));
                        }
                    }
                    if (particleToCreate > 0)
                    {
                        CreateParticles(particleToCreate);
                    }
                }

            }
        }
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (Active && visible)
            {
                viewMatrix = Owner.Cameras[Owner.CurrentCameraDrawing].ViewMatrix;
                foreach (Particle p in Particles)
                {
                    // Particle and emitter values combine here: the tint is multiplied by the
                    // particle's and the emitter's visibility, the rotations add, and the scales
                    // multiply component-wise. Particles are drawn at their own world positions,
                    // not offset from the emitter.
                    sprite.Draw(spriteBatch, p.Frame, p.Position + p.PositionAdjust, p.ParticleColor * p.Visibility * visibility, p.Rotation+rotation,
                        p.Scale * scale);
                }
            }
        }
        public override void PreRender()
        {
        }
    }
    /// <summary>
    /// Orders ints from highest to lowest: a larger value compares as smaller, so List.Sort puts it
    /// first.
    /// </summary>
    public class ParticleToRemoveReverseSorting : IComparer<int>
    {
        public int Compare(int a, int b)
        {
            if (a > b)
            {
                return -1;
            }
            else
            {
                if (a < b)
                {
                    return 1;
                }
                else
                {
                    return 0;
                }
            }
        }
    }
}
