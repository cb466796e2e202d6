/*
 * Declares plain data with no behaviour: a mutable struct holding one jem's type, board cell and
 * three integer counters, plus int-backed enums for jem kinds, test kinds, board shapes and game
 * modes.
 */
using System;

namespace GameName
{
    public struct JemData
    {
        /// <summary>
        /// A plain int, so a JemType value must be cast to store it; a default JemData holds 0
        /// here, which matches JemType.None.
        /// </summary>
        public int Type;
        public int BoardPositionX;
        public int BoardPositionY;

        public int Hectic;
        public int CountToBlackHole;
        public int CountToNegative;

    }

    public enum JemTestType : int { 
        None = 0,
        Normal ,
        Multi 
    }

    public enum JemType : int { 
        None =0,
        BlueSquare,
        GreenCircle,
        RedDiamond,
        PurpleHexagon,
        TealTriangle,
        OrangeOctagon,
        GoldStar,
        SilverMoon,
        MultiCompass,
        BlackHole
    }

    public enum JemboreeBoardType : int { 
        Normal = 0,
        Plus,
        Circle
    }
    public enum JemboreeGameType : int { 
        Zen =0,
        TimeAttack,

        // Zen: the game without a time limit
        Normal = Zen,
    }
}
