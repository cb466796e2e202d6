/*
 * Builds a rectangular grid of board tiles with jems on it for a Scene, and moves and scales the
 * jems. The JemboreeBoard constructor fills Tile with placeholder tiles and blanks out the corner
 * cells when the controller's type is Plus. It then swaps each remaining cell for a drawable
 * checkered tile placed by TilePosition, and in the Zen and TimeAttack styles seeds a fixed
 * pattern of starter jems, dropping any that land on a blanked cell. Each JemboreeBoardTile fades
 * through its LostLocation flag, each Jem eases toward moveToPosition and Size on every Process
 * call, and SortJems orders jems by board coordinate, row first.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using MRPG;


namespace GameName
{
    public class JemboreeBoard : MRPGObject
    {
        /// <summary>
        /// Read during construction for the board shape (Type), the game style (GameStyle) and each
        /// starter jem's type (StarterJemType).
        /// </summary>
        JemboreeController Controller;

        /// <summary>
        /// Indexed [x, y] with x as the column; after construction every cell holds a tile, either
        /// a drawable one or, for a NonLocation cell, the placeholder made by the parameterless
        /// constructor.
        /// </summary>
        public JemboreeBoardTile[,] Tile;

        /// <summary>
        /// Grid dimensions in cells, also read by TilePosition to centre the grid.
        /// </summary>
        IVector2 TileCount;
        /// <summary>
        /// World-space centre of the board; TilePosition offsets every tile from it and the outline
        /// image is placed at it.
        /// </summary>
        Vector2 Position;

        /// <summary>
        /// The steps run in a fixed order. The NonLocation flags must be set before the drawable
        /// pass, because that pass skips flagged cells and keeps their placeholders. Position must
        /// be assigned before that pass because TilePosition reads it. The starter-jem cleanup
        /// relies on the flags too. The board shape is taken from Controller.Type.
        /// </summary>
        public JemboreeBoard(Scene s, JemboreeController controller, IVector2 boardSize, JemboreeBoardType type, Vector2 position, bool createStarterJems)
        {
            Owner = s;
            Controller = controller;

            TileCount = boardSize;
            Tile = new JemboreeBoardTile[TileCount.X, TileCount.Y];
            // First pass creates placeholders with the parameterless constructor, so every cell
            // exists before the shape flags are written into it.
            for (int x = 0; x <= TileCount.X - 1; x++)
            {
                for (int y = 0; y <= TileCount.Y - 1; y++)
                {
                    Tile[x, y] = new JemboreeBoardTile();
                }
            }

            switch (Controller.Type)
            {
                case JemboreeBoardType.Plus:
                    // Plus shape: the 2x2 block at each corner of an 8x8 grid is flagged
                    // NonLocation, 16 cells in all, leaving 48 playable cells in a plus shape;
                    // these fixed indices need a board at least 8 by 8.
                    Tile[0, 0].NonLocation = true; Tile[1, 0].NonLocation = true; Tile[0, 1].NonLocation = true; Tile[1, 1].NonLocation = true;
                    Tile[6, 0].NonLocation = true; Tile[7, 0].NonLocation = true; Tile[6, 1].NonLocation = true; Tile[7, 1].NonLocation = true;
                    Tile[0, 6].NonLocation = true; Tile[1, 6].NonLocation = true; Tile[0, 7].NonLocation = true; Tile[1, 7].NonLocation = true;
                    Tile[6, 6].NonLocation = true; Tile[7, 6].NonLocation = true; Tile[6, 7].NonLocation = true; Tile[7, 7].NonLocation = true;
                    break;
                case JemboreeBoardType.Normal:
                    break;
            }

            Position = position;
            // Second pass: each cell not flagged NonLocation gets a new drawable tile at its world
            // position, while flagged cells keep their placeholder, which is how the flag
            // survives.
            for (int x = 0; x <= TileCount.X - 1; x++)
            {
                for (int y = 0; y <= TileCount.Y - 1; y++)
                {
                    if (Tile[x, y].NonLocation == false)
                    {
                        // A cell is white when x and y differ in parity, that is when x + y is
                        // odd; for example (1, 0) is white and (0, 0) and (1, 1) are black, with
                        // white tiles on layer -30 and black ones on -20.
                        if ((y % 2 == 0 && x % 2 != 0) || (y % 2 != 0 && x % 2 == 0))
                        {
                            Tile[x, y] = new JemboreeBoardTile(Owner, "Images\\Jemboree\\boardWhite", TilePosition(x, y));
                            Tile[x, y].Layer = -30;
                        }
                        else
                        {
                            Tile[x, y] = new JemboreeBoardTile(Owner, "Images\\Jemboree\\boardBlack", TilePosition(x, y));
                            Tile[x, y].Layer = -20;
                        }
                    }
                }
            }
            // The outline path is fixed, so the same image is used whatever TileCount or shape is
            // chosen.
            Image img = new Image(s, "Images\\Jemboree\\boardOutline8x8", Position, 0.0f, Vector2.One);

            //set up starting jems
            if (createStarterJems == true)
            {
                // Only Zen and TimeAttack place starter jems; any other style leaves the board
                // empty, and the cleanup loop below then finds nothing.
                switch (Controller.GameStyle)
                {
                    case JemboreeGameType.Zen:
                    case JemboreeGameType.TimeAttack:
                        // Fixed pattern of 32 jems, four per row, mirror-symmetric left to right
                        // and top to bottom, each typed by Controller.StarterJemType().
                        // Coordinates reach 7, so the board must be at least 8 by 8. On a Plus
                        // board the corner jems are created here at their placeholder tile's
                        // TilePosition and then removed below.
                        Tile[0, 0].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[0, 0].TilePosition);
                        // The three-argument Jem constructor leaves BoardPosition at (-1, -1), so
                        // each jem's grid coordinate is set right after it is created.
                        Tile[0, 0].JemAtLocation.BoardPosition = new IVector2(0, 0);

                        Tile[3, 0].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[3, 0].TilePosition);
                        Tile[3, 0].JemAtLocation.BoardPosition = new IVector2(3, 0);

                        Tile[4, 0].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[4, 0].TilePosition);
                        Tile[4, 0].JemAtLocation.BoardPosition = new IVector2(4, 0);

                        Tile[7, 0].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[7, 0].TilePosition);
                        Tile[7, 0].JemAtLocation.BoardPosition = new IVector2(7, 0);

                        Tile[1, 1].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[1, 1].TilePosition);
                        Tile[1, 1].JemAtLocation.BoardPosition = new IVector2(1, 1);

                        Tile[2, 1].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[2, 1].TilePosition);
                        Tile[2, 1].JemAtLocation.BoardPosition = new IVector2(2, 1);

                        Tile[5, 1].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[5, 1].TilePosition);
                        Tile[5, 1].JemAtLocation.BoardPosition = new IVector2(5, 1);

                        Tile[6, 1].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[6, 1].TilePosition);
                        Tile[6, 1].JemAtLocation.BoardPosition = new IVector2(6, 1);

                        Tile[1, 2].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[1, 2].TilePosition);
                        Tile[1, 2].JemAtLocation.BoardPosition = new IVector2(1, 2);

                        Tile[3, 2].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[3, 2].TilePosition);
                        Tile[3, 2].JemAtLocation.BoardPosition = new IVector2(3, 2);

                        Tile[4, 2].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[4, 2].TilePosition);
                        Tile[4, 2].JemAtLocation.BoardPosition = new IVector2(4, 2);

                        Tile[6, 2].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[6, 2].TilePosition);
                        Tile[6, 2].JemAtLocation.BoardPosition = new IVector2(6, 2);

                        Tile[0, 3].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[0, 3].TilePosition);
                        Tile[0, 3].JemAtLocation.BoardPosition = new IVector2(0, 3);

                        Tile[2, 3].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[2, 3].TilePosition);
                        Tile[2, 3].JemAtLocation.BoardPosition = new IVector2(2, 3);

                        Tile[5, 3].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[5, 3].TilePosition);
                        Tile[5, 3].JemAtLocation.BoardPosition = new IVector2(5, 3);

                        Tile[7, 3].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[7, 3].TilePosition);
                        Tile[7, 3].JemAtLocation.BoardPosition = new IVector2(7, 3);

                        Tile[0, 4].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[0, 4].TilePosition);
                        Tile[0, 4].JemAtLocation.BoardPosition = new IVector2(0, 4);

                        Tile[2, 4].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[2, 4].TilePosition);
                        Tile[2, 4].JemAtLocation.BoardPosition = new IVector2(2, 4);

                        Tile[5, 4].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[5, 4].TilePosition);
                        Tile[5, 4].JemAtLocation.BoardPosition = new IVector2(5, 4);

                        Tile[7, 4].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[7, 4].TilePosition);
                        Tile[7, 4].JemAtLocation.BoardPosition = new IVector2(7, 4);

                        Tile[1, 5].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[1, 5].TilePosition);
                        Tile[1, 5].JemAtLocation.BoardPosition = new IVector2(1, 5);

                        Tile[3, 5].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[3, 5].TilePosition);
                        Tile[3, 5].JemAtLocation.BoardPosition = new IVector2(3, 5);

                        Tile[4, 5].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[4, 5].TilePosition);
                        Tile[4, 5].JemAtLocation.BoardPosition = new IVector2(4, 5);

                        Tile[6, 5].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[6, 5].TilePosition);
                        Tile[6, 5].JemAtLocation.BoardPosition = new IVector2(6, 5);

                        Tile[1, 6].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[1, 6].TilePosition);
                        Tile[1, 6].JemAtLocation.BoardPosition = new IVector2(1, 6);

                        Tile[2, 6].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[2, 6].TilePosition);
                        Tile[2, 6].JemAtLocation.BoardPosition = new IVector2(2, 6);

                        Tile[5, 6].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[5, 6].TilePosition);
                        Tile[5, 6].JemAtLocation.BoardPosition = new IVector2(5, 6);

                        Tile[6, 6].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[6, 6].TilePosition);
                        Tile[6, 6].JemAtLocation.BoardPosition = new IVector2(6, 6);

                        Tile[0, 7].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[0, 7].TilePosition);
                        Tile[0, 7].JemAtLocation.BoardPosition = new IVector2(0, 7);

                        Tile[3, 7].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[3, 7].TilePosition);
                        Tile[3, 7].JemAtLocation.BoardPosition = new IVector2(3, 7);

                        Tile[4, 7].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[4, 7].TilePosition);
                        Tile[4, 7].JemAtLocation.BoardPosition = new IVector2(4, 7);

                        Tile[7, 7].JemAtLocation = new Jem(s, Controller.StarterJemType(), Tile[7, 7].TilePosition);
                        Tile[7, 7].JemAtLocation.BoardPosition = new IVector2(7, 7);

                        break;
                }

                // Cleanup pass over every cell: a jem on a NonLocation cell is queued for removal
                // from the scene and unlinked, and a surviving jem records its resting place.
                for (int x = 0; x < boardSize.X; x++)
                {
                    for (int y = 0; y < boardSize.Y; y++)
                    {
                        // On a Plus board this drops the eight pattern jems at (0,0), (7,0),
                        // (1,1), (6,1), (1,6), (6,6), (0,7) and (7,7), leaving 24.
                        if (Tile[x, y].JemAtLocation != null && Tile[x, y].NonLocation)
                        {
                            Owner.objectsToRemove.Add(Tile[x, y].JemAtLocation);
                            Tile[x, y].JemAtLocation = null;
                        }
                        else if (Tile[x, y].JemAtLocation != null)
                        {
                            // moveToPosition still equals the tile position given to the Jem
                            // constructor, so BoardPhysicalPosition becomes the tile centre, the
                            // anchor that Jem.Process jitters around when Hectic is set.
                            Tile[x, y].JemAtLocation.BoardPhysicalPosition = new Vector2(Tile[x, y].JemAtLocation.moveToPosition.X, Tile[x, y].JemAtLocation.moveToPosition.Y);
                        }
                    }
                }
            }
            // Runs only after the tiles and starter jems exist.
            Initialize();
        }

        /// <summary>
        /// Returns the world-space centre of cell (x, y), with cells 100 units apart and the grid
        /// centred on Position. Example with 8 columns: x = 0 gives 0 - 400 + 50 = -350 and x = 7
        /// gives 700 - 400 + 50 = 350, symmetric about Position.
        /// </summary>
        public Vector2 TilePosition(int x, int y)
        {
            int mX = (x * 100) - (100 * TileCount.X / 2);
            int mY = (y * 100) - (100 * TileCount.Y / 2);

            // On an even count this half-cell shift of 50 is what makes the centres symmetric
            // about Position.
            if (TileCount.X % 2 == 0) mX += 50;
            if (TileCount.Y % 2 == 0) mY += 50;


            Vector2 target = new Vector2(mX, mY);
            target += Position;

            return target;
        }

        public override void Process()
        {
            
            
        }

    }

    /// <summary>
    /// One board cell: a sprite whose colour is scaled by visibility, plus flags saying whether a
    /// jem sits on it and whether it can hold one.
    /// </summary>
    public class JemboreeBoardTile : MRPGDrawableObject
    {
        public bool Occupied;
        /// <summary>
        /// The jem resting on this cell, or null when empty; placement tests treat null as free.
        /// </summary>
        public Jem JemAtLocation;
        /// <summary>
        /// True for cells cut out of the board shape; TestJemLocation rejects such cells for every
        /// jem kind, and Process hides the tile.
        /// </summary>
        public bool NonLocation;
        /// <summary>
        /// True for a cell that Process fades out; a Normal jem cannot be placed there, but a
        /// MultiCompass jem still can.
        /// </summary>
        public bool LostLocation;

        /// <summary>
        /// Read-only view of position, which the board sets to the TilePosition result for drawable
        /// tiles.
        /// </summary>
        public Vector2 TilePosition
        {
            get { return position; }
        }

        public JemboreeBoardTile(Scene s, string image, Vector2 pos)
        {
            Owner = s;
            Occupied = false;
            JemAtLocation = null;
            NonLocation = false;
            LostLocation = false;
            // An empty image string makes a tile with no sprite and visible false, so Draw skips
            // it.
            if (image != "")
            {
                Microsoft.Xna.Framework.Graphics.Texture2D tileIMG = Owner.LoadTexture(image);
                sprite = new SpriteSheet(tileIMG, new IVector2(1, 1));
                visible = true;
            }
            else
            {
                visible = false;
            }


            position = pos;
            rotation = 0.0f;
            scale = Vector2.One;
            color = Color.White;
            visibility = 1.0f;

            InitializeDraw();
        }

        /// <summary>
        /// Placeholder that sets no fields and skips InitializeDraw; the board keeps such tiles
        /// only in NonLocation cells.
        /// </summary>
        public JemboreeBoardTile()
        {
        }

        /// <summary>
        /// Moves visibility 0.01 per call toward 0 while LostLocation is set and back toward 1
        /// otherwise, clamped to 0..1; a full fade from 1.0 takes about 100 calls.
        /// </summary>
        public override void Process()
        {
            
            if (LostLocation == true)
            {
                if (visibility > 0.0f)
                {
                    visibility -= 0.01f;
                    if (visibility <= 0.0f) visibility = 0.0f;
                }
            }
            else
            {
                if (visibility < 1.0f)
                {
                    visibility += 0.01f;
                    if (visibility >= 1.0f) visibility = 1.0f;
                }

            }

            // A NonLocation tile is forced hidden on every call, whatever its visibility.
            if (NonLocation == true)
            {
                visible = false;
            }
        }

        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            if (visible)
            {
                // Always frame 0 of a 1x1 sheet; multiplying the colour by visibility is what
                // makes the fade show on screen.
                sprite.Draw(spriteBatch, 0, position, color * visibility, rotation, scale);
            }
        }

        public override void PreRender()
        {
            
        }
    }
    /// <summary>
    /// A single animated jem. Callers steer it by setting moveToPosition, Size, Hectic, Swap and
    /// DeleteJem; Process moves and scales it toward those targets and queues its removal once it
    /// is deleted and shrunk to nothing.
    /// </summary>
    public class Jem : MRPGDrawableObject
    {
        public JemType Type;
        public Animate Animation;
        /// <summary>
        /// Target world position; Process eases position toward it and snaps onto it within 0.5
        /// units.
        /// </summary>
        public Vector2 moveToPosition;
        public IVector2 BoardPosition;
        /// <summary>
        /// Resting centre on the board; Hectic jitter targets are picked around this point, not
        /// around the current position.
        /// </summary>
        public Vector2 BoardPhysicalPosition;

        /// <summary>
        /// When either counter is 0, Process drops Hectic behaviour: the speed resets to 0.0035 and
        /// movement uses the distance-scaled Lerp.
        /// </summary>
        public int CountToBlackHole = 25;
        public int CountToNegative = 50;

        /// <summary>
        /// Removal waits until scale is exactly zero, which happens when Size is Vector2.Zero
        /// because the shrink step clamps at 0.
        /// </summary>
        public bool DeleteJem = false;

        private int frameToDraw;
        /// <summary>
        /// Target scale that Process approaches in steps of 0.01 per axis; growth is capped at 1.
        /// </summary>
        public Vector2 Size = new Vector2(1.0f);

        /// <summary>
        /// Step factor for movement; Process overwrites it while Hectic or Swap is active.
        /// </summary>
        public float JemSpeed = 0.0035f;
        /// <summary>
        /// 0 means no jitter; 1 and 2 pick random targets around BoardPhysicalPosition, with ranges
        /// and speeds set in Process.
        /// </summary>
        public int Hectic = 0;

        /// <summary>
        /// Set by callers for a fast swap move; Process clears it once the jem is within 10 units
        /// of its target.
        /// </summary>
        public bool Swap = false;

        /// <summary>
        /// Loads the sprite sheet and frame list for the jem type, then sets the draw state. Every
        /// type's frame list ends back on frame 0 except BlackHole's, which loops without pausing
        /// at the end.
        /// </summary>
        public Jem(Scene s, JemType type, Vector2 pos, IVector2 bPos)
        {
            Owner = s;
            Type = type;

            int[][] animationFrames = new int[1][];

            switch (Type)
            {
                case JemType.BlueSquare:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem01 = Owner.LoadTexture("Images\\Jemboree\\jem01BlueSquare");
                    // BlueSquare uses a 4x3 sheet with eleven frames, 0 to 10; the other types use
                    // 3x3 sheets.
                    sprite = new SpriteSheet(jem01, new IVector2(4, 3));

                    //set up animation(s)
                    animationFrames[0] = new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 0 };
                    
                    break;

                case JemType.GreenCircle:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem02 = Owner.LoadTexture("Images\\Jemboree\\jem02GreenCircle");
                    sprite = new SpriteSheet(jem02, new IVector2(3, 3));

                    //set up animation(s)
                    animationFrames[0] = new int[]{ 0, 1, 2, 3, 4, 5, 6, 7, 8, 0 };
                   
                    break;

                case JemType.RedDiamond:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem03 = Owner.LoadTexture("Images\\Jemboree\\jem03RedDiamond");
                    sprite = new SpriteSheet(jem03, new IVector2(3, 3));

                    //set up animation(s)
                    animationFrames[0] = new int[] { 0, 1, 2, 3, 4, 5, 6, 0 };
                  
                    break;

                case JemType.PurpleHexagon:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem04 = Owner.LoadTexture("Images\\Jemboree\\jem04PurpleHexagon");
                    sprite = new SpriteSheet(jem04, new IVector2(3, 3));

                    //set up animation(s)
                    animationFrames[0] = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 0 };
                   
                    break;

                case JemType.TealTriangle:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem05 = Owner.LoadTexture("Images\\Jemboree\\jem05TealTriangle");
                    sprite = new SpriteSheet(jem05, new IVector2(3, 3));

                    //set up animation(s)
                    animationFrames[0] = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 0 };
                    
                    break;

                case JemType.OrangeOctagon:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem06 = Owner.LoadTexture("Images\\Jemboree\\jem06OrangeOctagon");
                    sprite = new SpriteSheet(jem06, new IVector2(3, 3));

                    //set up animation(s)
                    animationFrames[0] = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 0 };
                   
                    break;

                case JemType.GoldStar:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem07 = Owner.LoadTexture("Images\\Jemboree\\jem07GoldStar");
                    sprite = new SpriteSheet(jem07, new IVector2(3, 3));

                    //set up animation(s)
                    animationFrames[0] = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 0 };
                    
                    break;

                case JemType.SilverMoon:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem08 = Owner.LoadTexture("Images\\Jemboree\\jem08SilverMoon");
                    sprite = new SpriteSheet(jem08, new IVector2(3, 3));

                    //set up animation(s)
                    animationFrames[0] = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 0 };
                   
                    break;

                case JemType.MultiCompass:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem09 = Owner.LoadTexture("Images\\Jemboree\\jem09MultiCompass");
                    sprite = new SpriteSheet(jem09, new IVector2(3, 3));

                    //set up animation(s)
                    animationFrames[0] = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 0 };
                   
                    break;

                case JemType.BlackHole:
                    Microsoft.Xna.Framework.Graphics.Texture2D jem10 = Owner.LoadTexture("Images\\Jemboree\\jem10BlackHole");
                    sprite = new SpriteSheet(jem10, new IVector2(3, 3));

                    //set up animation(s)
                    animationFrames = new int[1][];
                    animationFrames[0] = new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 };
                    break;
            }
            // Animation 0 starts playing as soon as the jem exists.
            Animation = new Animate(animationFrames, 50, true);
            Animation.Play(0, true);

            if (Type == JemType.BlackHole)
            {
                Animation.ChangeAnimationFramesPerSecond(24);
                Animation.PauseAtEndOfAnimation = false;
            }

            position = pos;
            moveToPosition = pos;
            rotation = 0.0f;
            scale = Vector2.One;
            layer = 0;
            color = Color.White;
            visibility = 1.0f;
            visible = true;
            BoardPosition = bPos;

            if (type == JemType.BlackHole)
            {
                // Black holes start at scale zero, so Process grows them to Size at 0.01 per call,
                // which takes 100 calls to reach full size.
                scale = Vector2.Zero;
            }
            InitializeDraw();
        }

        /// <summary>
        /// BoardPosition (-1, -1) marks a jem with no board cell yet, and callers set it once the
        /// jem is placed.
        /// </summary>
        public Jem(Scene s, JemType type, Vector2 pos)
            : this(s, type, pos, new IVector2(-1, -1))
        {
        }

       
        /// <summary>
        /// On each call it picks the speed and any Hectic target, moves toward moveToPosition,
        /// steps scale toward Size, queues removal if due and then advances the animation frame.
        /// </summary>
        public override void Process()
        {
            if (CountToBlackHole == 0 || CountToNegative == 0)
            {
                JemSpeed = 0.0035f;
            }
            else
            {
                if (Hectic == 1)
                {
                    JemSpeed = 0.15f;

                    if (position == moveToPosition)
                    {
                        Guid id = Guid.NewGuid();
                        // A fresh Random is seeded from the first eight hex digits of a new Guid,
                        // parsed as a hexadecimal int.
                        Random rnd = new Random(int.Parse(id.ToString().Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
                        // Random.Next's upper bound is exclusive, so each offset is -2 to 1; a new
                        // target is picked only after the jem has exactly reached the last one.
                        moveToPosition = new Vector2(rnd.Next(-2, 2) + this.BoardPhysicalPosition.X, rnd.Next(-2, 2) + this.BoardPhysicalPosition.Y);
                    }
                }
                else if (Hectic == 2)
                {
                    JemSpeed = 0.35f;

                    if (position == moveToPosition)
                    {
                        Guid id = Guid.NewGuid();
                        Random rnd = new Random(int.Parse(id.ToString().Substring(0, 8), System.Globalization.NumberStyles.HexNumber));
                        // Same as level 1, but with offsets of -6 to 5 and a higher speed.
                        moveToPosition = new Vector2(rnd.Next(-6, 6) + this.BoardPhysicalPosition.X, rnd.Next(-6, 6) + this.BoardPhysicalPosition.Y);
                    }
                }
            }
            

            if (position != moveToPosition)
            {
                if (Swap == false)
                {
                    if (Vector2.Distance(position, moveToPosition) > 0.5f)
                    {
                        // Lerp by JemSpeed times distance, capped at 1, so each step covers a
                        // share that grows with the distance. At 0.0035 and 100 units away the
                        // factor is 0.35 and the jem moves 35; at 10 units away it is 0.035 and
                        // the jem moves 0.35.
                        if (Hectic == 0 || CountToBlackHole == 0 || CountToNegative == 0)
                        {
                            Vector2 nextPosition = Vector2.Lerp(position, moveToPosition, MathHelper.Min(1.0f, JemSpeed * Vector2.Distance(position, moveToPosition)));
                            position = new Vector2(nextPosition.X, nextPosition.Y);
                        }
                        else
                        {
                            // Hectic mode uses SmoothStep with a fixed amount, moving a set share
                            // of the gap on each call: 0.15 gives 3t²-2t³ ≈ 0.061, about 6
                            // percent, and 0.35 gives about 28 percent.
                            Vector2 nextPosition = Vector2.SmoothStep(position, moveToPosition, JemSpeed);
                            position = new Vector2(nextPosition.X, nextPosition.Y);
                        }

                    }
                    else
                    {
                        // Within 0.5 units the jem snaps exactly onto the target, which the Hectic
                        // branch needs in order to detect arrival with ==.
                        position = new Vector2(moveToPosition.X, moveToPosition.Y);
                    }
                }
                else
                {
                    // Swap moves with SmoothStep amount 0.3, about 22 percent of the remaining gap
                    // per call, and never snaps here; once within 10 units Swap ends and the
                    // normal branches finish the approach.
                    JemSpeed = 0.3f;
                    Vector2 nextPosition = Vector2.SmoothStep(position, moveToPosition, JemSpeed);
                    position = new Vector2(nextPosition.X, nextPosition.Y);

                    if (Vector2.Distance(position, moveToPosition) <= 10.0f)
                    {
                        Swap = false;
                        JemSpeed = 0.0035f;
                    }
                }

            }

            //change sprite size
            if (scale != Size)
            {
                // Size.X alone decides the direction for both axes: the jem shrinks when Size.X is
                // at or below scale.X and grows otherwise, with steps clamped to 0 and 1.
                if(Size.X <= scale.X)
                {
                    scale.X -= 0.01f;
                    scale.Y -= 0.01f;
                    if (scale.X <= 0.0f) scale.X = 0.0f;
                    if (scale.Y <= 0.0f) scale.Y = 0.0f;
                }
                else
                {
                    scale.X += 0.01f;
                    scale.Y += 0.01f;
                    if (scale.X >= 1.0f) scale.X = 1.0f;
                    if (scale.Y >= 1.0f) scale.Y = 1.0f;
                }

            }

            // Removal waits for the shrink to finish and then queues the jem in the scene's
            // objectsToRemove list.
            if (DeleteJem == true && scale == Vector2.Zero)
            {
                Owner.objectsToRemove.Add(this);
            }
            // The animation advances once per call, and Draw uses the frame returned here.
            frameToDraw = Animation.AnimateSprite();
        }

        

        public override void Draw(Microsoft.Xna.Framework.Graphics.SpriteBatch spriteBatch)
        {
            if (visible)
            {
                sprite.Draw(spriteBatch, frameToDraw, position, color * visibility, rotation, scale);
            }
        }

        public override void PreRender()
        {
            
        }




    }
    /// <summary>
    /// Orders jems row by row, with lower BoardPosition.Y first and then lower X within a row; for
    /// example (5, 0) sorts before (0, 1), and equal coordinates compare as 0.
    /// </summary>
    public class SortJems : IComparer<Jem>
    {
        public int Compare(Jem a, Jem b)
        {
            if (a.BoardPosition.Y > b.BoardPosition.Y) return 1;
            if (a.BoardPosition.Y < b.BoardPosition.Y) return -1;
            if (a.BoardPosition.X > b.BoardPosition.X) return 1;
            if (a.BoardPosition.X < b.BoardPosition.X) return -1;
            return 0;
        }
    }
}
