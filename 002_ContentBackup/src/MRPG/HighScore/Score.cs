/*
 * Holds one high score entry: the player's name, a texture reference and the integer values that
 * LocalHighScore reads by index. The list is kept as passed, so later changes to the caller's list
 * show up in the entry.
 */
using System.Collections.Generic;

namespace MRPG.HighScore
{
    public class Score
    {
        private string playerName;
        public string PlayerName { get { return playerName; } }

        private string texture;
        public string Texture { get { return texture; } }

        private List<int> pointValue;
        public List<int> PointValue { get { return pointValue; } }

        public Score(string name, string textureReference, List<int> score)
        {
            playerName = name;
            texture = textureReference;
            pointValue = score;
        }
    }
}
