using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    /// <summary>
    /// Puzzle piece with a grid cell (MapPosition) and a pixel position that glides toward
    /// PositionToMoveTo while Moving.
    /// </summary>
    public class RoguePuzzleAvatar : MRPGDrawableObject
    {
        private Animate animation; public Animate Animation { get { return animation; } set { animation = value; } }

        // Avatar type
        RoguePuzzleAvatarType typeOfAvatar; public RoguePuzzleAvatarType Type { get { return typeOfAvatar; } }
        /// <summary>
        /// Only the second constructor sets this. The first leaves the enum's default value.
        /// </summary>
        RoguePuzzleColor colorOfAvatar; public RoguePuzzleColor ColorOfAvatar { get { return colorOfAvatar; } }

        // Map Position
        private IVector2 mapPosition; public IVector2 MapPosition { get { return mapPosition; } set { mapPosition = value; } }
        /// <summary>
        /// Both constructors start this equal to MapPosition.
        /// </summary>
        private IVector2 mapPositionPotential; public IVector2 MapPositionPotential { get { return mapPositionPotential; } set { mapPositionPotential = value; } }

        // Attributes
        private bool moving; public bool Moving { get { return moving; } set { moving = value; } } // Check if avatar is moving
        private RoguePuzzleDirection direction; public RoguePuzzleDirection Direction { get { return direction; } set { direction = value; } } // Used for avatar collision mostly

        public Vector2 Position { get { return position; } set { position = value; } } // Used to move avatar pixel by pixel

        private Vector2 positionToMoveTo; public Vector2 PositionToMoveTo { get { return positionToMoveTo; } set { positionToMoveTo = value; } } // Position to move avatar to
        private float movementSpeed; public float MovementSpeed { get { return movementSpeed; } set { movementSpeed = value; } } // Movement Speed. Pixel distance the avatar will move each update
        /// <summary>
        /// No constructor sets this, so it starts at 0. With 0 a move longer than snapDistance
        /// never progresses and Moving stays true. Set it before moving.
        /// </summary>
        private float speedMultiply; public float SpeedMultiply { get { return speedMultiply; } set { speedMultiply = value; } } // Changes movement Speed
        private float snapDistance; // When distance reaches this value, the speedMultiply will be 0 and just horizontally move

        private bool slidingOnIce = false; public bool SlidingOnIce { get { return slidingOnIce; } set { slidingOnIce = value; } } // This is used to determine if this avatar is sliding on ice or not

        private bool alive; public bool Alive { get { return alive; } set { alive = value; } } // Used for monsters, as well as slimes to do certain actions

        private bool flying; public bool Flying { get { return flying; } set { flying = value; } } // Used to have this avatar move over all impassable terrain, but still trigger tiles

        /// <summary>
        /// 0 until SetMovementPriority is called. The comparers below sort on it.
        /// </summary>
        private int puzzleMovementPriority; public int PuzzleMovementPriority { get { return puzzleMovementPriority; } } // Specific priority of the avatar, used for things like activating traps toward the right direction
        private bool stayThisTurn; public bool StayThisTurn { get { return stayThisTurn; } set { stayThisTurn = value; } } // Useful in enforcing the "stay turn" order: Ice, Pressure Plate

        public int actionCount; // Amount of Actions taken

        // Avatar Constructor
        public RoguePuzzleAvatar(Scene s, RoguePuzzleAvatarType avatarType, string image, IVector2 imageTiles,
                                 Vector2 pos, IVector2 mapPos, float speed, float snap, int[][] animations)
        {
            Owner = s;

            // Uses a direct path to get the texture
            Texture2D t = Owner.LoadTexture(image);
            this.sprite = new SpriteSheet(t, imageTiles);

            position = pos;

            visibility = 1;
            visible = true;
            rotation = 0;
            scale = Vector2.One;

            // Fixed animation speed of 10, with no pause at the end.
            animation = new Animate(animations, 10, false);

            movementSpeed = speed;
            snapDistance = snap;
            moving = false;

            typeOfAvatar = avatarType;

            mapPosition = mapPos;
            mapPositionPotential = mapPos;

            slidingOnIce = false;

            alive = true;

            flying = false;

            actionCount = 0;

            // Initialize Draw
            InitializeDraw();
        }

        // Avatar Constructor 2
        public RoguePuzzleAvatar(Scene s, RoguePuzzleAvatarType avatarType, RoguePuzzleColor color, string image, IVector2 imageTiles,
                                 Vector2 pos, IVector2 mapPos, float speed, float snap, int[][] animations)
        {
            Owner = s;

            // Uses a direct path to get the texture
            Texture2D t = Owner.LoadTexture(image);
            this.sprite = new SpriteSheet(t, imageTiles);

            position = pos;

            visibility = 1;
            visible = true;
            rotation = 0;
            scale = Vector2.One;

            animation = new Animate(animations, 10, false);

            movementSpeed = speed;
            snapDistance = snap;
            moving = false;

            typeOfAvatar = avatarType;

            colorOfAvatar = color;

            mapPosition = mapPos;
            mapPositionPotential = mapPos;

            slidingOnIce = false;

            alive = true;

            flying = false;

            actionCount = 0;

            // Initialize Draw
            InitializeDraw();
        }

        public override void Process()
        {
            // Moving avatar
            if (moving)
            {
                // When X already equals the target, the left branch runs with snap 0 and assigns
                // the target, so nothing moves. Y works the same way.
                if (position.X < positionToMoveTo.X) // Move right
                {
                    float snap = positionToMoveTo.X - position.X;
                    // Snap perfectly to the x coordinate (stop the speed multiplication of 2)
                    if (snap <= snapDistance)
                    {
                        position.X = positionToMoveTo.X;
                    }
                    else // Move normally
                    {
                        position.X += movementSpeed * speedMultiply;
                    }

                    // Final failsafe
                    if (position.X >= positionToMoveTo.X)
                    {
                        position.X = positionToMoveTo.X;
                    }
                }
                else // Move Left
                {
                    float snap = position.X - positionToMoveTo.X;
                    // Snap perfectly to the x coordinate (stop the speed multiplication of 2)
                    if (snap <= snapDistance)
                    {
                        position.X = positionToMoveTo.X;
                    }
                    else // Move normally
                    {
                        position.X -= movementSpeed * speedMultiply;
                    }

                    // Final failsafe
                    if (position.X <= positionToMoveTo.X)
                    {
                        position.X = positionToMoveTo.X;
                    }
                }

                // Y is handled in the same frame as X, so diagonal targets move on both axes at
                // once.
                if (position.Y < positionToMoveTo.Y) // Move Down
                {
                    float snap = positionToMoveTo.Y - position.Y;
                    // Snap perfectly to the y coordinate
                    if (snap <= snapDistance)
                    {
                        position.Y = positionToMoveTo.Y;
                    }
                    else // Move normally
                    {
                        position.Y += movementSpeed * speedMultiply;
                    }

                    // Final failsafe
                    if (position.Y >= positionToMoveTo.Y)
                    {
                        position.Y = positionToMoveTo.Y;
                    }
                }
                else // Move Up
                {
                    float snap = position.Y - positionToMoveTo.Y;
                    // Snap perfectly to the y coordinate
                    if (snap <= snapDistance)
                    {
                        position.Y = positionToMoveTo.Y;
                    }
                    else // Move normally
                    {
                        position.Y -= movementSpeed * speedMultiply;
                    }

                    // Final failsafe
                    if (position.Y <= positionToMoveTo.Y)
                    {
                        position.Y = positionToMoveTo.Y;
                    }
                }

                // Reset if it is at the position to move to
                if (position == positionToMoveTo)
                {
                    moving = false;

                    // Stop the animation & reset the frame to 0 (for the basic animations)
                    if (typeOfAvatar != RoguePuzzleAvatarType.MonsterChaseWait && typeOfAvatar != RoguePuzzleAvatarType.Bolt)
                    { animation.Stop(); }
                }
            }

            if (!alive)
            {
                // Dead avatars fade 0.01 per frame, about 100 frames from full to 0, and their
                // effects stop processing. Movement above still runs.
                visibility -= 0.01f;
                if (visibility <= 0)
                {
                    visibility = 0;
                }
            }
            else
            {
                foreach (var effect in Effects)
                {
                    effect.Process();
                }
            }

            // Reset Bolt animation
            if (typeOfAvatar == RoguePuzzleAvatarType.Bolt) { if (animation.CurrentAnimation == 0) { if (animation.IsLastFrame())
            { animation.Play(1, true); } } }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Ignores the rotation and scale fields, always drawing at 0 and Vector2.One.
                sprite.Draw(spriteBatch, animation.AnimateSprite(), position, Color.White * visibility, 0, Vector2.One);
            }
        }

        public override void PreRender()
        {
        }

        // Set movement priority
        public void SetMovementPriority(int priority)
        {
            puzzleMovementPriority = priority;
        }
    }

    // Class to help sort this list by movement priority
    public class SortRoguePuzzleAvatarMovePriority : IComparer<RoguePuzzleAvatar>
    {
        /// <summary>
        /// Ascending by PuzzleMovementPriority. Ties return 0, and List.Sort is unstable, so equal
        /// priorities may come out in any order.
        /// </summary>
        public int Compare(RoguePuzzleAvatar a, RoguePuzzleAvatar b)
        {
            if (a.PuzzleMovementPriority > b.PuzzleMovementPriority)
            {
                return 1;
            }
            else if (a.PuzzleMovementPriority < b.PuzzleMovementPriority)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }
    }

    // Class to help sort the avatar list in reverse
    public class SortRoguePuzzleAvatarMovePriorityReverse : IComparer<RoguePuzzleAvatar>
    {
        /// <summary>
        /// Descending mirror of the comparer above, with the same tie behaviour.
        /// </summary>
        public int Compare(RoguePuzzleAvatar a, RoguePuzzleAvatar b)
        {
            if (a.PuzzleMovementPriority > b.PuzzleMovementPriority)
            {
                return -1;
            }
            else if (a.PuzzleMovementPriority < b.PuzzleMovementPriority)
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
