/*
 * Represents one floor tile from the pool that RoguePuzzleMovingFloorGenerator launches. While
 * Active, the floor becomes visible and slides toward PositionToMoveTo at a pace set by the game
 * speed. Once its X reaches the ±704 bound, it deactivates. An inactive floor is parked at (2000,
 * 2000) until the generator picks it again.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MRPG.RoguePuzzle
{
    public class RoguePuzzleMovingFloor : MRPGDrawableObject
    {
        public Direction direction;
        public Vector2 PositionToMoveTo;
        public float Speed;

        public IVector2 BoardPosition;

        public bool Active;

        public RoguePuzzleMovingFloor(Scene s)
        {
            Owner = s;
            Active = false;

            // A floor made Active without a new Position would be deactivated on its next Process,
            // since 2000 is beyond the 704 bound.
            position = new Vector2(2000);
            Speed = 4f;
            Texture2D texture = Owner.LoadTexture("Images\\\\" + "Enigma Dungeons\\\\" + "finalBossMovingFloor");
            sprite = new SpriteSheet(texture, new IVector2(1));

            visibility = 1.0f;
            // Stays hidden until the first Process after activation.
            visible = false;

            rotation = 0.0f;
            scale = Vector2.One;

            InitializeDraw();
        }

        public override void Process()
        {
            if (Active)
            {
                visible = true;

                if (position != PositionToMoveTo)
                {
                    // Game speeds 1–8 move that many units per call, 9 moves 12, 10 moves 64, and
                    // any other value moves 4.
                    switch (GameProperties.GameSpeed)
                    {
                        case (1): Speed = 1; break;
                        case (2): Speed = 2; break;
                        case (3): Speed = 3; break;
                        case (4): Speed = 4; break;
                        case (5): Speed = 5; break;
                        case (6): Speed = 6; break;
                        case (7): Speed = 7; break;
                        case (8): Speed = 8; break;
                        case (9): Speed = 12; break;
                        case (10): Speed = 64; break;
                        default: Speed = 4; break;
                    }

                    // X and Y are stepped separately and each clamps on overshoot, so a floor that
                    // is off in both axes moves diagonally. From X 100 toward 98 at speed 4, it
                    // lands on 98 rather than 96.
                    if (position.X > PositionToMoveTo.X)
                    {
                        position.X -= Speed;

                        if (position.X <= PositionToMoveTo.X)
                        {
                            position.X = PositionToMoveTo.X;
                        }
                    }
                    else if (position.X < PositionToMoveTo.X)
                    {
                        position.X += Speed;

                        if (position.X >= PositionToMoveTo.X)
                        {
                            position.X = PositionToMoveTo.X;
                        }
                    }

                    if (position.Y > PositionToMoveTo.Y)
                    {
                        position.Y -= Speed;

                        if (position.Y <= PositionToMoveTo.Y)
                        {
                            position.Y = PositionToMoveTo.Y;
                        }
                    }
                    else if (position.Y < PositionToMoveTo.Y)
                    {
                        position.Y += Speed;

                        if (position.Y >= PositionToMoveTo.Y)
                        {
                            position.Y = PositionToMoveTo.Y;
                        }
                    }


                }

                // 32 * 22 = 704. Reaching either side deactivates the floor even if it has not
                // reached its target, which returns it to the generator's pool.
                if (position.X <= -32 * 22 || position.X >= 32 * 22)
                {
                    visible = false;
                    Active = false;
                }
            }
            else
            {
                // Moved back to the parking spot on every inactive call.
                position = new Vector2(2000);
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Draws with fixed rotation 0 and scale 1, ignoring the rotation and scale fields.
                sprite.Draw(spriteBatch, 0, position, Color.White * visibility,
                    0f, Vector2.One);
            }
        }

        public override void PreRender()
        {
        }
    }
}
