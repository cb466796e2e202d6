/*
 * Cuts a texture into a grid of equal tiles, from either a given tile size or a given tile count,
 * and precomputes one source rectangle per tile. Draw renders one tile by index, and Delete
 * disposes the texture passed in.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MRPG
{
    public class SpriteSheet
    {
        Texture2D image;

        //Image data for reference/use
        IVector2 imageTileSize;
        IVector2 imageSize;
        IVector2 imageTileCount;

        //Source rectangles
        Rectangle[] sourceRectangles;


        public Texture2D SourceImage
        {
            get { return image; }
        }

        public IVector2 ImageTileSize
        {
            get { return imageTileSize; }
        }

        public Rectangle[] SourceRectangles
        {
            get { return sourceRectangles; }
        }
        
        public SpriteSheet(Texture2D spriteSheetTexture, int imageTileSizeWidth, int imageTileSizeHeight)
        {
            image = spriteSheetTexture;
            imageSize.X = image.Width;
            imageSize.Y = image.Height;
            imageTileSize.X = imageTileSizeWidth;
            imageTileSize.Y = imageTileSizeHeight;
            // Integer division drops leftover pixels. A 100-pixel-wide image with 32-pixel tiles
            // gives 3 columns, leaving the rightmost 4 pixels unused. A zero tile size throws
            // DivideByZeroException.
            imageTileCount.X = imageSize.X / imageTileSize.X;
            imageTileCount.Y = imageSize.Y / imageTileSize.Y;

            CreateTileSheetData();
        }

        public SpriteSheet(Texture2D spriteSheetTexture, IVector2 tileCount)
        {
            image = spriteSheetTexture;
            imageSize.X = image.Width;
            imageSize.Y = image.Height;

            imageTileCount = tileCount;
            // Tile size is rounded down the same way, so a 100-pixel width split into 3 gives
            // 33-pixel tiles. A zero count throws DivideByZeroException.
            imageTileSize.X = imageSize.X / imageTileCount.X;
            imageTileSize.Y = imageSize.Y / imageTileCount.Y;

            CreateTileSheetData();

        }

        /// <summary>
        /// Fills rectangles row by row, left to right, so index = row * columns + column. For a
        /// 256x128 image with 32x32 tiles there are 8 x 4 = 32 tiles, and index 9 is row 1, column
        /// 1, at (32, 32).
        /// </summary>
        void CreateTileSheetData()
        {
            sourceRectangles = new Rectangle[imageTileCount.X * imageTileCount.Y];
            int tileNumber = 0;
            for (int i = 0; i < imageTileCount.Y; i++)
            {
                for (int j = 0; j < imageTileCount.X; j++)
                {
                    sourceRectangles[tileNumber] = new Rectangle(j * imageTileSize.X, i * imageTileSize.Y, imageTileSize.X, imageTileSize.Y);
                    tileNumber++;
                }
            }
        }

        public void Draw(SpriteBatch spriteBatch, int imageTileToDraw, Vector2 position, Color color, float rotation, Vector2 scale)
        {
            // The origin is the tile centre, so position marks where that centre lands, and
            // rotation and scale pivot about it. Rotation is taken in degrees and converted by
            // MMath. An index outside the array throws.
            spriteBatch.Draw(image, position, sourceRectangles[imageTileToDraw], color, MMath.RotationFromDegrees(rotation), new Vector2((float)imageTileSize.X / 2, (float)imageTileSize.Y / 2), scale, SpriteEffects.None, 0);
        }

        /// <summary>
        /// Disposes the same texture object given to the constructor, so any other holder of that
        /// texture loses it too.
        /// </summary>
        public void Delete()
        {
            SourceImage.Dispose();
        }
    }
}
