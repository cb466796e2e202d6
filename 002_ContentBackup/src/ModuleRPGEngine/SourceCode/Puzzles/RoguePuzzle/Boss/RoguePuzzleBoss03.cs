/*
 * Builds and moves a long boss made of a head, a front body and sixteen trailing segments that
 * follow a RoguePuzzleAvatar. On each Process call, RoguePuzzleBoss03Main pins the body and head
 * images to the avatar and switches their animation when its direction changes. Move gives every
 * segment a new target so that the chain slides up behind the avatar, and it rewrites the Floor
 * flag of the map cells under the tracked segments. AddSegment reveals the next hidden segment.
 * Each RoguePuzzleBoss03BodySegment then steps toward its target in its own Process call and takes
 * its layer from its row.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    public class RoguePuzzleBoss03Main : MRPGDrawableObject
    {
        #region Fields
        /// <summary>
        /// Sixteen segments in chain order; at construction, index 0 is nearest the body and each
        /// later one sits 32 pixels further back.
        /// </summary>
        public List<RoguePuzzleBoss03BodySegment> BodySegments;
        /// <summary>
        /// The avatar whose position, direction and layer the boss copies.
        /// </summary>
        private RoguePuzzleAvatar Mover;
        private RoguePuzzleMap Map;

        /// <summary>
        /// Sixteen entries, of which Move reads and writes only the odd ones: index 1 is the cell
        /// one column behind the mover, index 3 the cell two behind, and so on up to index 15,
        /// eight behind.
        /// </summary>
        private List<IVector2> SegmentLocations;
        /// <summary>
        /// Runs parallel to BodySegments and is true for segments that are shown; the first four
        /// start true.
        /// </summary>
        private List<bool> SegmentExists;

        private ImageEffect effect;

        public bool Active;

        /// <summary>
        /// Direction seen on the last Process call, used to notice when the mover turns.
        /// </summary>
        private RoguePuzzleDirection direction;

        private AnimatedImage body;
        private AnimatedImage head;
        #endregion

        #region Constructor
        public RoguePuzzleBoss03Main(Scene s, RoguePuzzleAvatar monsterMover, RoguePuzzleMap map)
        {
            Owner = s;
            Name = "BossBodyMain";
            Active = true;

            // The body sheet is 2 by 2 and the head sheet 4 by 2; in both, the set index follows
            // the order Process uses: 0 up, 1 down, 2 left, 3 right.
            body = new AnimatedImage(s, @"Images\\Enigma Dungeons\\boss03NagaBodyFront", new Vector2(0, 0), 0, Vector2.One, new IVector2(2), new int[][]
                {
                    new int[1]{ 1, },
                    new int[]{ 0,},
                    new int[]{ 2,},
                    new int[]{ 3,},
                }, 0, true);
            
            head = new AnimatedImage(s, @"Images\\Enigma Dungeons\\boss03NagaHeadBody", new Vector2(0, 0), 0, Vector2.One, new IVector2(4, 2), new int[][]
                {
                    new int[]{ 4,},
                    new int[]{ 0, 0, 1, 1, 2, 2, 0, 0, 3, 3 },
                    new int[]{ 5,},
                    new int[]{ 6,},
                }, 0, true);

            // Set 3 is the Right set, which matches the +8 head offset set just below.
            body.Animation.Play(3, true);
            head.Animation.Play(3, true);

            Mover = monsterMover;
            Map = map;
            direction = Mover.Direction;

            // The body sits 36 pixels above the mover and the head 52 above the body; Process
            // repeats this placement on every call.
            body.Position = new Vector2(Mover.Position.X, Mover.Position.Y-36);
            head.Position = new Vector2(body.Position.X + 8, body.Position.Y - 52);

            // The segments later get this same wave, with their own number in place of the 0 used
            // here.
            body.Effects.Add(ImageEffectCreator.PositionYWave(body, 0, .03f, 6));
            head.Effects.Add(ImageEffectCreator.PositionYWave(head, 0, .03f, 6));

            // Create segments
            RoguePuzzleBoss03BodySegment segment1 = new RoguePuzzleBoss03BodySegment(s, 1, new Vector2(body.Position.X - 32, body.Position.Y + 36));
            // Segment k starts 32*k pixels behind the body and 36 below it, which puts it on the
            // mover's own Y, since the body is 36 above the mover.
            RoguePuzzleBoss03BodySegment segment2 = new RoguePuzzleBoss03BodySegment(s, 2, new Vector2(body.Position.X - 64, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment3 = new RoguePuzzleBoss03BodySegment(s, 3, new Vector2(body.Position.X - 96, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment4 = new RoguePuzzleBoss03BodySegment(s, 4, new Vector2(body.Position.X - 128, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment5 = new RoguePuzzleBoss03BodySegment(s, 5, new Vector2(body.Position.X - 160, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment6 = new RoguePuzzleBoss03BodySegment(s, 6, new Vector2(body.Position.X - 192, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment7 = new RoguePuzzleBoss03BodySegment(s, 7, new Vector2(body.Position.X - 224, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment8 = new RoguePuzzleBoss03BodySegment(s, 8, new Vector2(body.Position.X - 256, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment9 = new RoguePuzzleBoss03BodySegment(s, 9, new Vector2(body.Position.X - 288, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment10 = new RoguePuzzleBoss03BodySegment(s, 10, new Vector2(body.Position.X - 320, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment11 = new RoguePuzzleBoss03BodySegment(s, 11, new Vector2(body.Position.X - 352, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment12 = new RoguePuzzleBoss03BodySegment(s, 12, new Vector2(body.Position.X - 384, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment13 = new RoguePuzzleBoss03BodySegment(s, 13, new Vector2(body.Position.X - 416, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment14 = new RoguePuzzleBoss03BodySegment(s, 14, new Vector2(body.Position.X - 448, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment15 = new RoguePuzzleBoss03BodySegment(s, 15, new Vector2(body.Position.X - 480, body.Position.Y + 36));
            RoguePuzzleBoss03BodySegment segment16 = new RoguePuzzleBoss03BodySegment(s, 16, new Vector2(body.Position.X - 512, body.Position.Y + 36));

            // Only segments 1 to 4 start visible; AddSegment fades the others in one at a time.
            segment5.Visibility = 0;
            segment6.Visibility = 0;
            segment7.Visibility = 0;
            segment8.Visibility = 0;
            segment9.Visibility = 0;
            segment10.Visibility = 0;
            segment11.Visibility = 0;
            segment12.Visibility = 0;
            segment13.Visibility = 0;
            segment14.Visibility = 0;
            segment15.Visibility = 0;
            segment16.Visibility = 0;

            BodySegments = new List<RoguePuzzleBoss03BodySegment>();
            BodySegments.Add(segment1);
            BodySegments.Add(segment2);
            BodySegments.Add(segment3);
            BodySegments.Add(segment4);
            BodySegments.Add(segment5);
            BodySegments.Add(segment6);
            BodySegments.Add(segment7);
            BodySegments.Add(segment8);
            BodySegments.Add(segment9);
            BodySegments.Add(segment10);
            BodySegments.Add(segment11);
            BodySegments.Add(segment12);
            BodySegments.Add(segment13);
            BodySegments.Add(segment14);
            BodySegments.Add(segment15);
            BodySegments.Add(segment16);

            SegmentExists = new List<bool>();
            // Four true followed by twelve false, matching the visibility set above.
            for (int i = 1; i <= 16; i++)
            {
                if (i <= 4)
                {
                    SegmentExists.Add(true);
                }
                else
                {
                    SegmentExists.Add(false);
                }
            }

            // Create map for segments in case for collision
            SegmentLocations = new List<IVector2>();
            // The odd entries start at the cells one to eight columns behind the mover's map cell;
            // the even entries hold a fixed pair that Move never reads.
            SegmentLocations.Add(new IVector2(900, 900));
            SegmentLocations.Add(new IVector2(Mover.MapPosition.X - 1, Mover.MapPosition.Y));
            SegmentLocations.Add(new IVector2(900, 900));
            SegmentLocations.Add(new IVector2(Mover.MapPosition.X - 2, Mover.MapPosition.Y));
            SegmentLocations.Add(new IVector2(900, 900));
            SegmentLocations.Add(new IVector2(Mover.MapPosition.X - 3, Mover.MapPosition.Y));
            SegmentLocations.Add(new IVector2(900, 900));
            SegmentLocations.Add(new IVector2(Mover.MapPosition.X - 4, Mover.MapPosition.Y));
            SegmentLocations.Add(new IVector2(900, 900));
            SegmentLocations.Add(new IVector2(Mover.MapPosition.X - 5, Mover.MapPosition.Y));
            SegmentLocations.Add(new IVector2(900, 900));
            SegmentLocations.Add(new IVector2(Mover.MapPosition.X - 6, Mover.MapPosition.Y));
            SegmentLocations.Add(new IVector2(900, 900));
            SegmentLocations.Add(new IVector2(Mover.MapPosition.X - 7, Mover.MapPosition.Y));
            SegmentLocations.Add(new IVector2(900, 900));
            SegmentLocations.Add(new IVector2(Mover.MapPosition.X - 8, Mover.MapPosition.Y));

            InitializeDraw();
        }
        #endregion

        #region Draw And PreRender Methods
        /// <summary>
        /// Keeps the body and head on the mover on every call. The head offset uses the direction
        /// stored on the previous call: 8 pixels right when facing right, 8 left when facing left,
        /// centred when facing up or down, and unchanged when stationary.
        /// </summary>
        public override void Process()
        {
            body.Position = new Vector2(Mover.Position.X, Mover.Position.Y-36);

            if (direction == RoguePuzzleDirection.Right)
            {
                head.Position = new Vector2(body.Position.X + 8, body.Position.Y - 52);
            }
            else if (direction == RoguePuzzleDirection.Left)
            {
                head.Position = new Vector2(body.Position.X - 8, body.Position.Y - 52);
            }
            else if (direction != RoguePuzzleDirection.Stationary)
            {
                head.Position = new Vector2(body.Position.X, body.Position.Y - 52);
            }

            // When the mover turns, both images switch to the set for the new direction;
            // Stationary is stored but selects no set, so the last animation keeps playing.
            if (direction != Mover.Direction)
            {
                direction = Mover.Direction;

                if (direction == RoguePuzzleDirection.Up)
                {
                    body.Animation.Play(0, true);
                    head.Animation.Play(0, true);
                }
                else if (direction == RoguePuzzleDirection.Down)
                {
                    body.Animation.Play(1, true);
                    head.Animation.Play(1, true);
                }
                else if (direction == RoguePuzzleDirection.Left)
                {
                    body.Animation.Play(2, true);
                    head.Animation.Play(2, true);
                }
                else if (direction == RoguePuzzleDirection.Right)
                {
                    body.Animation.Play(3, true);
                    head.Animation.Play(3, true);
                }
            }

            // The body takes the mover's layer and the head one more, so the head always keeps the
            // same order against the body.
            body.Layer = Mover.Layer;
            head.Layer = body.Layer + 1;
        }

        /// <summary>
        /// Does nothing when the mover stays put or is stationary. Otherwise every segment target
        /// is set from positions read before any segment moves, so the chain advances as a whole.
        /// </summary>
        public void Move()
        {
            if (Mover.StayThisTurn == false && Mover.Direction != RoguePuzzleDirection.Stationary)
            {

                // Segment 0 aims at the midpoint of the mover's step. Example: a mover at (100,
                // 200) heading to (164, 200) gives (100-164)/2 = (-32, 0), plus (164, 200) = (132,
                // 200).
                Vector2 vectorToHalfWay = Mover.Position - Mover.PositionToMoveTo;
                vectorToHalfWay = vectorToHalfWay/2;
                vectorToHalfWay = vectorToHalfWay + Mover.PositionToMoveTo;

                BodySegments[0].PositionToMoveTo = vectorToHalfWay;

                // Segment 1 takes the mover's current spot, and each later segment k takes the
                // spot that segment k-2 holds now, so the segments alternate between midpoints and
                // earlier mover positions. Only targets are written here, so the order of these
                // assignments does not matter.
                BodySegments[1].PositionToMoveTo = new Vector2(Mover.Position.X, Mover.Position.Y);
                BodySegments[2].PositionToMoveTo = new Vector2(BodySegments[0].Position.X, BodySegments[0].Position.Y);
                BodySegments[3].PositionToMoveTo = new Vector2(BodySegments[1].Position.X, BodySegments[1].Position.Y);
                BodySegments[4].PositionToMoveTo = new Vector2(BodySegments[2].Position.X, BodySegments[2].Position.Y);
                BodySegments[5].PositionToMoveTo = new Vector2(BodySegments[3].Position.X, BodySegments[3].Position.Y);
                BodySegments[6].PositionToMoveTo = new Vector2(BodySegments[4].Position.X, BodySegments[4].Position.Y);
                BodySegments[7].PositionToMoveTo = new Vector2(BodySegments[5].Position.X, BodySegments[5].Position.Y);
                BodySegments[8].PositionToMoveTo = new Vector2(BodySegments[6].Position.X, BodySegments[6].Position.Y);
                BodySegments[9].PositionToMoveTo = new Vector2(BodySegments[7].Position.X, BodySegments[7].Position.Y);
                BodySegments[10].PositionToMoveTo = new Vector2(BodySegments[8].Position.X, BodySegments[8].Position.Y);
                BodySegments[11].PositionToMoveTo = new Vector2(BodySegments[9].Position.X, BodySegments[9].Position.Y);
                BodySegments[12].PositionToMoveTo = new Vector2(BodySegments[10].Position.X, BodySegments[10].Position.Y);
                BodySegments[13].PositionToMoveTo = new Vector2(BodySegments[11].Position.X, BodySegments[11].Position.Y);
                BodySegments[14].PositionToMoveTo = new Vector2(BodySegments[12].Position.X, BodySegments[12].Position.Y);
                BodySegments[15].PositionToMoveTo = new Vector2(BodySegments[13].Position.X, BodySegments[13].Position.Y);

                // All eight tracked cells are first set back to floor, before the shift, so the
                // cell the tail leaves keeps Floor true.
                for (int i = 1; i <= 15; i += 2)
                {
                    Map.Tile[SegmentLocations[i].X, SegmentLocations[i].Y].Floor = true;
                }

                // Update MapLocations
                SegmentLocations[15] = new IVector2(SegmentLocations[13]);
                // The shift runs from the tail forward, so each entry copies its predecessor
                // before that one is overwritten; index 1 then takes the mover's map cell as read
                // at this call.
                SegmentLocations[13] = new IVector2(SegmentLocations[11]);
                SegmentLocations[11] = new IVector2(SegmentLocations[9]);
                SegmentLocations[9] = new IVector2(SegmentLocations[7]);
                SegmentLocations[7] = new IVector2(SegmentLocations[5]);
                SegmentLocations[5] = new IVector2(SegmentLocations[3]);
                SegmentLocations[3] = new IVector2(SegmentLocations[1]);
                SegmentLocations[1] = new IVector2(Mover.MapPosition);

                bool longestExistingSegmentFound = false;
                for (int i = 14; i >= 0; i--)
                {
                    if (!longestExistingSegmentFound && SegmentExists[i] == true)
                    {
                        longestExistingSegmentFound = true; //SegmentExists[i] is the longest index
                    }
                }

                // Cells under odd-indexed segments that exist get Floor false; segments that have
                // not been added yet leave their cells as floor.
                for (int i = 1; i <= 15; i+=2)
                {
                    if (SegmentExists[i] == true)
                    {
                        Map.Tile[SegmentLocations[i].X, SegmentLocations[i].Y].Floor = false;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the lowest-numbered hidden segment and gives it a LinearFade effect; brokenOut
        /// stops the loop after the first one, and a call made with all sixteen segments shown
        /// changes nothing.
        /// </summary>
        public void AddSegment()
        {
            bool brokenOut = false;

            for (int i = 0; i <= 15; i++)
            {
                if (!brokenOut)
                {
                    if (SegmentExists[i] == false)
                    {
                        brokenOut = true;
                        SegmentExists[i] = true;
                        BodySegments[i].Effects.Add(ImageEffectCreator.LinearFade(BodySegments[i], false, .01f, 1));
                    }
                }
            }
        }

        /// <summary>
        /// Draw this object
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {

        }

        /// <summary>
        /// Do any processing that must be completed before rendering
        /// </summary>
        public override void PreRender()
        {
        }
        #endregion
    }

    /// <summary>
    /// One trailing piece of the boss: it holds a target set by RoguePuzzleBoss03Main.Move, steps
    /// toward it on each Process call and draws a fixed frame.
    /// </summary>
    public class RoguePuzzleBoss03BodySegment : MRPGDrawableObject
    {
        #region Fields
        /// <summary>
        /// Position in the chain, from 1 to 16; used as the wave argument and to order layers.
        /// </summary>
        private int segmentNumber;
        /// <summary>
        /// Target that Process moves toward; it starts equal to the spawn position, so a new
        /// segment stays still.
        /// </summary>
        private Vector2 positionToMoveTo;
        private Animate animation;

        /// <summary>
        /// Wave effect created in the constructor with the segment number; Process runs it before
        /// the effects in Effects.
        /// </summary>
        private ImageEffect effect;
        #endregion

        #region Properties
        public int SegmentNumber
        {
            get
            {
                return segmentNumber;
            }
        }

        public Vector2 PositionToMoveTo
        {
            get
            {
                return positionToMoveTo;
            }
            set
            {
                positionToMoveTo = value;
            }
        }
        #endregion

        #region Constructor
        public RoguePuzzleBoss03BodySegment(Scene s, int segment, Vector2 pos)
        {
            Owner = s;

            segmentNumber = segment;

            {
                // Same 4 by 2 sheet as the boss head; Draw uses cell 7 of it.
                Texture2D texture = Owner.LoadTexture(@"Images\\Enigma Dungeons\\boss03NagaHeadBody");
                sprite = new SpriteSheet(texture, new IVector2(4, 2));
            }

            animation = new Animate(new int[][]
                {
                    new int[] {7},
                }, 0, true);

            position = pos;
            positionToMoveTo = pos;
            rotation = 0f;
            scale = Vector2.One;
            color = Color.White;
            visibility = 1;
            visible = true;

            effect = ImageEffectCreator.PositionYWave(this, segment, .03f, 6);

            InitializeDraw();
        }
        #endregion

        #region Draw And PreRender Methods
        public override void Process()
        {
            // The layer grows by 5 for each 32-pixel row and drops by one per segment number.
            // Example: Y 200 gives (200/32)*5 = 6*5 = 30, so segment 3 gets layer 27.
            layer = (((int)position.Y/32)*5)-segmentNumber;

            if (position != positionToMoveTo)
            {
                // Pixels moved per axis per call: GameSpeed 1 to 8 map to themselves, 9 maps to
                // 12, 10 to 64, and any other value to 4.
                int movementRate = 1;

                switch (GameProperties.GameSpeed)
                {
                    case 1:
                        movementRate = 1;
                        break;
                    case 2:
                        movementRate = 2;
                        break;
                    case 3:
                        movementRate = 3;
                        break;
                    case 4:
                        movementRate = 4;
                        break;
                    case 5:
                        movementRate = 5;
                        break;
                    case 6:
                        movementRate = 6;
                        break;
                    case 7:
                        movementRate = 7;
                        break;
                    case 8:
                        movementRate = 8;
                        break;
                    case 9:
                        movementRate = 12;
                        break;
                    case 10:
                        movementRate = 64;
                        break;
                    default:
                        movementRate = 4;
                        break;
                }

                // X and Y step separately, and each snaps to the target when it would pass it.
                // Example: at rate 4, going from X 100 to 132 takes 8 calls, while rate 64 covers
                // it in one.
                if (position.X < positionToMoveTo.X)
                {
                    position = new Vector2(position.X + movementRate, position.Y);
                    if (position.X >= positionToMoveTo.X)
                    {
                        position = new Vector2(positionToMoveTo.X, position.Y);
                    }
                }
                else if (position.X > positionToMoveTo.X)
                {
                    position = new Vector2(position.X - movementRate, position.Y);
                    if (position.X <= positionToMoveTo.X)
                    {
                        position = new Vector2(positionToMoveTo.X, position.Y);
                    }
                }

                if (position.Y < positionToMoveTo.Y)
                {
                    position = new Vector2(position.X, position.Y + movementRate);
                    if (position.Y >= positionToMoveTo.Y)
                    {
                        position = new Vector2(position.X, positionToMoveTo.Y);
                    }
                }
                else if (position.Y > positionToMoveTo.Y)
                {
                    position = new Vector2(position.X, position.Y - movementRate);
                    if (position.Y <= positionToMoveTo.Y)
                    {
                        position = new Vector2(position.X, positionToMoveTo.Y);
                    }
                }
            }

            // The wave effect is processed together with any added effects, such as the fade from
            // AddSegment.
            effect.Process();
            foreach (ImageEffect effect in Effects)
            {
                effect.Process();
            }
        }

        /// <summary>
        /// Draw this object
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Always draws cell 7 in white at the current visibility, offset by
                // PositionAdjust, whatever the color and animation fields hold.
                sprite.Draw(spriteBatch, 7, position + PositionAdjust, Color.White * visibility, 0, Vector2.One);
            }
        }

        /// <summary>
        /// Do any processing that must be completed before rendering
        /// </summary>
        public override void PreRender()
        {

        }

        #endregion

    }

}
