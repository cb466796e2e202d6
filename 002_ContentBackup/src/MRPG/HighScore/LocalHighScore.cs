/*
 * Keeps the local high score boards in memory as one list of Score entries per board type added
 * with AddHighScoreType, and each entry carries a list of integer values. Scores are appended by
 * SetHighScore or LoadHighScore, ordered with SortHighScoreList on a chosen value index, and cut
 * down with TrimHighScoreList. NewHighScore decides beforehand whether a score would qualify.
 * Board numbers and value positions are plain list indexes, so a board must be added before it is
 * used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG.HighScore
{
    public static class LocalHighScore
    {
        /// <summary>
        /// The high score list of each game type
        /// </summary>
        public enum BoardAssignment { Normal, TimeAttack }

        public static int MaxHighScores = 10;

        private static int highScoreParameters = 0;
        public static int HighScoreParameters { get { return highScoreParameters; } }

        public static List<List<Score>> Scores = new List<List<Score>>();
        public static int HighScoreCount { get { return Scores.Count; } }

        public static void AddHighScoreType()
        {
            Scores.Add(new List<Score>());
        }

        public static void SetHighScoreParameters(int parameters)
        {
            // Only the first nonzero value sticks, and later calls are ignored once it is set. A
            // call with 0 leaves it open.
            if (highScoreParameters == 0)
            {
                highScoreParameters = parameters;
            }
        }

        /// <summary>
        /// True when the board holds fewer than MaxHighScores entries, or when the score ties or
        /// beats any of the first MaxHighScores entries at scorePosition. On a full board of 10
        /// whose lowest value there is 500, a score of 500 qualifies and 499 does not.
        /// </summary>
        public static bool NewHighScore(int scoreType, int score, int scorePosition)
        {
            bool b = false;
            if (Scores[scoreType].Count == 0) { b = true; }
            for (int i = 0; i < MaxHighScores; i++)
            {
                if (i < Scores[scoreType].Count)
                {
                    if (score >= Scores[scoreType][i].PointValue[scorePosition])
                    {
                        b = true;
                    }
                }
                else
                {
                    b = true;
                }
            }

            return b;
        }

        public static void SetHighScore(Player player, int scoreType, List<int> score)
        {
            GamerProfile gp;
            System.IO.Stream stream;
            try
            {
                // Failures anywhere in the profile and picture lookup are ignored, so a player who
                // is not signed in still gets an entry.
                gp = Gamer.SignedInGamers[(int)player.XboxPlayer].GetProfile();
                stream = gp.GetGamerPicture();
                try
                {
                    Texture2D.FromStream(GameProperties.GraphicsDeviceReference, stream);
                }
                catch
                {
                }
                stream.Close();
            }
            catch
            {
            }

            string name = "";
            // Falls back to Guest when no signed-in gamer exists at the player's index.
            try { name = Gamer.SignedInGamers[(int)player.XboxPlayer].Gamertag; }
            catch { name = "Guest"; }

            // The texture reference is the name plus .png, for example Guest.png. The entry is
            // appended unsorted, so SortHighScoreList and TrimHighScoreList must follow.
            Score s = new Score(name, name + ".png", score);
            Scores[scoreType].Add(s);
        }

        public static void LoadHighScore(string name, string texture, int scoreType, List<int> score)
        {
            Score s = new Score(name, texture, score);
            Scores[scoreType].Add(s);
        }

        public static void TrimHighScoreList(int numberOfHighScores)
        {
            foreach (List<Score> list in Scores)
            {
                // Drops entries from the end, so the list has to be sorted first for the lowest
                // scores to be the ones removed.
                while (list.Count > numberOfHighScores)
                {
                    list.RemoveAt(list.Count - 1);
                }
            }
        }

        public static void SortHighScoreList(int scoreType, int valueToCompare)
        {
            SortHighScores s = new SortHighScores();
            s.CompareBy = valueToCompare;

            Scores[scoreType].Sort(s);
        }

        public class SortHighScores : IComparer<Score>
        {
            /// <summary>
            /// An index into each Score's PointValue list, and it must be valid for every entry on
            /// the board.
            /// </summary>
            public int CompareBy = 1;
            
            public int Compare(Score a, Score b)
            {
                // The larger value sorts first, which gives a descending board. List.Sort is not
                // stable, so tied entries may change order.
                if (a.PointValue[CompareBy] > b.PointValue[CompareBy])
                {
                    return -1;
                }
                else if (a.PointValue[CompareBy] < b.PointValue[CompareBy])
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
