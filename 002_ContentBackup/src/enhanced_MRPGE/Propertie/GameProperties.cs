using System.Linq;
using Microsoft.Xna.Framework.Graphics;


namespace MRPG
{
    public static class GameProperties
    {
        public static GraphicsDevice GraphicsDeviceReference;

        public static void SetGrapicsDeviceDeviceReference(GraphicsDevice reference)
        {
            GraphicsDeviceReference = reference;
        }

        /// <summary>
        /// Not readonly, so it can be reassigned at run time.
        /// </summary>
        public static string GameName = "Enigma Dungeons";

        /// <summary>
        /// What the designer expects the resolution to be
        /// used to scale draw locations to the present resolution as well as maintain aspect ratio
        /// </summary>
        public static readonly int DesignScreenWidth = 1920;
        public static readonly int DesignScreenHeight = 1080;

        /// <summary>
        /// The present resolution of the game. Used in scale
        /// </summary>
        /// (the display mode cannot be read before the game has started SDL, so the design resolution is used)
        public static readonly int ScreenWidth = DesignScreenWidth;
        /// <summary>
        /// Equal to the design size, so the ratio of present to design resolution is 1 on both
        /// axes.
        /// </summary>
        public static readonly int ScreenHeight = DesignScreenHeight;

        /// <summary>
        /// A plain field: nothing stops a value outside GameSpeedMinimum..GameSpeedMaximum (1 to
        /// 10) from being assigned.
        /// </summary>
        public static int GameSpeed = 3;
        public static int GameSpeedMinimum = 1;
        public static int GameSpeedMaximum = 10;

        public static bool GameHelp = true;

        public static bool RequireSignedInGamer = true;

        /// <summary>
        /// Only one player, and the screen is not split.
        /// </summary>
        public static readonly int MaxNumPlayers = 1;
        public static readonly bool SeparatePlayerScreens = false;

        public static readonly BattleType TypeOfBattle = BattleType.Rogue;
        public static readonly BattleTimeType TypeOfBattleTime = BattleTimeType.Turn;
        public static readonly bool SeperateBattleScreen = true;

        /// <summary>
        /// The maximum of Characters from the player's PC Party that can be
        /// in the Player's Battle Party.
        /// </summary>
        public static readonly int MaxBattlePartySize = 4;

        /// <summary>
        /// The maximum amount of Characters from the a player's PC Party that
        /// Can be in a battle at the same time.
        /// </summary>
        public static readonly int MaxPartySize = 4;

        /// <summary>
        /// The animations of a flame wall's flames
        /// </summary>
        public enum FllameWallAnimationKeys { Extinguished = 0, Erupting = 1, Burning = 2, FinishBurning = 3 }

        /// <summary>
        /// The animations of a flame pillar
        /// </summary>
        public enum FllamePillarAnimationKeys { Erupting = 0, Burning = 1, FinishExtinguishing = 2 }
    }
}
