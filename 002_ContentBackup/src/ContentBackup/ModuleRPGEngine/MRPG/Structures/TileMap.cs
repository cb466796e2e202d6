/*
 * Draws a grid of sprite-sheet tiles centred on a position and fades single tiles toward target
 * opacities over several frames. Both constructors load the texture, size the per-tile arrays by
 * the tile count, and precompute each tile's centre from tile size times scale. They differ only
 * in where the scale comes from. FadeTile sets a target and a per-frame step for one tile and
 * raises a flag. Process then moves each fading tile by its step until it reaches the target, and
 * clears the flag once no tile is moving. Draw multiplies each tile's own opacity by the map's
 * visibility.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace MRPG
{
    public enum TileMapTileType
    {
        Square,
        Hexagon
    }
    
    public class TileMap : MRPGDrawableObject
    {
        #region DataMembers
        SpriteSheet sprite;
        TileMapTileType tileType;

        /// <summary>
        /// Sprite-sheet frame index for each tile, indexed [x, y]. The array is the caller's own,
        /// so ChangeTile alters it for the caller too.
        /// </summary>
        int[,] tileImage;
        IVector2 tileCount;
        /// <summary>
        /// Total map size in pixels after scaling, truncated to int.
        /// </summary>
        IVector2 tileMapSize;

        bool changeVisibility;
        bool[,] tileVisible;
        /// <summary>
        /// Per-tile opacity used by Draw. tileVisibilityChangeSpeed holds each tile's per-frame
        /// step, where 0 means not fading, and tileVisibilityChangeTo holds its target.
        /// </summary>
        float[,] tileVisibility;
        bool changeTileVisibility;
        float[,] tileVisibilityChangeSpeed;
        float[,] tileVisibilityChangeTo;

        Vector2 position;
        Vector2 scale;
        /// <summary>
        /// Precomputed centre of each tile, filled once by the constructor.
        /// </summary>
        Vector2[,] tilePosition;
        #endregion

        #region Properties
        public int TileSizeX
        {
            get
            {
                return sprite.ImageTileSize.X;
            }
        }
        public int TileSizeY
        {
            get
            {
                return sprite.ImageTileSize.Y;
            }
        }
        public int[,] TileImage
        {
            get
            {
                return tileImage;
            }
        }
        #endregion

        /// <summary>
        /// tiles must cover at least tileMapTileCount in both dimensions, because Draw reads every
        /// [x, y] in that range.
        /// </summary>
        public TileMap(Scene s, string image, Vector2 pos, IVector2 spriteSheetTileCount, IVector2 tileMapTileCount, int[,] tiles)
        {
            Owner = s;
            Texture2D i = Owner.LoadTexture(image);
            sprite = new SpriteSheet(i, spriteSheetTileCount);
            tileType = TileMapTileType.Square;

            position = pos;
            tileCount = tileMapTileCount;

            tileImage = tiles;

            visible = true;
            visibility = 1.0f;
            changeTileVisibility = false;
            tileVisible = new bool[tileCount.X, tileCount.Y];
            tileVisibility = new float[tileCount.X, tileCount.Y];
            tileVisibilityChangeSpeed = new float[tileCount.X, tileCount.Y];
            tileVisibilityChangeTo = new float[tileCount.X, tileCount.Y];

            scale = Vector2.One;
            // Worked example: 32-pixel tiles, 10 by 8 tiles and scale 1 give a 320 by 256 map.
            float sizeX = sprite.ImageTileSize.X * tileCount.X * scale.X;
            float sizeY = sprite.ImageTileSize.Y * tileCount.Y * scale.Y;
            float tileSizeX = sprite.ImageTileSize.X * scale.X;
            float tileSizeY = sprite.ImageTileSize.Y * scale.Y;
            tileMapSize = new IVector2((int)sizeX, (int)sizeY);
            // The array is sized by the pixel dimensions, but only the corner [0..tileCount.X,
            // 0..tileCount.Y) is filled and read.
            tilePosition = new Vector2[tileMapSize.X, tileMapSize.Y];

            for (int y = tileCount.Y - 1; y >= 0; y--)
            {
                for (int x = tileCount.X - 1; x >= 0; x--)
                {
                    // Starts at the left edge (position minus half the map width) and adds half a
                    // tile to reach the centre. With the numbers above and position.X at 400, tile
                    // 0 sits at 400 - 160 + 16 = 256 and tile 9 at 544. The integer division drops
                    // half a pixel when the width is odd.
                    float tileX = position.X - (tileMapSize.X / 2) + (tileSizeX * x) + (tileSizeX / 2);
                    float tileY = position.Y - (tileMapSize.Y / 2) + (tileSizeY * y) + (tileSizeY / 2);

                    tilePosition[x, y] = new Vector2(tileX, tileY);
                    tileVisible[x, y] = true;
                    tileVisibility[x, y] = 1.0f;
                }
            }

            InitializeDraw();
        }
        /// <summary>
        /// Same as the first constructor except that scale comes from customScale, which also
        /// scales tile spacing and the map size.
        /// </summary>
        public TileMap(Scene s, string image, Vector2 pos, IVector2 spriteSheetTileCount, IVector2 tileMapTileCount, int[,] tiles, Vector2 customScale)
        {
            Owner = s;
            Texture2D i = Owner.LoadTexture(image);
            sprite = new SpriteSheet(i, spriteSheetTileCount);
            tileType = TileMapTileType.Square;

            position = pos;
            tileCount = tileMapTileCount;

            tileImage = tiles;

            visible = true;
            visibility = 1.0f;
            changeTileVisibility = false;
            tileVisible = new bool[tileCount.X, tileCount.Y];
            tileVisibility = new float[tileCount.X, tileCount.Y];
            tileVisibilityChangeSpeed = new float[tileCount.X, tileCount.Y];
            tileVisibilityChangeTo = new float[tileCount.X, tileCount.Y];

            scale = customScale;
            float sizeX = sprite.ImageTileSize.X * tileCount.X * scale.X;
            float sizeY = sprite.ImageTileSize.Y * tileCount.Y * scale.Y;
            float tileSizeX = sprite.ImageTileSize.X * scale.X;
            float tileSizeY = sprite.ImageTileSize.Y * scale.Y;
            tileMapSize = new IVector2((int)sizeX, (int)sizeY);
            tilePosition = new Vector2[tileMapSize.X, tileMapSize.Y];

            for (int y = tileCount.Y - 1; y >= 0; y--)
            {
                for (int x = tileCount.X - 1; x >= 0; x--)
                {
                    float tileX = position.X - (tileMapSize.X / 2) + (tileSizeX * x) + (tileSizeX / 2);
                    float tileY = position.Y - (tileMapSize.Y / 2) + (tileSizeY * y) + (tileSizeY / 2);

                    tilePosition[x, y] = new Vector2(tileX, tileY);
                    tileVisible[x, y] = true;
                    tileVisibility[x, y] = 1.0f;
                }
            }

            InitializeDraw();
        }

        public override void Process()
        {
            // Skips the whole scan on frames where no fade has been requested.
            if (changeTileVisibility)
            {
                bool changingVisibility = false;
                for (int x = 0; x < tileCount.X; x++)
                {
                    for (int y = 0; y < tileCount.Y; y++)
                    {
                        if (tileVisibilityChangeSpeed[x, y] > 0)
                        {
                            changingVisibility = true;
                            // The direction is chosen each frame by comparing the target with the
                            // current opacity. Example: from 1.0 toward 0.25 at speed 0.3, the
                            // tile reads 0.7, then 0.4, then 0.1. That last value is clamped to
                            // 0.25 and the speed set to 0.
                            if (tileVisibilityChangeTo[x, y] >= tileVisibility[x, y]){
                                tileVisibility[x, y] += tileVisibilityChangeSpeed[x, y];
                                if (tileVisibility[x, y] >= tileVisibilityChangeTo[x, y])
                                {
                                    tileVisibility[x, y] = tileVisibilityChangeTo[x, y];
                                    tileVisibilityChangeSpeed[x, y] = 0;
                                }
                            }
                            else
                            {
                                tileVisibility[x, y] -= tileVisibilityChangeSpeed[x, y];
                                if (tileVisibility[x, y] <= tileVisibilityChangeTo[x, y])
                                {
                                    tileVisibility[x, y] = tileVisibilityChangeTo[x, y];
                                    tileVisibilityChangeSpeed[x, y] = 0;
                                }
                            }
                        }
                    }
                }

                // The flag clears one frame after the last tile finishes, because a tile whose
                // speed was just set to 0 still counted as changing in that frame.
                if (!changingVisibility)
                {
                    changeTileVisibility = false;
                }
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Tiles are drawn from the last row and column back to [0, 0]. Where scaled tiles
                // overlap and the batch draws in call order, lower-indexed tiles end up on top.
                for (int y = tileCount.Y - 1; y >= 0; y--)
                {
                    for (int x = tileCount.X - 1; x >= 0; x--)
                    {
                        // The two opacities multiply every channel: a tile at 0.5 on a map at 0.8
                        // draws at 0.4.
                        sprite.Draw(spriteBatch, tileImage[x, y], tilePosition[x, y], Color.White * tileVisibility[x, y] * visibility, 0, scale);
                    }
                }
            }
        }
        public override void PreRender()
        {
        }

        /// <summary>
        /// Coordinates are not checked, so an index outside the array throws
        /// IndexOutOfRangeException.
        /// </summary>
        public void ChangeTile(IVector2 tileToChange, int tileToChangeTo)
        {
            tileImage[tileToChange.X, tileToChange.Y] = tileToChangeTo;
        }
        /// <summary>
        /// Calling this mid-fade replaces the target and step, and the fade continues from the
        /// current opacity. A speed of 0 or less moves nothing, because Process only steps tiles
        /// whose speed is above 0. The flag is still raised and then cleared after one scan.
        /// </summary>
        public void FadeTile(IVector2 tileToFade, float fadeTo, float fadeSpeed)
        {
            tileVisibilityChangeTo[tileToFade.X, tileToFade.Y] = fadeTo;
            tileVisibilityChangeSpeed[tileToFade.X, tileToFade.Y] = fadeSpeed;
            changeTileVisibility = true;
        }
    }
}
