/*
 * A boss for the rogue puzzle board that acts in turns. Each call to ProcessTurn either slides the
 * boss vertically toward its next row, or fires a leftward ice-bolt projectile into the
 * controller's occupants and picks a new row. A volley is count shots; when it completes,
 * ProcessTurn returns true, count moves one step along a rising and falling pattern, and the next
 * volley opens with a move instead of a shot. Process handles per-frame work (fading out once dead
 * and running image effects), and Draw renders the animation at the current position.
 */
using MRPG;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MRPG.RoguePuzzle
{
    public class RoguePuzzleBoss05 : MRPGDrawableObject
    {
        Animate animation;
        RoguePuzzleController contRef;

        public bool Alive;
        bool moving;
        Direction direction = Direction.Down;
        float movementSpeed;
        float speedMultiply;
        float snapDistance;
        bool setDeath;
        Vector2 positionToMoveTo;
        bool add;
        bool start;
        int count;
        int currentCount;
        int boardLocationY;
        int shotLocationY;

        /// <summary>
        /// Starts on row 5 (Y 0) heading down, with a one-shot volley and start false, so the very
        /// first turn fires at once.
        /// </summary>
        public RoguePuzzleBoss05(Scene s, RoguePuzzleController cont)
        {
            Owner = s;
            name = "Boss05";
            contRef = cont;

            Texture2D spriteTexture = Owner.LoadTexture("Images\\\\Enigma Dungeons\\\\boss05Djinn");
            sprite = new SpriteSheet(spriteTexture, new IVector2(5, 2));
            animation = new Animate(new int[][] 
            { 
                new int[] {0, 1, 1, 2, 2, 2, 3, 4, 5, 5, 5, 6, 6, 7, 8}
            }, 10, false);

            //POSITION
            position = new Vector2(384, 0);
            positionToMoveTo = new Vector2(384, 0);
            rotation = 0;
            scale = new Vector2(1, 1);
            visibility = 1;
            visible = true;
            color = Color.White;
            Alive = true;
            setDeath = false;
            moving = false;
            add = true;
            start = false;
            count = 1;
            currentCount = 0;
            boardLocationY = 5;
            shotLocationY = 5;
            movementSpeed = .8f;
            animation.Play(0, true);
            InitializeDraw();
        }

        /// <summary>
        /// Returns true when the boss is dead or has just finished a volley; every other call does
        /// one step of movement or one shot and returns false.
        /// </summary>
        public bool ProcessTurn()
        {
            bool returnVal = false;
            if (Alive == true)
            {
                if (currentCount < count)
                {
                    if (moving == true)
                    {
                        // Each game speed maps to a multiplier, and the step per call is
                        // movementSpeed times that multiplier; for example, speed 4 gives 0.8 × 4
                        // = 3.2 units.
                        switch (GameProperties.GameSpeed)
                        {
                            case 1: speedMultiply = 1; break;
                            case 2: speedMultiply = 2; break;
                            case 3: speedMultiply = 3; break;
                            case 4: speedMultiply = 4; break;
                            case 5: speedMultiply = 5; break;
                            case 6: speedMultiply = 6; break;
                            case 7: speedMultiply = 7; break;
                            case 8: speedMultiply = 8; break;
                            case 9: speedMultiply = 12; break;
                            case 10: speedMultiply = 64; break;
                            default: speedMultiply = 4; break;
                        }
                        // The snap rule compares the remaining distance with the multiplier, not
                        // the step. At speed 4 the boss snaps once it is under 4 units away,
                        // although a step is 3.2. Once it stops, the next turn can shoot.
                        if (positionToMoveTo.Y <= position.Y)
                        {
                            if ((position.Y - positionToMoveTo.Y) >= speedMultiply)
                                position.Y -= movementSpeed * speedMultiply;
                            else
                            {
                                position.Y = positionToMoveTo.Y;
                                moving = false;
                            }
                        }
                        else
                        {
                            if ((positionToMoveTo.Y - position.Y) >= speedMultiply)
                                position.Y += movementSpeed * speedMultiply;
                            else
                            {
                                position.Y = positionToMoveTo.Y;
                                moving = false;
                            }
                        }
                    }
                    else
                    {
                        // The shot counter rises before the shot, so currentCount equals count
                        // after the last shot of the volley.
                        currentCount++;
                        if (currentCount <= count)
                        {
                            // start is set when a volley ends; here it cancels the count increment
                            // and skips the shot, so the new volley opens by moving to a fresh
                            // row.
                            if (start == false)
                            {
                                //shoot
                                float yLocation = 0;
                                // Rows 1–9 map to Y offsets from −256 to 256 in steps of 64, with
                                // row 5 at 0.
                                switch (shotLocationY)
                                {
                                    case 1: yLocation = -256; break;
                                    case 2: yLocation = -192; break;
                                    case 3: yLocation = -128; break;
                                    case 4: yLocation = -64; break;
                                    case 5: yLocation = 0; break;
                                    case 6: yLocation = 64; break;
                                    case 7: yLocation = 128; break;
                                    case 8: yLocation = 192; break;
                                    case 9: yLocation = 256; break;
                                }

                                // The bolt starts at X 256 on the shot row, is placed on board
                                // cell (15, row) and flies left; adding it to Occupants hands it
                                // to the controller.
                                RoguePuzzleAvatar newObject = new RoguePuzzleAvatar(Owner, RoguePuzzleAvatarType.BeamSparkle, "Images\\\\Enigma Dungeons\\\\iceBolt",
                                    new IVector2(3, 3), new Vector2(256, yLocation),
                                    new IVector2(15, shotLocationY), .75f, 1, new int[][] { new int[] { 0, 1, 2 }, new int[] { 3, 4, 5, 6 } });
                                newObject.Animation.Play(0, true);
                                newObject.Layer = boardLocationY;
                                newObject.Visible = true;
                                newObject.Visibility = 1;
                                newObject.Direction = RoguePuzzleDirection.Left;
                                newObject.Flying = true;
                                contRef.Occupants.Add(newObject);
                            }
                            else
                            {
                                currentCount--;
                                start = false;
                            }
                            // No new destination is chosen after the final shot; the next call
                            // sees currentCount equal to count and closes the volley.
                            if (currentCount < count)
                            {
                                bool newDestination = false;
                                int numberOfTries = 0;
                                // Moves the row count steps in the current direction, turning
                                // around at rows 1 and 9. Example: row 8 heading down with count 3
                                // goes to 9, turns to 8, then goes to 7.
                                while (newDestination == false)
                                {
                                    if (numberOfTries < count)
                                    {
                                        if (direction == Direction.Up)
                                        {
                                            if (shotLocationY > 1)
                                            {
                                                shotLocationY--;
                                                numberOfTries++;
                                            }
                                            else
                                            {
                                                direction = Direction.Down;
                                                shotLocationY++;
                                                numberOfTries++;
                                            }
                                        }
                                        else
                                        {
                                            if (shotLocationY < 9)
                                            {
                                                shotLocationY++;
                                                numberOfTries++;
                                            }
                                            else
                                            {
                                                direction = Direction.Up;
                                                shotLocationY--;
                                                numberOfTries++;
                                            }
                                        }
                                    }
                                    else
                                        newDestination = true;
                                }
                                // The boss body only travels between Y −192 and 192: rows 1 and 2
                                // share −192 and rows 8 and 9 share 192, while shots still reach
                                // rows 1 and 9.
                                switch(shotLocationY)
                                {
                                    case 1: 
                                    case 2:
                                        positionToMoveTo.Y = -192;
                                        break;
                                    case 3:
                                        positionToMoveTo.Y = -128;
                                        break;
                                    case 4:
                                        positionToMoveTo.Y = -64;
                                        break;
                                    case 5:
                                        positionToMoveTo.Y = 0;
                                        break;
                                    case 6:
                                        positionToMoveTo.Y = 64;
                                        break;
                                    case 7:
                                        positionToMoveTo.Y = 128;
                                        break;
                                    case 8:
                                    case 9:
                                        positionToMoveTo.Y = 192;
                                        break;
                                }
                                moving = true;
                            }
                        }
                    }
                }
                else
                {
                    // Volley sizes rise 1, 2, 3, 4, then jump from 5 back to 3 and fall 3, 2, 1;
                    // at 0 they reset to 1 and rise again, giving the cycle 1, 2, 3, 4, 3, 2, 1,
                    // 1, 2, …
                    currentCount = 0;
                    //at new count, to shot at
                    if (add == true)
                    {
                        count++;
                        if (count >= 5)
                        {
                            count = 3;
                            add = false;
                        }
                    }
                    else
                    {
                        count--;
                        if (count <= 0)
                        {
                            count = 1;
                            add = true;
                        }
                    }
                    returnVal = true;
                    start = true;
                }
            }
            else
                returnVal = true;

            return returnVal;
        }

        public override void Process()
        {
            // After death, visibility drops by 0.01 per call, so from 1 the boss fades out in
            // about 100 calls.
            if (Alive == false)
            {
                if(visibility > 0)
                    visibility -= .01f;
            }
            foreach (ImageEffect ie in Effects)
                ie.Process();
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // The frame index is taken from animation.AnimateSprite on each draw call, not in
            // ProcessTurn.
            if (visible == true)
                sprite.Draw(spriteBatch, animation.AnimateSprite(),
                    position + PositionAdjust, color * visibility, rotation, scale);
        }

        public override void PreRender()
        {
        }
    }
}
