/*
 * MRPGDrawableObject is the base for scene objects that draw themselves. It holds the sprite sheet
 * and the position, rotation, scale, tint and visibility that a subclass reads in its Draw
 * override. A subclass sets Owner and these fields in its constructor, then calls InitializeDraw.
 * That call creates the Effects list, adds the object to the owner's draw list and, through
 * Initialize, gives it an ID and adds it to the owner's object list.
 */
using System.Collections.Generic;
 
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG
{
    /// <summary>
    /// This object is derived from the
    /// MRPGObject class and adds drawing to it.
    /// </summary>
    public abstract class MRPGDrawableObject : MRPGObject    
    {
        // Attributes
        public SpriteSheet sprite;

        protected int layer;
        protected Vector2 position;
        protected float rotation;
        protected Vector2 scale;
        protected bool visible;
        /// <summary>
        /// Multiplier on color at draw time, as PressStartDirective uses it; 1 draws at full
        /// strength.
        /// </summary>
        protected float visibility;
        protected Color color;
        /// <summary>
        /// Offset added to position at draw time, as PressStartDirective.Draw does, leaving
        /// Position itself unchanged.
        /// </summary>
        private Vector2 positionAdjust;

        /// <summary>
        /// Null until InitializeDraw runs; subclasses such as PressStartDirective iterate it in
        /// Process.
        /// </summary>
        public List<ImageEffect> Effects;

        // Properties
        public int Layer
        {
            get
            {
                return layer;
            }
            set
            {
                layer = value;
            }
        }

        public Vector2 Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public Vector2 PositionAdjust
        {
            get
            {
                return positionAdjust;
            }
            set
            {
                positionAdjust = value;
            }
        }

        public float Rotation
        {
            get
            {
                return rotation;
            }
            set
            {
                rotation = value;
            }
        }

        public Vector2 Scale
        {
            get
            {
                return scale;
            }
            set
            {
                scale = value;
            }
        }

        public float Visibility
        {
            get
            {
                return visibility;
            }
            set
            {
                visibility = value;
            }
        }

        public bool Visible
        {
            get
            {
                return visible;
            }
            set
            {
                visible = value;
            }
        }

        public Color ObjectColor
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }
        // Methods
        public abstract void Draw(SpriteBatch spriteBatch);
        public abstract void PreRender();

        /// <summary>
        /// Owner must be set before this call; Effects is created first so that it already exists
        /// once the object is registered.
        /// </summary>
        public void InitializeDraw()
        {
            Effects = new List<ImageEffect>();
            Owner.AddDrawObject(this);
            Initialize();
        }
    }
}
