using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MRPG.RoguePuzzle
{
    /// <summary>
    /// As a value type, copying a tile copies its fields, but the FlameWallSpouts and FlameSprites
    /// arrays are still shared between the copies.
    /// </summary>
    public struct RoguePuzzleMapTileData
    {
        // is this a floor tile?
        public Boolean Floor;
        public RogueMapTileType Type;
        // what button switch toggle/switch does this tile have if any?
        public ButtonSwitchToggle BST;
        // what button switch toggle/switch state does this tile have if any?
        public ButtonSwitchToggleState BSTS;
        // did a button lead to a change in this map already?
        public Boolean ButtonChange;
        // what special color does this tile have, if any?
        public RoguePuzzleColor TileColor;
        // do the spikes on this tile actually hurt the player?
        public Boolean SpikesDeadly;
        // has this particular vine been tripped yet?
        public Boolean VineTripped;
        // for crumble tiles how many pulses does it take before the tile falls off?
        // -1 = indigestible crumble
        // 0 = already destroyed crumble
        // 1-6 > is the pulse
        public int CrumbleLevel;
        public FlamePillarType TypeOfFlamePillar;
        public FlameType TypeOfFlameWall; // do they have a flame wall?
        public Boolean FlameActive; // is a torch wall currently out?
        /// <summary>
        /// Both constructors leave this and FlameSprites null, so a tile needs them assigned before
        /// indexing.
        /// </summary>
        public Boolean[] FlameWallSpouts;
        public Boolean FlameWallRotating;
        public float FlameRotateTo;
        public ColorChangeTileColor ColorChangeColor; // what color change does this tile have?
        public AnimatedImage Sprite1;
        public AnimatedImage Sprite2;
        public AnimatedImage[] FlameSprites;
        public int occupant;

        public RoguePuzzleEvent Event;

        public RoguePuzzleMapTileData(Boolean isFloor, RogueMapTileType typeOfTile, ButtonSwitchToggle bst,
            ButtonSwitchToggleState bsts, RoguePuzzleColor colorOfTile, Boolean spikesAreDeadly, Boolean vineIsTripped,
            int crumble, FlameType flameType, Boolean flameWallUp, ColorChangeTileColor coc, AnimatedImage sprite1, AnimatedImage sprite2, RoguePuzzleEvent rpEvent)
        {
            this.Floor = isFloor;
            this.Type = typeOfTile;
            this.BST = bst;
            this.BSTS = bsts;
            this.ButtonChange = false;
            this.TileColor = colorOfTile;
            this.SpikesDeadly = spikesAreDeadly;
            this.VineTripped = vineIsTripped;
            // Stored as passed, with no range check against the -1 to 6 values listed above.
            this.CrumbleLevel = crumble;
            this.TypeOfFlameWall = flameType;
            this.FlameActive = flameWallUp;
            // A struct constructor has to assign every field before it returns, so fields without
            // a parameter get fixed starting values here.
            this.FlameWallSpouts = null;
            this.FlameWallRotating = false;
            this.FlameRotateTo = 0f;
            // There is no parameter for the pillar type, so a new tile always starts with None.
            this.TypeOfFlamePillar = FlamePillarType.None;
            this.ColorChangeColor = coc;
            this.Sprite1 = sprite1;
            this.Sprite2 = sprite2;
            this.FlameSprites = null;
            this.Event = rpEvent;
            // Always starts at -1, not 0.
            this.occupant = -1;
        }

        /// <summary>
        /// Builds a tile with no event by passing null for Event.
        /// </summary>
        public RoguePuzzleMapTileData(Boolean isFloor, RogueMapTileType typeOfTile, ButtonSwitchToggle bst,
            ButtonSwitchToggleState bsts, RoguePuzzleColor colorOfTile, Boolean spikesAreDeadly, Boolean vineIsTripped,
            int crumble, FlameType flameType, Boolean flameWallUp, ColorChangeTileColor coc, AnimatedImage sprite1, AnimatedImage sprite2) : this(isFloor, typeOfTile, bst, bsts, colorOfTile, spikesAreDeadly, vineIsTripped, crumble, flameType, flameWallUp, coc, sprite1, sprite2, null)
        {
        }
    }
}
