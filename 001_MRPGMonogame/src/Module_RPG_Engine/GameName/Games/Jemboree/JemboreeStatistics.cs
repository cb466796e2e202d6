/*
 * Builds and runs the end-of-game statistics screen: the constructor copies ten totals from the
 * finished game's controller, lays out one label and one digit counter per total, and checks the
 * score against the local high-score table. Each Process call first waits out a countdown, then
 * counts one total at a time up from zero, drawing it as a row of digit sprites that grows to the
 * left as needed. A button press while counting jumps most totals to their final values. A button
 * press after counting ends stores the high score outside trial mode and swaps the game scene for
 * the main menu. The phase flag, the index of the total being counted and the pairs of shown and
 * final fields are the state these steps share.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using MRPG;
using MRPG.Input;
using MRPG.HighScore;

namespace GameName
{
    /// <summary>
    /// Scene object for the statistics display. It is built once from a controller holding a
    /// finished game, and after that only repeated Process calls change it.
    /// </summary>
    public class JemboreeStatistics : MRPGObject
    {
        // Count
        int displayNumber;

        // Incrememntation
        int SafetyCount = 100;
        /// <summary>
        /// True while counting is under way. Once a call finds index 10 with nothing left to count,
        /// it stays false for good and Process moves to waiting for a button to leave the screen.
        /// </summary>
        bool Increment = true;

        // New Highscore
        bool obtainedNewHighScore;

        #region Display Images and Numbers

        // List to cycle through
        List<AnimatedImage> NumberOfTurnsImage = new List<AnimatedImage>();
        List<AnimatedImage> NumberOfJemsPlacedImage = new List<AnimatedImage>();
        List<AnimatedImage> NumberOfJemsDestroyedImage = new List<AnimatedImage>();
        List<AnimatedImage> GreatestNumberOfJemsDestroyedInASingleTurnImage = new List<AnimatedImage>();
        List<AnimatedImage> NumberOfCombosCreatedImage = new List<AnimatedImage>();
        List<AnimatedImage> NumberOfBlackHolesDestroyedImage = new List<AnimatedImage>();
        List<AnimatedImage> NumberOfLostLocationsRestoredImage = new List<AnimatedImage>();
        List<AnimatedImage> GreatestAmountOfPointsEarnedInASingleTurnImage = new List<AnimatedImage>();
        List<AnimatedImage> AverageScorePerTurnImage = new List<AnimatedImage>();
        List<AnimatedImage> ScoreImage = new List<AnimatedImage>();
        
        #endregion

        #region Game Info

        /// <summary>
        /// Mode that was played. It picks the value passed to the new-high-score check and the
        /// board the record is stored on.
        /// </summary>
        JemboreeGameType GameType;

        /// <summary>
        /// Final values, copied from the controller in the constructor. Nothing here changes them
        /// afterwards.
        /// </summary>
        int NumberOfTurns;
        int NumberOfJemsPlaced;
        int NumberOfJemsDestroyed;
        int GreatestNumberOfJemsDestroyedInASingleTurn;
        int NumberOfCombosCreated;
        int NumberOfBlackHolesDestroyed;
        int NumberOfLostLocationsRestored;
        int GreatestAmountOfPointsEarnedInASingleTurn;
        int AverageScorePerTurn;
        int Score;


        /// <summary>
        /// Values shown on screen. Each starts at zero and is moved toward its final value by
        /// IncrementNumber or set equal to it by the skip path, so it never passes it.
        /// </summary>
        int DisplayNumberOfTurns;
        int DisplayNumberOfJemsPlaced;
        int DisplayNumberOfJemsDestroyed;
        int DisplayGreatestNumberOfJemsDestroyedInASingleTurn;
        int DisplayNumberOfCombosCreated;
        int DisplayNumberOfBlackHolesDestroyed;
        int DisplayNumberOfLostLocationsRestored;
        int DisplayGreatestAmountOfPointsEarnedInASingleTurn;
        int DisplayAverageScorePerTurn;
        int DisplayScore;
        #endregion

        /// <summary>
        /// Takes the owning scene, the mode played and the controller. The controller's totals are
        /// read only here and copied as ints, so later changes to the controller do not reach this
        /// screen.
        /// </summary>
        public JemboreeStatistics(Scene s, JemboreeGameType gameType, JemboreeController Controller)
        {
            this.Owner = s;

            GameType = gameType;
            NumberOfTurns = Controller.NumberOfTurns;
            NumberOfJemsPlaced = Controller.NumberOfJemsPlaced;
            NumberOfJemsDestroyed = Controller.NumberOfJemsDestroyed;
            GreatestNumberOfJemsDestroyedInASingleTurn = Controller.GreatestNumberOfJemsDestroyedInASingleTurn;
            NumberOfCombosCreated = Controller.NumberOfCombosCreated;
            NumberOfBlackHolesDestroyed = Controller.NumberOfBlackHolesDestroyed;
            NumberOfLostLocationsRestored = Controller.NumberOfLostLocationsRestored;
            GreatestAmountOfPointsEarnedInASingleTurn = Controller.GreatestNumberOfPointsEarnedInASingleTurn;
            // Integer division truncates: a score of 1234 over 10 turns gives 123. The controller
            // must report at least one turn, since integer division by zero throws.
            AverageScorePerTurn = Controller.Score / Controller.NumberOfTurns;
            Score = Controller.Score;

            // Ten fixed label images in one column at x = -60, stepping 70 pixels down from y =
            // -365 to y = 265, each drawn at 88% of its width. Each counter below uses the same y
            // as its label, so label and number share a row.
            Image NoT = new Image(Owner, "Images\\Jemboree\\gameOverDisplayNOT", new Vector2(-60, -365), 0f, new Vector2(0.88f, 1f));
            Image NoJP = new Image(Owner, "Images\\Jemboree\\gameOverDisplayNOJP", new Vector2(-60, -295), 0f, new Vector2(0.88f, 1f));
            Image NoJD = new Image(Owner, "Images\\Jemboree\\gameOverDisplayNOJD", new Vector2(-60, -225), 0f, new Vector2(0.88f, 1f));
            Image GNoJDIAST = new Image(Owner, "Images\\Jemboree\\gameOverDisplayGNOJDIAST", new Vector2(-60, -155), 0f, new Vector2(0.88f, 1f));
            Image NoCC = new Image(Owner, "Images\\Jemboree\\gameOverDisplayNOCC", new Vector2(-60, -85), 0f, new Vector2(0.88f, 1f));
            Image NoBHD = new Image(Owner, "Images\\Jemboree\\gameOverDisplayNOBHD", new Vector2(-60, -15), 0f, new Vector2(0.88f, 1f));
            Image NoLLR = new Image(Owner, "Images\\Jemboree\\gameOverDisplayNOLLR", new Vector2(-60, 55), 0f, new Vector2(0.88f, 1f));
            Image GNoPEIAST = new Image(Owner, "Images\\Jemboree\\gameOverDisplayGNOPEIAST", new Vector2(-60, 125), 0f, new Vector2(0.88f, 1f));
            Image ASPT = new Image(Owner, "Images\\Jemboree\\gameOverDisplayASPT", new Vector2(-60, 195), 0f, new Vector2(0.88f, 1f));
            Image ScoreLabel = new Image(Owner, "Images\\Jemboree\\gameOverDisplayS", new Vector2(-60, 265), 0f, new Vector2(0.88f, 1f));

            // Labels and digits share layer 100. The new-high-score banner uses 200 so that it is
            // drawn on a higher layer than the table.
            NoT.Layer = 100;
            NoJP.Layer = 100;
            NoJD.Layer = 100;
            GNoJDIAST.Layer = 100;
            NoCC.Layer = 100;
            NoBHD.Layer = 100;
            NoLLR.Layer = 100;
            GNoPEIAST.Layer = 100;
            ASPT.Layer = 100;
            ScoreLabel.Layer = 100;

            // Shared x of every counter's ones digit. CreateNewNumber places higher digits to the
            // left of it, so numbers stay right-aligned.
            int xPositionOfNumbers = 680;

            // Each counter starts as one sprite cut from a 3 by 4 grid of frames. The table holds
            // ten animation sets with one frame each: set 0 uses frame 9, and set k uses frame k -
            // 1 for k from 1 to 9. Process passes a digit's value straight to ChangeAnimation as
            // the set index. Later digits reuse this same table through AnimationSetsReference.
            NumberOfTurnsImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, -365), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            // Same counter setup as above. Across the ten counters only the y position changes,
            // matching each label's row.
            NumberOfJemsPlacedImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, -295), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            NumberOfJemsDestroyedImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, -225), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            GreatestNumberOfJemsDestroyedInASingleTurnImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, -155), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            NumberOfCombosCreatedImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, -85), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            NumberOfBlackHolesDestroyedImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, -15), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            NumberOfLostLocationsRestoredImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, 55), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            GreatestAmountOfPointsEarnedInASingleTurnImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, 125), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            AverageScorePerTurnImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, 195), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            ScoreImage.Add(new AnimatedImage(Owner, "Images\\Jemboree\\numbers", new Vector2(xPositionOfNumbers, 265), 0, Vector2.One, new IVector2(3, 4), new int[10][]
            {
                new int[1]{9},
                new int[1]{0},
                new int[1]{1},
                new int[1]{2},
                new int[1]{3},
                new int[1]{4},
                new int[1]{5},
                new int[1]{6},
                new int[1]{7},
                new int[1]{8},
            }, 1, false));

            // Only entry 0 exists at this point. Digits added later get their layer in
            // CreateNewNumber.
            NumberOfTurnsImage[0].Layer = 100;
            NumberOfJemsPlacedImage[0].Layer = 100;
            NumberOfJemsDestroyedImage[0].Layer = 100;
            GreatestNumberOfJemsDestroyedInASingleTurnImage[0].Layer = 100;
            NumberOfCombosCreatedImage[0].Layer = 100;
            NumberOfBlackHolesDestroyedImage[0].Layer = 100;
            NumberOfLostLocationsRestoredImage[0].Layer = 100;
            GreatestAmountOfPointsEarnedInASingleTurnImage[0].Layer = 100;
            AverageScorePerTurnImage[0].Layer = 100;
            ScoreImage[0].Layer = 100;

            // The new-high-score check gets 1 for time attack and 0 for any other mode.
            int TAValue = 0;
            if (GameType == JemboreeGameType.TimeAttack)
            {
                TAValue = 1;
            }

            // Checked once, before any counting. When the score qualifies, a banner is shown above
            // the table with a fade effect. The record itself is only stored later, when the
            // player leaves the screen.
            if (LocalHighScore.NewHighScore(TAValue, Score, 0))
            {
                obtainedNewHighScore = true;
                Image newHighScoreImage = new Image(Owner, "Images\\Jemboree\\newHighScore", new Vector2(0, -400), 0f, Vector2.One);
                newHighScoreImage.Layer = 200;
                newHighScoreImage.Effects.Add(ImageEffectCreator.PressStartFade(newHighScoreImage, 4, .0125f));
            }

            // Called last, after every field is set and every image has been created.
            Initialize();
        }

        /// <summary>
        /// Adds one more digit sprite to a counter, 48 pixels left of the current last digit on the
        /// same row, so a list of n digits spans x = 680 down to 680 - 48(n - 1). The list must
        /// already hold at least one entry, because the new sprite copies its owner and animation
        /// table from entry 0. Callers call it in a loop until the list has one entry per digit.
        /// </summary>
        public void CreateNewNumber(List<AnimatedImage> imageList)
        {
            // The position comes from the last entry, so each call extends the row by exactly one
            // decimal place. Example: one digit at 680 gains a tens digit at 632, then a hundreds
            // digit at 584.
            imageList.Add(new AnimatedImage(imageList[0].Owner, "Images\\Jemboree\\numbers", new Vector2(imageList[imageList.Count - 1].Position.X - 48, imageList[imageList.Count - 1].Position.Y), 0f, Vector2.One, new IVector2(3, 4), imageList[0].Animation.AnimationSetsReference, 1, false));
            // Sets the layer of every digit in the list, not just the new one, so the whole row
            // stays on layer 100.
            foreach (AnimatedImage i in imageList)
            {
                i.Layer = 100;
            }
        }

        /// <summary>
        /// Returns the next value to show when counting num toward num2. The step depends on the
        /// gap left: 10 while the gap is at least 100, 5 while it is at least 50, 2 while it is at
        /// least 10, and 1 otherwise. No step is larger than the gap, so the result never passes
        /// num2. Example: counting 0 toward 237 takes 14 steps of 10 to 140, 10 steps of 5 to 190,
        /// 19 steps of 2 to 228 and 9 steps of 1, 52 calls in all.
        /// </summary>
        public int IncrementNumber(int num, int num2)
        {
            if (num < num2)
            {
                int num3 = num;
                if (num + 100 <= num2)
                {
                    num3 += 10;
                }
                else if (num + 50 <= num2)
                {
                    num3 += 5;
                }
                else if (num + 10 <= num2)
                {
                    num3 += 2;
                }
                else if (num + 5 <= num2)
                {
                    num3 += 1;
                }
                else
                {
                    // Gaps from 1 to 4 also step by 1, so the count always lands exactly on num2.
                    num3 += 1;
                }

                return num3;
            }

            // When num is already at or above num2, the result is num2. A value above the target
            // is pulled down to it.
            return num2;
        }

        /// <summary>
        /// Called repeatedly by the engine. Each call is in one of three phases: countdown,
        /// counting, or waiting to leave. A counting call takes at most one step on one total, so
        /// the count-up speed follows the call rate.
        /// </summary>
        public override void Process()
        {
            // Nothing is shown or checked until the countdown reaches zero.
            if (SafetyCount <= 0)
            {
                // Counting phase.
                if (Increment)
                {
                    // The first counting call plays the point sound. On later calls the effect
                    // already exists, so it is resumed instead.
                    if (!AudioManager.SoundEffectExists("PointAddition"))
                    {
                        AudioManager.PlaySoundEffect("PointAddition");
                    }
                    else
                    {
                        AudioManager.ResumeSoundEffect("PointAddition");
                    }
                    // Assume this call has nothing to count. The branch for the current total sets
                    // the flag back to true when it takes a step.
                    Increment = false;

                    // Only one branch runs per call, chosen by displayNumber. Each branch applies
                    // the same routine to its own pair of shown and final fields and its own digit
                    // list.
                    if (displayNumber == 0)
                    {
                        // A total whose final value is 0 never enters this block. Its digit keeps
                        // whatever animation it had when created, and the index moves on straight
                        // away.
                        if (DisplayNumberOfTurns < NumberOfTurns)
                        {
                            Increment = true;
                            DisplayNumberOfTurns = IncrementNumber(DisplayNumberOfTurns, NumberOfTurns);

                            // Splits the new value into decimal digits by parsing each character
                            // of its text. For example, 237 becomes 2, 3, 7, and reversing gives
                            // 7, 3, 2, so list position matches digit position with the ones digit
                            // first.
                            string NumberAsAString = DisplayNumberOfTurns.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            // Adds sprites until there is one per digit. Shown values only rise,
                            // so the row never has to shrink.
                            while (IntList.Count > NumberOfTurnsImage.Count)
                            {
                                CreateNewNumber(NumberOfTurnsImage);
                            }

                            // Sets sprite num to the animation set whose index equals that digit's
                            // value.
                            int num = 0;
                            foreach (int i in IntList)
                            {
                                NumberOfTurnsImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }
                    else if (displayNumber == 1)
                    {
                        // Same routine for jems placed, index 1.
                        if (DisplayNumberOfJemsPlaced < NumberOfJemsPlaced)
                        {
                            Increment = true;
                            DisplayNumberOfJemsPlaced = IncrementNumber(DisplayNumberOfJemsPlaced, NumberOfJemsPlaced);

                            string NumberAsAString = DisplayNumberOfJemsPlaced.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            while (IntList.Count > NumberOfJemsPlacedImage.Count)
                            {
                                CreateNewNumber(NumberOfJemsPlacedImage);
                            }

                            int num = 0;
                            foreach (int i in IntList)
                            {
                                NumberOfJemsPlacedImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }
                    else if (displayNumber == 2)
                    {
                        if (DisplayNumberOfJemsDestroyed < NumberOfJemsDestroyed)
                        {
                            Increment = true;
                            DisplayNumberOfJemsDestroyed = IncrementNumber(DisplayNumberOfJemsDestroyed, NumberOfJemsDestroyed);

                            string NumberAsAString = DisplayNumberOfJemsDestroyed.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            while (IntList.Count > NumberOfJemsDestroyedImage.Count)
                            {
                                CreateNewNumber(NumberOfJemsDestroyedImage);
                            }

                            int num = 0;
                            foreach (int i in IntList)
                            {
                                NumberOfJemsDestroyedImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }
                    else if (displayNumber == 3)
                    {
                        if (DisplayGreatestNumberOfJemsDestroyedInASingleTurn < GreatestNumberOfJemsDestroyedInASingleTurn)
                        {
                            Increment = true;
                            DisplayGreatestNumberOfJemsDestroyedInASingleTurn = IncrementNumber(DisplayGreatestNumberOfJemsDestroyedInASingleTurn, GreatestNumberOfJemsDestroyedInASingleTurn);

                            string NumberAsAString = DisplayGreatestNumberOfJemsDestroyedInASingleTurn.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            while (IntList.Count > GreatestNumberOfJemsDestroyedInASingleTurnImage.Count)
                            {
                                CreateNewNumber(GreatestNumberOfJemsDestroyedInASingleTurnImage);
                            }

                            int num = 0;
                            foreach (int i in IntList)
                            {
                                GreatestNumberOfJemsDestroyedInASingleTurnImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }
                    else if (displayNumber == 4)
                    {
                        if (DisplayNumberOfCombosCreated < NumberOfCombosCreated)
                        {
                            Increment = true;
                            DisplayNumberOfCombosCreated = IncrementNumber(DisplayNumberOfCombosCreated, NumberOfCombosCreated);

                            string NumberAsAString = DisplayNumberOfCombosCreated.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            while (IntList.Count > NumberOfCombosCreatedImage.Count)
                            {
                                CreateNewNumber(NumberOfCombosCreatedImage);
                            }

                            int num = 0;
                            foreach (int i in IntList)
                            {
                                NumberOfCombosCreatedImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }
                    else if (displayNumber == 5)
                    {
                        if (DisplayNumberOfBlackHolesDestroyed < NumberOfBlackHolesDestroyed)
                        {
                            Increment = true;
                            DisplayNumberOfBlackHolesDestroyed = IncrementNumber(DisplayNumberOfBlackHolesDestroyed, NumberOfBlackHolesDestroyed);

                            string NumberAsAString = DisplayNumberOfBlackHolesDestroyed.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            while (IntList.Count > NumberOfBlackHolesDestroyedImage.Count)
                            {
                                CreateNewNumber(NumberOfBlackHolesDestroyedImage);
                            }

                            int num = 0;
                            foreach (int i in IntList)
                            {
                                NumberOfBlackHolesDestroyedImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }
                    else if (displayNumber == 6)
                    {
                        if (DisplayNumberOfLostLocationsRestored < NumberOfLostLocationsRestored)
                        {
                            Increment = true;
                            DisplayNumberOfLostLocationsRestored = IncrementNumber(DisplayNumberOfLostLocationsRestored, NumberOfLostLocationsRestored);

                            string NumberAsAString = DisplayNumberOfLostLocationsRestored.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            while (IntList.Count > NumberOfLostLocationsRestoredImage.Count)
                            {
                                CreateNewNumber(NumberOfLostLocationsRestoredImage);
                            }

                            int num = 0;
                            foreach (int i in IntList)
                            {
                                NumberOfLostLocationsRestoredImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }
                    else if (displayNumber == 7)
                    {
                        if (DisplayGreatestAmountOfPointsEarnedInASingleTurn < GreatestAmountOfPointsEarnedInASingleTurn)
                        {
                            Increment = true;
                            DisplayGreatestAmountOfPointsEarnedInASingleTurn = IncrementNumber(DisplayGreatestAmountOfPointsEarnedInASingleTurn, GreatestAmountOfPointsEarnedInASingleTurn);

                            string NumberAsAString = DisplayGreatestAmountOfPointsEarnedInASingleTurn.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            while (IntList.Count > GreatestAmountOfPointsEarnedInASingleTurnImage.Count)
                            {
                                CreateNewNumber(GreatestAmountOfPointsEarnedInASingleTurnImage);
                            }

                            int num = 0;
                            foreach (int i in IntList)
                            {
                                GreatestAmountOfPointsEarnedInASingleTurnImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }
                    else if (displayNumber == 8)
                    {
                        // The average counted here is the truncated value from the constructor.
                        if (DisplayAverageScorePerTurn < AverageScorePerTurn)
                        {
                            Increment = true;
                            DisplayAverageScorePerTurn = IncrementNumber(DisplayAverageScorePerTurn, AverageScorePerTurn);

                            string NumberAsAString = DisplayAverageScorePerTurn.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            while (IntList.Count > AverageScorePerTurnImage.Count)
                            {
                                CreateNewNumber(AverageScorePerTurnImage);
                            }

                            int num = 0;
                            foreach (int i in IntList)
                            {
                                AverageScorePerTurnImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }
                    else if (displayNumber == 9)
                    {
                        // Score is the last total. Once it is reached, the next call moves the
                        // index to 10.
                        if (DisplayScore < Score)
                        {
                            Increment = true;
                            DisplayScore = IncrementNumber(DisplayScore, Score);

                            string NumberAsAString = DisplayScore.ToString();

                            List<int> IntList = new List<int>();

                            for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                            {
                                IntList.Add(int.Parse(NumberAsAString[j].ToString()));
                            }
                            IntList.Reverse();

                            while (IntList.Count > ScoreImage.Count)
                            {
                                CreateNewNumber(ScoreImage);
                            }

                            int num = 0;
                            foreach (int i in IntList)
                            {
                                ScoreImage[num].Animation.ChangeAnimation(i, true);
                                num++;
                            }
                        }
                    }

                    // No step was taken for the current total, so move to the next one and set the
                    // flag back to keep counting. At index 10 no branch matches and the index
                    // stops rising, so the flag stays false and the next call enters the waiting
                    // phase. Example: with 5 turns and 0 jems placed, calls 1 to 5 step turns up
                    // to 5, call 6 finds 5 equal to 5 and moves to index 1, and call 7 finds
                    // nothing to count and moves to index 2.
                    if (!Increment)
                    {
                        if (displayNumber < 10)
                        {
                            Increment = true;
                            displayNumber++;
                        }
                    }

                    // A press of any face, shoulder, trigger, d-pad or stick-direction button, or
                    // Start or Back, by the alpha player skips the count-up. The blocks below give
                    // each total they cover its final value and redraw its digits with the same
                    // routine as above. displayNumber is left as it is, so later calls still walk
                    // the index up to 10, one call for each total already at its final value.
                    if (InputManager.ButtonPressed(Buttons.A, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.B, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.X, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.Y, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.Start, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.Back, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.DPadUp, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.DPadDown, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.DPadLeft, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.DPadRight, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickUp, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickDown, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickLeft, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickRight, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightThumbstickUp, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightThumbstickDown, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightThumbstickLeft, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightThumbstickRight, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftTrigger, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightTrigger, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftShoulder, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightShoulder, PlayerManager.AlphaPlayer))
                    {
                        // NumAsAList is rebuilt for each total, and num is reset before each digit
                        // loop.
                        List<int> NumAsAList = new List<int>();
                        int num = 0;

                        DisplayNumberOfTurns = NumberOfTurns;

                        string NumberAsAString = DisplayNumberOfTurns.ToString();

                        NumAsAList = new List<int>();

                        for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                        {
                            NumAsAList.Add(int.Parse(NumberAsAString[j].ToString()));
                        }
                        NumAsAList.Reverse();

                        while (NumAsAList.Count > NumberOfTurnsImage.Count)
                        {
                            CreateNewNumber(NumberOfTurnsImage);
                        }

                        num = 0;
                        foreach (int i in NumAsAList)
                        {
                            NumberOfTurnsImage[num].Animation.ChangeAnimation(i, true);
                            num++;
                        }


                        DisplayNumberOfJemsDestroyed = NumberOfJemsDestroyed;

                        NumberAsAString = DisplayNumberOfJemsDestroyed.ToString();

                        NumAsAList = new List<int>();

                        for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                        {
                            NumAsAList.Add(int.Parse(NumberAsAString[j].ToString()));
                        }
                        NumAsAList.Reverse();

                        while (NumAsAList.Count > NumberOfJemsDestroyedImage.Count)
                        {
                            CreateNewNumber(NumberOfJemsDestroyedImage);
                        }

                        num = 0;
                        foreach (int i in NumAsAList)
                        {
                            NumberOfJemsDestroyedImage[num].Animation.ChangeAnimation(i, true);
                            num++;
                        }


                        DisplayGreatestNumberOfJemsDestroyedInASingleTurn = GreatestNumberOfJemsDestroyedInASingleTurn;

                        NumberAsAString = DisplayGreatestNumberOfJemsDestroyedInASingleTurn.ToString();

                        NumAsAList = new List<int>();

                        for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                        {
                            NumAsAList.Add(int.Parse(NumberAsAString[j].ToString()));
                        }
                        NumAsAList.Reverse();

                        while (NumAsAList.Count > GreatestNumberOfJemsDestroyedInASingleTurnImage.Count)
                        {
                            CreateNewNumber(GreatestNumberOfJemsDestroyedInASingleTurnImage);
                        }

                        num = 0;
                        foreach (int i in NumAsAList)
                        {
                            GreatestNumberOfJemsDestroyedInASingleTurnImage[num].Animation.ChangeAnimation(i, true);
                            num++;
                        }


                        DisplayNumberOfCombosCreated = NumberOfCombosCreated;

                        NumberAsAString = DisplayNumberOfCombosCreated.ToString();

                        NumAsAList = new List<int>();

                        for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                        {
                            NumAsAList.Add(int.Parse(NumberAsAString[j].ToString()));
                        }
                        NumAsAList.Reverse();

                        while (NumAsAList.Count > NumberOfCombosCreatedImage.Count)
                        {
                            CreateNewNumber(NumberOfCombosCreatedImage);
                        }

                        num = 0;
                        foreach (int i in NumAsAList)
                        {
                            NumberOfCombosCreatedImage[num].Animation.ChangeAnimation(i, true);
                            num++;
                        }


                        DisplayNumberOfBlackHolesDestroyed = NumberOfBlackHolesDestroyed;

                        NumberAsAString = DisplayNumberOfBlackHolesDestroyed.ToString();

                        NumAsAList = new List<int>();

                        for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                        {
                            NumAsAList.Add(int.Parse(NumberAsAString[j].ToString()));
                        }
                        NumAsAList.Reverse();

                        while (NumAsAList.Count > NumberOfBlackHolesDestroyedImage.Count)
                        {
                            CreateNewNumber(NumberOfBlackHolesDestroyedImage);
                        }

                        num = 0;
                        foreach (int i in NumAsAList)
                        {
                            NumberOfBlackHolesDestroyedImage[num].Animation.ChangeAnimation(i, true);
                            num++;
                        }


                        DisplayNumberOfLostLocationsRestored = NumberOfLostLocationsRestored;

                        NumberAsAString = DisplayNumberOfLostLocationsRestored.ToString();

                        NumAsAList = new List<int>();

                        for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                        {
                            NumAsAList.Add(int.Parse(NumberAsAString[j].ToString()));
                        }
                        NumAsAList.Reverse();

                        while (NumAsAList.Count > NumberOfLostLocationsRestoredImage.Count)
                        {
                            CreateNewNumber(NumberOfLostLocationsRestoredImage);
                        }

                        num = 0;
                        foreach (int i in NumAsAList)
                        {
                            NumberOfLostLocationsRestoredImage[num].Animation.ChangeAnimation(i, true);
                            num++;
                        }


                        DisplayGreatestAmountOfPointsEarnedInASingleTurn =  GreatestAmountOfPointsEarnedInASingleTurn;

                        NumberAsAString = DisplayGreatestAmountOfPointsEarnedInASingleTurn.ToString();

                        NumAsAList = new List<int>();

                        for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                        {
                            NumAsAList.Add(int.Parse(NumberAsAString[j].ToString()));
                        }
                        NumAsAList.Reverse();

                        while (NumAsAList.Count > GreatestAmountOfPointsEarnedInASingleTurnImage.Count)
                        {
                            CreateNewNumber(GreatestAmountOfPointsEarnedInASingleTurnImage);
                        }

                        num = 0;
                        foreach (int i in NumAsAList)
                        {
                            GreatestAmountOfPointsEarnedInASingleTurnImage[num].Animation.ChangeAnimation(i, true);
                            num++;
                        }


                        DisplayAverageScorePerTurn = AverageScorePerTurn;

                        NumberAsAString = DisplayAverageScorePerTurn.ToString();

                        NumAsAList = new List<int>();

                        for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                        {
                            NumAsAList.Add(int.Parse(NumberAsAString[j].ToString()));
                        }
                        NumAsAList.Reverse();

                        while (NumAsAList.Count > AverageScorePerTurnImage.Count)
                        {
                            CreateNewNumber(AverageScorePerTurnImage);
                        }

                        num = 0;
                        foreach (int i in NumAsAList)
                        {
                            AverageScorePerTurnImage[num].Animation.ChangeAnimation(i, true);
                            num++;
                        }


                        // Score is handled last. A large score may need several new sprites at
                        // once, and the while loop adds them all in this one call.
                        DisplayScore = Score;

                        NumberAsAString = DisplayScore.ToString();

                        NumAsAList = new List<int>();

                        for (int j = 0; j <= NumberAsAString.Length - 1; j++)
                        {
                            NumAsAList.Add(int.Parse(NumberAsAString[j].ToString()));
                        }
                        NumAsAList.Reverse();

                        while (NumAsAList.Count > ScoreImage.Count)
                        {
                            CreateNewNumber(ScoreImage);
                        }

                        num = 0;
                        foreach (int i in NumAsAList)
                        {
                            ScoreImage[num].Animation.ChangeAnimation(i, true);
                            num++;
                        }
                    }
                }
                else
                {
                    // Waiting phase. Counting is over, so the point sound is paused, and it is
                    // paused again on every later call.
                    AudioManager.PauseSoundEffect("PointAddition");

                    // Same button set as the skip check, but here a press leaves the screen.
                    if (InputManager.ButtonPressed(Buttons.A, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.B, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.X, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.Y, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.Start, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.Back, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.DPadUp, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.DPadDown, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.DPadLeft, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.DPadRight, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickUp, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickDown, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickLeft, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickRight, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightThumbstickUp, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightThumbstickDown, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightThumbstickLeft, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightThumbstickRight, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftTrigger, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightTrigger, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftShoulder, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.RightShoulder, PlayerManager.AlphaPlayer))
                    {
                        // Stats handed to the high-score table in this order, which is not the
                        // on-screen order: score, most points in a turn, average, turns, jems
                        // placed, jems destroyed, most jems in a turn, combos, black holes, lost
                        // locations. Reordering them changes which value lands in which slot of
                        // the stored record.
                        List<int> StatList = new List<int>();
                        StatList.Add(Score);
                        StatList.Add(GreatestAmountOfPointsEarnedInASingleTurn);
                        StatList.Add(AverageScorePerTurn);
                        StatList.Add(NumberOfTurns);
                        StatList.Add(NumberOfJemsPlaced);
                        StatList.Add(NumberOfJemsDestroyed);
                        StatList.Add(GreatestNumberOfJemsDestroyedInASingleTurn);
                        StatList.Add(NumberOfCombosCreated);
                        StatList.Add(NumberOfBlackHolesDestroyed);
                        StatList.Add(NumberOfLostLocationsRestored);

                        // Board index comes from the mode. A mode other than Normal or TimeAttack
                        // leaves it at 0.
                        int num = 0;
                        if (GameType == JemboreeGameType.Normal)
                        {
                            num = (int)LocalHighScore.BoardAssignment.Normal;
                        }
                        else if (GameType == JemboreeGameType.TimeAttack)
                        {
                            num = (int)LocalHighScore.BoardAssignment.TimeAttack;
                        }


                        // Guide.IsTrialMode is the XNA Game Studio trial flag. In trial mode
                        // nothing is stored and no saves are erased.
                        if (!Guide.IsTrialMode)
                        {
                            // The record is set on the chosen board for the alpha player first.
                            // The high scores are then saved, and only after that are all game
                            // saves erased.
                            LocalHighScore.SetHighScore(PlayerManager.PlayerAlpha, num, StatList);

                            DataManager.SaveHighScores();
                            DataManager.EraseAllGameSaves();
                        }

                        // The menu scene is loaded with only the alpha player, placed at spawn
                        // point 0.
                        List<Player> PlayerList = new List<Player>();
                        PlayerList.Add(PlayerManager.Players[(int)PlayerManager.AlphaPlayer]);
                        List<int> spawnPoints = new List<int>();
                        spawnPoints.Add(0);

                        SceneToLoad sceneToLoad = new SceneToLoad("JemboreeMainMenu", PlayerList, spawnPoints, false);


                        // The scene change is requested through the GameManager load and unload
                        // lists rather than done here. The scene to unload is looked up by the
                        // name JemboreeGame.
                        GameManager.ScenesToLoad.Add(sceneToLoad);
                        GameManager.ScenesToUnload.Add(GameManager.Scenes.FirstOrDefault(n => n.Name == "JemboreeGame"));
                    }
                }
            }
            else
            {
                // Countdown step. With SafetyCount starting at 100, the first 100 calls only land
                // here, and counting begins on call 101.
                SafetyCount--;
            }
        }
    }
}
