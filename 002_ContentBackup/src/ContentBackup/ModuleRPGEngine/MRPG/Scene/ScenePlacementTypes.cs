/*
 * Lists scene placements from Back (-1) through Front (5). Each alias after them equals either
 * Game (0) or GUI (4).
 */
using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum ScenePlacementType
    {
        Back = -1,
        /// <summary>
        /// Game follows Back's explicit -1, so it is 0. An unassigned ScenePlacementType field
        /// therefore reads as Game, not Back.
        /// </summary>
        Game,
        GameGUI,
        Battle,
        BattleGUI,
        GUI,
        Front,

        // Game: a screen of the game
        Full = Game,
        FullScreen = Game,
        WorldCenter = Game,
        World = Game,
        Custom = Game,
        ScreenConstant = Game,
        FullScreenCentreCameraBounds = Game,
        Block = Game,
        CenterCenter = Game,
        PlaceInTopLeftCorner = Game,
        None = Game,
        Level = Game,
        SecondInControllerActiveList = Game,
        Relative = Game,
        // GUI: an overlay drawn over the game
        Isolated = GUI,
        Foreground = GUI,
        OnCamera = GUI,
        Top = GUI,
    }
}
