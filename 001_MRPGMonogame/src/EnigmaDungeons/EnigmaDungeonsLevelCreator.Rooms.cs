/*
 * Lays hand-built rooms over a level: LayRoom turns a dungeon and level into one key and hands the
 * room's map, sprites, hero and occupants to the matching LayRoom method. It returns false for any
 * pair without a hand-built room, and then it changes nothing. The room methods share two helpers:
 * LayTiles, which writes tiles and sprites from a text picture, and PlaceAvatar, which sets the
 * hero's tile and drawn position together.
 */
using System.Collections.Generic;
using MRPG;
using MRPG.RoguePuzzle;

namespace GameName
{
    public static partial class EnigmaDungeonsLevelCreator
    {
        #region rooms

        //The rooms whose opening dialogues name what they hold, laid on the engine's gate table where it lists them
        //(SetGameDungeonLevel(1, ...)): each lays its tiles over the room CreateLevel made, and may move the hero

        static bool LayRoom(Scene s, RoguePuzzleController controller, int dungeon, int level, RoguePuzzleMapTileData[,] data,
            int[,] sprites, RoguePuzzleAvatar player, List<RoguePuzzleAvatar> occupants, int width, int height)
        {
            // The key is dungeon times 100 plus level: dungeon 4, level 10 gives 410 and calls
            // LayRoom0410. The keys stay distinct only while the level is below 100.
            switch (dungeon * 100 + level)
            {
                case 102:
                    LayRoom0102(s, data, sprites, player, occupants, width, height);
                    return true;
                case 103:
                    LayRoom0103(s, controller, data, occupants, width, height);
                    return true;
                case 104:
                    LayRoom0104(s, controller, data, sprites, player, occupants, width, height);
                    return true;
                case 105:
                    LayRoom0105(s, controller, data, sprites, player, occupants, width, height);
                    return true;
                case 110:
                    LayRoom0110(s, controller, data, occupants, width, height);
                    return true;
                case 310:
                    LayRoom0310(s, controller, data, player, occupants, width, height);
                    return true;
                case 401:
                    LayRoom0401(s, controller, data, player, occupants, width, height);
                    return true;
                case 410:
                    LayRoom0410(s, controller, data, sprites, player, occupants, width, height);
                    return true;
                case 501:
                    // Room 501 gets no occupant list, so it can only change tiles, sprites and the
                    // hero.
                    LayRoom0501(s, controller, data, sprites, player, width, height);
                    return true;
                case 510:
                    LayRoom0510(s, controller, data, sprites, player, occupants, width, height);
                    return true;
                case 610:
                    // Room 610 gets only the controller, map and sprites, so it neither moves the
                    // hero nor touches occupants.
                    LayRoom0610(controller, data, sprites);
                    return true;
                // Any other dungeon and level gives false, and no tile, sprite or avatar is
                // changed here.
                default:
                    return false;
            }
        }

        //Moves the hero to the tile (x, y)

        static void PlaceAvatar(RoguePuzzleAvatar avatar, int x, int y, int width, int height)
        {
            // MapPosition and MapPositionPotential are set to the same tile, and Position comes
            // from that tile through TilePosition, so all three agree after the call.
            avatar.MapPosition = new IVector2(x, y);
            avatar.MapPositionPotential = new IVector2(x, y);
            avatar.Position = TilePosition(x, y, width, height);
        }

        //Lays a room's floor and walls from its picture, one string for each row of tiles: '.' floor, '#' wall, ' ' pit

        static void LayTiles(RoguePuzzleMapTileData[,] data, int[,] sprites, string[] picture)
        {
            // The blank map supplies the wall tiles. Its width comes from the first row, so every
            // row is expected to be that long.
            var walls = CreateBlankTileMapData(picture[0].Length, picture.Length);
            // Tiles outside the picture keep what they held, so a picture smaller than the room
            // changes only the part starting at (0, 0).
            for (int y = 0; y < picture.Length; y++)
                for (int x = 0; x < picture[y].Length; x++)
                    if (picture[y][x] == '.')
                    {
                        data[x, y] = CreateFloor();
                        sprites[x, y] = 9;
                    }
                    else if (picture[y][x] == ' ')
                    {
                        data[x, y] = CreateFloor();
                        // A pit starts as a floor tile with only its Type changed, and it gets
                        // sprite 63, the same sprite as a wall.
                        data[x, y].Type = RogueMapTileType.Pit;
                        sprites[x, y] = 63;
                    }
                    else
                    {
                        // Any character other than '.' or ' ' is laid as a wall, not only '#'.
                        data[x, y] = walls[x, y];
                        sprites[x, y] = 63;
                    }
        }

        #endregion
    }
}
