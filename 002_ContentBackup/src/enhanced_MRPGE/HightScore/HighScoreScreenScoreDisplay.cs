/*
 * Shows one table of local high scores: a title image, then a fixed number of rows, each with a
 * player name and a right-aligned score. Left or right on the D-pad or the left stick of the alpha
 * player moves ScoreType through LocalHighScore.Scores, wrapping at both ends. Draw shows the
 * title image whose index equals ScoreType and, for each row, prints entry i's name and its
 * PointValue[ScoreToDisplay]. Row positions are worked out once by the constructor through
 * SetPositions. A row with no entry, or one whose lookup throws, shows "No Score" and "0" instead.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

using MRPG.Input;

namespace MRPG.HighScore
{
    public class HighScoreScreenScoreDisplay : MRPGDrawableObject
    {
        /// <summary>
        /// Number of rows Draw prints, whether or not the table has that many entries.
        /// </summary>
        private int NumberOfScoresToDisplay { get; set; }

        /// <summary>
        /// Index of the score table shown, and also of the title image drawn; it starts at 0.
        /// </summary>
        private int ScoreType { get; set; }
        /// <summary>
        /// Index into each entry's PointValue that picks which score value is printed.
        /// </summary>
        private int ScoreToDisplay { get; set; }

        private SpriteFont NameFont { get; set; }
        private SpriteFont NumberFont { get; set; }
        
        /// <summary>
        /// One title image per score table, matched to ScoreType by list index.
        /// </summary>
        private List<SpriteSheet> TitleImage { get; set; }
        private Vector2 TitleImagePosition { get; set; }
        private List<Vector2> NamePositions { get; set; }
        private List<Vector2> NumberPositions { get; set; }

        public HighScoreScreenScoreDisplay(
            Scene s, List<string> titleImage, string nameFont, string numberFont, int numScores, int scoreToDisplay, Vector2 pos,
            Vector2 titlePosition, Vector2 nextOffset, Vector2 nameOffset, Vector2 numberOffset)
        {
            Owner = s;
            NumberOfScoresToDisplay = numScores;
            ScoreType = 0;
            ScoreToDisplay = scoreToDisplay;

            NameFont = Owner.SceneContent.Load<SpriteFont>(nameFont);
            NumberFont = Owner.SceneContent.Load<SpriteFont>(numberFont);

            NamePositions = new List<Vector2>();
            NumberPositions = new List<Vector2>();

            // Fills both lists with zeros first so SetPositions can assign to them by index.
            for (int i = 0; i < numScores; i++)
            {
                NamePositions.Add(Vector2.Zero);
                NumberPositions.Add(Vector2.Zero);
            }

            SetPositions(numScores, nextOffset, nameOffset, numberOffset);

            TitleImage = new List<SpriteSheet>();

            Texture2D image;

            foreach (string name in titleImage)
            {
                image = Owner.LoadTexture(name);
                TitleImage.Add(new SpriteSheet(image, new IVector2(1)));
            }
            
            TitleImagePosition = titlePosition;

            position = pos;
            rotation = 0;
            scale = Vector2.One;
            visibility = 1;
            visible = true;
            color = Color.White;

            InitializeDraw();
        }

        /// <summary>
        /// Spreads the rows symmetrically around the offsets. With 3 rows, start is 1, so the
        /// counters are -1, 0 and 1. With 4 rows, start becomes 1, the counters are -1 to 2, and
        /// subtracting half of nextOffset.Y gives Y shifts of -1.5, -0.5, 0.5 and 1.5 times
        /// nextOffset.Y. The X shift uses the counter alone, without that half step.
        /// </summary>
        private void SetPositions(int numScores, Vector2 nextOffset, Vector2 nameOffset, Vector2 numberOffset)
        {
            int start = numScores;
            start = start / 2;

            bool isEven = false;

            // Tests NamePositions.Count rather than numScores; the two are equal because the
            // constructor filled the list first.
            if ((NamePositions.Count % 2) == 0)
            {
                isEven = true;
                start--;
            }
            
            if (isEven)
            {
                for (int i = 0; i < numScores; i++)
                {
                    int counter = i - start;

                    NamePositions[i] = new Vector2(nameOffset.X + (nextOffset.X * counter), nameOffset.Y + (nextOffset.Y * counter) - (nextOffset.Y / 2));
                    NumberPositions[i] = new Vector2(numberOffset.X + (nextOffset.X * counter), numberOffset.Y + (nextOffset.Y * counter) - (nextOffset.Y / 2));
                }
            }
            else
            {
                for (int i = 0; i < numScores; i++)
                {
                    int counter = i - start;

                    NamePositions[i] = new Vector2(nameOffset.X + (nextOffset.X * counter), nameOffset.Y + (nextOffset.Y * counter));
                    NumberPositions[i] = new Vector2(numberOffset.X + (nextOffset.X * counter), numberOffset.Y + (nextOffset.Y * counter));
                }
            }
        }

        public override void Process()
        {
            // Wraps forward: with 3 tables, pressing right at ScoreType 2 gives 3, which is past
            // the last index, so it resets to 0.
            if (InputManager.ButtonPressed(Buttons.DPadRight, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickRight, PlayerManager.AlphaPlayer))
            {
                ScoreType += 1;

                if (LocalHighScore.Scores.Count - 1 < ScoreType)
                {
                    ScoreType = 0;
                }
            }

            if (InputManager.ButtonPressed(Buttons.DPadLeft, PlayerManager.AlphaPlayer) || InputManager.ButtonPressed(Buttons.LeftThumbstickLeft, PlayerManager.AlphaPlayer))
            {
                ScoreType -= 1;

                // Wraps backward from 0 to the last table.
                if (ScoreType < 0)
                {
                    ScoreType = LocalHighScore.Scores.Count - 1;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            // Draws at most one title; if ScoreType is past the last title image, no title is
            // drawn.
            for (int i = 0; i <= TitleImage.Count - 1; i++)
            {
                if (ScoreType == i)
                {
                    TitleImage[i].Draw(spriteBatch, 0, TitleImagePosition, Color.White, 0, Vector2.One);
                }
                
            }
            
            for (int i = 0; i < NumberOfScoresToDisplay; i++)
            {
                Vector2 mSize;

                try
                {
                    // Entry i exists only when the table holds at least i + 1 scores.
                    if (LocalHighScore.Scores[ScoreType].Count >= i + 1)
                    {
                        mSize = NameFont.MeasureString(LocalHighScore.Scores[ScoreType][i].PlayerName);

                        spriteBatch.DrawString(NameFont, LocalHighScore.Scores[ScoreType][i].PlayerName, new Vector2(NamePositions[i].X, NamePositions[i].Y), color);

                        // The score is measured so that subtracting its width right-aligns the
                        // text to end at NumberPositions[i].X.
                        mSize = NumberFont.MeasureString(LocalHighScore.Scores[ScoreType][i].PointValue[ScoreToDisplay].ToString());

                        spriteBatch.DrawString(NumberFont, LocalHighScore.Scores[ScoreType][i].PointValue[ScoreToDisplay].ToString(), new Vector2(NumberPositions[i].X - mSize.X, NumberPositions[i].Y), color);
                    }
                    else
                    {
                        mSize = NameFont.MeasureString("No Score");

                        spriteBatch.DrawString(NameFont, "No Score", new Vector2(NamePositions[i].X, NamePositions[i].Y), color);

                        mSize = NumberFont.MeasureString("0");

                        spriteBatch.DrawString(NumberFont, "0", new Vector2(NumberPositions[i].X - mSize.X, NumberPositions[i].Y), color);
                    }
                }
                catch
                {
                    // Any exception in the lookup above, such as an out-of-range ScoreType or
                    // ScoreToDisplay, falls back to the same placeholder row used for missing
                    // entries.
                    mSize = NameFont.MeasureString("No Score");

                    spriteBatch.DrawString(NameFont, "No Score", new Vector2(NamePositions[i].X, NamePositions[i].Y), color);

                    mSize = NumberFont.MeasureString("0");

                    spriteBatch.DrawString(NumberFont, "0", new Vector2(NumberPositions[i].X - mSize.X, NumberPositions[i].Y), color);
                }
                
            }
        }

        public override void PreRender() { }

    }
}
