 
using Microsoft.Xna.Framework.Graphics;

namespace MRPG
{
    /// <summary>
    /// This object provides a base class for all objects
    /// that can operate within the game.
    /// </summary>
    public abstract class MRPGObject
    {
        // Attributes
        protected int id;
        protected string name;
        protected int processPriority;
        public Scene Owner;
        
        // Properties
        public int ID
        {
            get
            {
                return id;
            }
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public int ProcessPriority
        {
            get
            {
                return processPriority;
            }
        }

        // Methods
        // Interface method to update the state of the object
        public abstract void Process();

        /// <summary>
        /// Owner must be set first. Each call draws a new ID from GameManager and adds the object
        /// to its scene.
        /// </summary>
        public void Initialize()
        {
            id = GameManager.AssignID();
            Owner.AddObject(this);
        }
    }
}
