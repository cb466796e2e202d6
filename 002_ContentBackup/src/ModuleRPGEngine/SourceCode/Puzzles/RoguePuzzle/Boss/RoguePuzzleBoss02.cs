/*
 * Runs a boss for the rogue puzzle that attacks on a turn cycle and sends a column of shockwave
 * images sweeping left across the map. SetAct counts turns and raises the Act flag every third
 * call. Action is then called repeatedly and returns false until the attack is over, moving from
 * the attack animation to launching the waves to advancing them column by column. While the waves
 * advance, the controller's occupants in the column they reach are tested: a Block stops that
 * row's wave and a Player triggers PlayerDeath. Once other code clears Alive, Process runs a
 * one-time death sequence and Draw fades a gray copy of the sprite in over the normal one.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.RoguePuzzle
{
    /*
     * Type # - Description
     * 0 - Player
     * 1 - 16 Block
     */

    public class RoguePuzzleBoss02 : MRPGDrawableObject
    {
        #region Fields
        /// <summary>
        /// Cleared by other code to kill the boss; SetAct and Action then do nothing, and Process
        /// and Draw switch to the death visuals.
        /// </summary>
        public bool Alive = true;
        /// <summary>
        /// Lets Process run the death setup exactly once: it is cleared on the first Process call
        /// after Alive turns false.
        /// </summary>
        private bool firstDeathAction = true;

        private Animate animation;
        /// <summary>
        /// Gray version of the sheet, drawn only after death.
        /// </summary>
        private SpriteSheet sprite2;
        /// <summary>
        /// Opacity of the gray overlay; starts at 0 and Draw raises it toward 1 once Alive is
        /// false.
        /// </summary>
        private float grayVisibility;

        /// <summary>
        /// True when the next Action call should begin an attack; it starts true, so the first
        /// Action call begins one.
        /// </summary>
        private bool Act = true;
        /// <summary>
        /// Set once the waves have been launched, so later Action calls move them rather than
        /// launching them again.
        /// </summary>
        private bool Attack;
        /// <summary>
        /// Turns counted by SetAct since the last attack; the constructor sets it to one below
        /// TurnCountMax.
        /// </summary>
        private int TurnCount;
        private int TurnCountMax = 3;
        /// <summary>
        /// Indexed by map row: entries 2 to 10 hold one wave each and entries 0 and 1 are null,
        /// which is why the loops start at 2 and the collision loop checks for null.
        /// </summary>
        private AnimatedImage[] shockwave;
        /// <summary>
        /// Map column the waves are currently tested against; reset to 12 at launch and lowered by
        /// one for every 64 pixels the lead wave travels.
        /// </summary>
        private int ShockWaveX = 12;

        #endregion

        #region Constructor
        public RoguePuzzleBoss02(Scene s)
        {
            Owner = s;

            name = "Boss02";

            // Starting at TurnCountMax - 1 (that is, 2) makes the first SetAct call reach 3 and
            // reset the count; after that, Act is raised on every third call.
            TurnCount = -1 + TurnCountMax;

            {
                Texture2D texture = Owner.LoadTexture(@"Images\\Enigma Dungeons\\boss02Troll");
                // Both sheets are cut into 5 by 2 cells, which gives the frame indices 0 to 9 used
                // in the animation sets below.
                sprite = new SpriteSheet(texture, new IVector2(5, 2));
            }

            {
                Texture2D texture = Owner.LoadTexture(@"Images\\Enigma Dungeons\\boss02TrollGray");
                sprite2 = new SpriteSheet(texture, new IVector2(5, 2));
            }

            // Set 0 holds a single frame and is played now; set 1 is played by Action when an
            // attack starts and set 2 by Process on death. Repeated indices hold a frame for more
            // ticks, such as frame 6, which is listed eleven times.
            animation = new Animate(
                new int[][]
                {
                    new int[]{ 9,},
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 0},
                    new int[]{ 0, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 3, 3, 4, 4, 4, 4, 4, 4, 4, 4, 5, 5, 5, 5, 5, 5, 5, 5, 5, 5, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 6, 7,},
                }
                , 20, true);

            position = new Vector2(256, 0);
            visibility = 1;
            visible = true;
            rotation = 0;
            scale = Vector2.One;
            color = Color.White;

            layer = 50;

            animation.Play(0, true);

            InitializeDraw();

            // Nine waves are placed at x 128 in a column from y -256 to 256, 64 pixels apart;
            // Action puts them back on these same spots with i*64-384.
            AnimatedImage shock1 = new AnimatedImage(Owner, @"Images\\Enigma Dungeons\\shockwave",
                new Vector2(128, -256), 0, Vector2.One, new IVector2(4),
                new int[][]
                {
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
                },  10, true);

            AnimatedImage shock2 = new AnimatedImage(Owner, @"Images\\Enigma Dungeons\\shockwave",
                new Vector2(128, -192), 0, Vector2.One, new IVector2(4),
                new int[][]
                {
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
                }, 10, true);

            AnimatedImage shock3 = new AnimatedImage(Owner, @"Images\\Enigma Dungeons\\shockwave",
                new Vector2(128, -128), 0, Vector2.One, new IVector2(4),
                new int[][]
                {
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
                }, 10, true);

            AnimatedImage shock4 = new AnimatedImage(Owner, @"Images\\Enigma Dungeons\\shockwave",
                new Vector2(128, -64), 0, Vector2.One, new IVector2(4),
                new int[][]
                {
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
                }, 10, true);

            AnimatedImage shock5 = new AnimatedImage(Owner, @"Images\\Enigma Dungeons\\shockwave",
                new Vector2(128, 0), 0, Vector2.One, new IVector2(4),
                new int[][]
                {
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
                }, 10, true);

            AnimatedImage shock6 = new AnimatedImage(Owner, @"Images\\Enigma Dungeons\\shockwave",
                new Vector2(128, 64), 0, Vector2.One, new IVector2(4),
                new int[][]
                {
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
                }, 10, true);

            AnimatedImage shock7 = new AnimatedImage(Owner, @"Images\\Enigma Dungeons\\shockwave",
                new Vector2(128, 128), 0, Vector2.One, new IVector2(4),
                new int[][]
                {
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
                }, 10, true);

            AnimatedImage shock8 = new AnimatedImage(Owner, @"Images\\Enigma Dungeons\\shockwave",
                new Vector2(128, 192), 0, Vector2.One, new IVector2(4),
                new int[][]
                {
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
                }, 10, true);

            AnimatedImage shock9 = new AnimatedImage(Owner, @"Images\\Enigma Dungeons\\shockwave",
                new Vector2(128, 256), 0, Vector2.One, new IVector2(4),
                new int[][]
                {
                    new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11},
                }, 10, true);

            shock1.Visibility = .6f;
            shock2.Visibility = .6f;
            shock3.Visibility = .6f;
            shock4.Visibility = .6f;
            shock5.Visibility = .6f;
            shock6.Visibility = .6f;
            shock7.Visibility = .6f;
            shock8.Visibility = .6f;
            shock9.Visibility = .6f;

            shock1.Layer = -50;
            shock2.Layer = -50;
            shock3.Layer = -50;
            shock4.Layer = -50;
            shock5.Layer = -50;
            shock6.Layer = -50;
            shock7.Layer = -50;
            shock8.Layer = -50;
            shock9.Layer = -50;

            // Eleven slots, so the index can be compared directly with an occupant's map row y.
            shockwave = new AnimatedImage[11];

            shockwave[0] = null;
            shockwave[1] = null;
            shockwave[2] = shock1;
            shockwave[3] = shock2;
            shockwave[4] = shock3;
            shockwave[5] = shock4;
            shockwave[6] = shock5;
            shockwave[7] = shock6;
            shockwave[8] = shock7;
            shockwave[9] = shock8;
            shockwave[10] = shock9;

            // Hidden until Action launches them.
            for (int i = 2; i <= 10; i++)
            {
                shockwave[i].Visible = false;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Counts one turn, but only while the boss is alive; on every third counted call it resets
        /// TurnCount and raises Act.
        /// </summary>
        public void SetAct()
        {
            if (Alive)
            {
                TurnCount++;
                if (TurnCount >= TurnCountMax)
                {
                    TurnCount = 0;
                    Act = true;
                }
            }
        }

        /// <summary>
        /// Advances the attack by one step and returns true when nothing is left to do, so the
        /// caller can keep calling until it gets true. A dead boss returns true at once.
        /// </summary>
        public bool Action()
        {
            bool done = true;

            if (Alive)
            {
                // First step: start the attack animation and clear Attack, so the launch happens
                // once that animation reaches its last frame.
                if (Act)
                {
                    Attack = false;
                    Act = false;
                    animation.Play(1, true);
                    done = false;
                }
                else if (animation.IsLastFrame())
                {
                    // Once the attack animation is on its last frame, the first call launches the
                    // waves and every later call moves them.
                    if (!Attack)
                    {
                        done = false;
                        Attack = true;
                        ShockWaveX = 12;

                        // Puts each wave back at x 128 in row i; with i from 2 to 10 this gives y
                        // from -256 to 256.
                        for (int i = 2; i <= 10; i++)
                        {
                            shockwave[i].Position = new Vector2(128, i*64-384);
                            shockwave[i].Visible = true;
                        }

                        AudioManager.PlaySoundEffect("TrollStomp");
                        AudioManager.PlaySoundEffect("TrollStomp2");
                    }
                    else
                    {
                        // Every visible wave moves left by 2*GameSpeed pixels per call, and done
                        // stays false while any wave is still visible.
                        for (int i = 2; i <= 10; i++)
                        {
                            if (shockwave[i].Visible)
                            {
                                done = false;
                                shockwave[i].Position += new Vector2((-2*GameProperties.GameSpeed), 0);
                            }
                            else if (i == 2)
                            {
                                // Wave 2 keeps moving even after it is hidden, because the column
                                // test below reads its X as the reference.
                                shockwave[i].Position += new Vector2((-2 * GameProperties.GameSpeed), 0);
                            }
                        }

                        // Each time the lead wave passes the next threshold, the test column drops
                        // by one. Example: ShockWaveX 12 gives 12*64-704 = 64; from x 128 at 2
                        // pixels per call this takes 32 calls, and the next threshold is then 0.
                        if (shockwave[2].Position.X <= ((ShockWaveX)*64-704))
                        {
                            ShockWaveX--;

                            // For each occupant, every wave row y that is still visible is
                            // compared with the cell (ShockWaveX, y).
                            foreach (RoguePuzzleAvatar occupant in ((RoguePuzzleController)GameManager.SearchForFirstObjectName("RoguePuzzleController")).Occupants)
                            {
                                for (int y = 0; y <= 10; y++)
                                {
                                    if (shockwave[y] != null && shockwave[y].Visible == true)
                                    {
                                        if (occupant.MapPosition == new IVector2(ShockWaveX, y))
                                        {
                                            // A Block in the wave's cell stops that row's wave, so
                                            // the block shelters the cells behind it in that row.
                                            if (occupant.Type == RoguePuzzleAvatarType.Block)
                                            {
                                                shockwave[y].Visible = false;
                                            }
                                            else if (occupant.Type == RoguePuzzleAvatarType.Player)
                                            {
                                                ((RoguePuzzleController)GameManager.SearchForFirstObjectName("RoguePuzzleController")).PlayerDeath();
                                            }
                                        }

                                        // Rows 5 to 8 end once the test column reaches 2 or less,
                                        // while rows 2 to 4, 9 and 10 go on until column 0.
                                        if (y == 5 || y == 6 || y == 7 || y == 8)
                                        {
                                            if (ShockWaveX <= 2)
                                            {
                                                shockwave[y].Visible = false;
                                            }
                                        }

                                        if (ShockWaveX <= 0)
                                        {
                                            shockwave[y].Visible = false;
                                        }
                                    }
                                    
                                }
                            }
                        }
                    }
                }
                else
                {
                    // The attack animation is still playing, so the turn is not finished.
                    done = false;
                }
            }

            return done;
        }

        /// <summary>
        /// Runs once after death: it builds a particle emitter whose particles carry a
        /// LinearFadeInOut effect and start at zero visibility, then plays animation set 2 and the
        /// cave-in sound.
        /// </summary>
        public override void Process()
        {
            if (!Alive && firstDeathAction)
            {
                firstDeathAction = false;

                List<ImageEffect> effects = new List<ImageEffect>();
                effects.Add(ImageEffectCreator.LinearFadeInOut(this, .004f, 0, .7f));

                ParticleEmitter emitter = new ParticleEmitter(Owner, @"Images\\Enigma Dungeons\\rayOfLight",
                    new IVector2(1), new Vector2(256, -220), 100, Vector2.One, 0,
                    100000, 20, 2, 1, 2, 40, new Vector2(300, 0), 0, 0, effects);
                emitter.StartParticlesAt0Visibility = true;

                animation.Play(2, true);
                AudioManager.PlaySoundEffect("CaveIn");
            }
        }
        #endregion

        #region Draw and PreRender Methods
        /// <summary>
        /// Draw this object
        /// </summary>
        /// <param name="spriteBatch"></param>
        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Drawn only while visible; AnimateSprite supplies the frame index.
                sprite.Draw(spriteBatch, animation.AnimateSprite(), position, color*visibility, rotation, scale);
            }
            if (!Alive)
            {
                // Raised by .0025 per Draw call and then held at 1, so the overlay takes 400 calls
                // to reach full opacity.
                if (grayVisibility < 1)
                {
                    grayVisibility += .0025f;
                }
                else
                {
                    grayVisibility = 1;
                }
                // Reads the current set and frame directly from the animation, so the gray copy
                // shows the same frame as the normal sprite.
                sprite2.Draw(spriteBatch, animation.AnimationSetsReference[animation.CurrentAnimation][animation.CurrentFrame], position, color * grayVisibility, rotation, scale);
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
