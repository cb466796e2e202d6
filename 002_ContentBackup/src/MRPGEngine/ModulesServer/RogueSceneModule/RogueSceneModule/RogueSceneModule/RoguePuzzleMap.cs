/*
 * Defines the per-tile record of a puzzle map and the enums and handler delegate it uses. Each
 * tile holds its type and Floor flag, its colour-change and button/switch state, its sprites,
 * three action handlers, an optional event, and its map and screen locations.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MRPG.Manager;

namespace MRPG.RoguePuzzle
{
    public delegate void RogueMapActionHandler(string MapTriggerName, MRPGActor MapTriggerInvoker, Vector2 MapTriggerLocation);
    
    /// <summary>
    /// Values start at 1, so a default value of 0, such as the Type of a tile struct made with
    /// default or in a new array, matches no named member.
    /// </summary>
    public enum RogueMapTileType
    {
        Floor = 1,
        Exit = 2,
        Pit = 3,
        ColorChange = 4,
        Switch = 5,
    }

    public enum RogueMapTileSpecialRule
    {
        StepOn = 1,
        LeaveFrom = 2,
    }

    public struct RoguePuzzleMapTileData
    {
        public RogueMapTileType Type;
        public bool Floor;

        public ColorChangeTile ColorChangeTile;
        public ColorChangeTileColor ColorChangeColor;

        public ButtonSwitchToggle BST;
        public ButtonSwitchToggleState BSTS;
        public int BSTSInt;
        public int BSTSMax;

        public AnimatedImage Sprite1;
        public MRPGImage Sprite2;
        public MRPG.Manager.Delegate Ability;

        public RogueMapActionHandler OnStepAction;
        public RogueMapActionHandler OnDetectAction;
        public RogueMapActionHandler OnLeaveAction;

        public RoguePuzzleEvent Event;

        public IVector2 MapLocation, ScreenLocation;
        public string Literal1, Literal2;

        /// <summary>
        /// Sets every field so the tile is usable at once. Floor is true only for a Floor type, the
        /// colour starts Blue, BST and BSTS start None, sprites, handlers and Event are null, both
        /// locations get ImpossibleVector, and both literals are empty.
        /// </summary>
        public RoguePuzzleMapTileData(RogueMapTileType TileType)
        {
            Type = TileType;
            Floor = Type == RogueMapTileType.Floor;
            if (Floor) Type = RogueMapTileType.Floor;

            ColorChangeTile = null;
            ColorChangeColor = ColorChangeTileColor.Blue;

            BST = ButtonSwitchToggle.None;
            BSTS = ButtonSwitchToggleState.None;
            BSTSInt = 0;
            BSTSMax = 0;

            Sprite1 = null;
            Sprite2 = null;
            Ability = null;

            OnStepAction = null;
            OnDetectAction = null;
            OnLeaveAction = null;

            Event = null;

            MapLocation = new IVector2().ImpossibleVector;
            ScreenLocation = new IVector2().ImpossibleVector;
            Literal1 = Literal2 = "";
        }
    }
}
