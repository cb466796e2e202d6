/*
 * Keeps four player slots, bound in InitializePlayers to controller indexes One to Four, and marks
 * one of them as the lead through the zero-based Alpha index. InitializePlayers must run before
 * any lookup, because the array starts with null entries. The helpers convert between 1-based
 * player numbers and the slots.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;

namespace MRPG
{
    public static class PlayerManager
    {
        #region Variables
        public static Player[] Players = new Player[4];

        public static bool AlphaPlayerAssigned = false;
        private static int Alpha = 0;
        #endregion

        public static void InitializePlayers()
        {
            for (int i = 0; i <= 3; i++)
            {
                Players[i] = new Player();
            }

            Players[0].XboxPlayer = PlayerIndex.One;
            Players[1].XboxPlayer = PlayerIndex.Two;
            Players[2].XboxPlayer = PlayerIndex.Three;
            Players[3].XboxPlayer = PlayerIndex.Four;

        }

        public static Player PlayerAlpha
        {
            get { return Players[Alpha]; }
        }

        /// <summary>
        /// 1-based, so 1 gives Players[0]. Any number outside 1–4, such as 0 or 5, falls back to
        /// the first slot.
        /// </summary>
        public static Player IntToPlayer(int player)
        {
            try
            {
                return Players[player - 1];
            }
            catch
            {
                return Players[0];
            }
        }

        /// <summary>
        /// The inverse of IntToPlayer: returns 1 to 4 by controller index, and 1 for any other
        /// index.
        /// </summary>
        public static int PlayerToInt(Player p)
        {
            if (p.XboxPlayer == PlayerIndex.One) { return 1; }
            if (p.XboxPlayer == PlayerIndex.Two) { return 2; }
            if (p.XboxPlayer == PlayerIndex.Three) { return 3; }
            if (p.XboxPlayer == PlayerIndex.Four) { return 4; }
            return 1;
        }

        public static PlayerIndex AlphaPlayer
        {
            get { return Players[Alpha].XboxPlayer; }
        }

        /// <summary>
        /// Takes a zero-based slot index, unlike IntToPlayer, and it is not range-checked here.
        /// </summary>
        public static void ChangeAlphaPlayer(int num)
        {
            Alpha = num;
        }

        public static void SetPlayerActive(Player player, bool active)
        {
            player.Active = active;
        }

        public static void SetAllPlayersInactive()
        {
            foreach (Player p in Players)
            {
                p.Active = false;
            }
        }

    } //End Class
} // End Namespace
