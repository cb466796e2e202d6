/*
 * Holds the tile grid data and sprite tile map for one puzzle scene and calls the base Initialize;
 * Process does nothing. The constructor allocates an empty private grid sized by the tile count,
 * while the supplied grid goes into the public Tile field, and the sizes of the two are not
 * compared.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace MRPG.RoguePuzzle
{
    public class RoguePuzzleMap : MRPGObject
    {
        RoguePuzzleMapTileData[,] tile;
        IVector2 tileCount;
        TileMap tileMap;

        #region Data Accessors/Mutators
        public RoguePuzzleMapTileData[,] Tile;

        public IVector2 TileCount
        {
            get { return tileCount; }
        }

        public TileMap SpriteMap
        {
            get { return tileMap; }
            set { tileMap = value; }
        }
        #endregion

        public RoguePuzzleMap(Scene s, IVector2 numberOfTiles, RoguePuzzleMapTileData[,] tiles, TileMap map)
        {
            Owner = s;
            tileCount = numberOfTiles;
            tile = new RoguePuzzleMapTileData[tileCount.X, tileCount.Y];
            Tile = tiles;
            tileMap = map;

            Initialize();
        }

        #region Functions

        public override void Process()
        { }

        #endregion
    }
}
