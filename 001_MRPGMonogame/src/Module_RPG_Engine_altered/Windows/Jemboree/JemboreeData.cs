/*
 * Saves, loads and deletes one Jemboree game as a plain text file with one value per line, using
 * the container and file name held by DataManager. SaveJemboreeGame walks a JemboreeController and
 * writes its settings, its counters, the four-by-four placement group and then every board cell.
 * LoadJemboreeGame reads the same lines back, in the same order, into a JemboreeGameData that
 * holds only strings and numbers. A JemboreeData built with a scene and a controller adds itself
 * to that scene's singleProcessObjects, and its Process call saves that controller. The two
 * methods share no state, so the line order in one must stay in step with the other.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MRPG;
using EasyStorage;
using System.IO;

namespace GameName
{
    /// <summary>
    /// Scene object whose processing step writes the stored controller's game to storage; loading
    /// and deleting do not use the stored controller.
    /// </summary>
    public class JemboreeData : MRPGObject
    {
        /// <summary>
        /// Set only by the two-argument constructor, and Process passes it to SaveJemboreeGame, so
        /// an instance built with the empty constructor holds null here.
        /// </summary>
        JemboreeController Controller;
        /// <summary>
        /// The id is assigned before the object is added to the scene's singleProcessObjects, so
        /// the registered object already carries its id.
        /// </summary>
        public JemboreeData(Scene s, JemboreeController controller)
        {
            Owner = s;
            Controller = controller;	
            id = GameManager.AssignID();
            s.singleProcessObjects.Add(this);
        }

        /// <summary>
        /// Leaves Owner, Controller and id unset and registers with no scene, which suits direct
        /// calls to the load, save and delete methods.
        /// </summary>
        public JemboreeData()
        {
        }

        /// <summary>
        /// Returns a new JemboreeGameData. When the save file is absent, every field keeps its
        /// default, so both arrays stay null and every number stays zero.
        /// </summary>
        public JemboreeGameData LoadJemboreeGame()
        {
            JemboreeGameData returnData = new JemboreeGameData();

            if (DataManager.SaveDevice.FileExists(DataManager.DataContainerName, DataManager.FileNameGameSave))
            {
                // The lambda fills the captured returnData, and the method returns that same
                // object once Load comes back.
                DataManager.SaveDevice.Load(DataManager.DataContainerName, DataManager.FileNameGameSave,
                  (stream) =>
                  {
                      using (StreamReader reader = new StreamReader(stream))
                      {
                          // Sized as four rows of four, matching the two loops of four in
                          // SaveJemboreeGame.
                          returnData.JemPlacementGroup = new string[4][];
                          for (int g = 0; g <= 3; g++) { returnData.JemPlacementGroup[g] = new string[4]; }
                          string storage = "";

                          // Each read consumes exactly one line, in the order SaveJemboreeGame
                          // writes them. ReadLine gives null past the end, and int.Parse or
                          // float.Parse then throws; the same happens on a malformed line, and
                          // nothing in this method catches either.
                          returnData.GameType = reader.ReadLine();
                          returnData.BoardPositionX = float.Parse(reader.ReadLine());
                          returnData.BoardPositionY = float.Parse(reader.ReadLine());
                          returnData.BoardSizeX = int.Parse(reader.ReadLine());
                          returnData.BoardSizeY = int.Parse(reader.ReadLine());
                          // The board type stays as the text that was written, not an enum value.
                          returnData.BoardType = reader.ReadLine();

                          returnData.NumberOfTurns = int.Parse(reader.ReadLine());

                          returnData.NumberOfJemsPlaced = int.Parse(reader.ReadLine());
                          returnData.NumberOfJemsDestroyed = int.Parse(reader.ReadLine());
                          returnData.GreatestNumberOfJemsDestroyedInASingleTurn = int.Parse(reader.ReadLine());
                          returnData.NumberOfCombosCreated = int.Parse(reader.ReadLine());
                          returnData.NumberOfBlackHolesDestroyed = int.Parse(reader.ReadLine());
                          returnData.NumberOfLostLocationsRestored = int.Parse(reader.ReadLine());

                          // Filled from the line written for the controller's
                          // GreatestNumberOfPointsEarnedInASingleTurn.
                          returnData.GreatestAmountOfPointsEarnedInASingleTurn = int.Parse(reader.ReadLine());
                          returnData.Score = int.Parse(reader.ReadLine());

                          returnData.Level = int.Parse(reader.ReadLine());
                          returnData.LevelUpCount = int.Parse(reader.ReadLine());

                          // Sixteen lines, taken row by row. Each is a jem name such as
                          // BlueSquare, or None, and is kept as text without conversion to a jem
                          // type.
                          returnData.JemPlacementGroup[0][0] = reader.ReadLine();
                          returnData.JemPlacementGroup[0][1] = reader.ReadLine();
                          returnData.JemPlacementGroup[0][2] = reader.ReadLine();
                          returnData.JemPlacementGroup[0][3] = reader.ReadLine();
                          returnData.JemPlacementGroup[1][0] = reader.ReadLine();
                          returnData.JemPlacementGroup[1][1] = reader.ReadLine();
                          returnData.JemPlacementGroup[1][2] = reader.ReadLine();
                          returnData.JemPlacementGroup[1][3] = reader.ReadLine();
                          returnData.JemPlacementGroup[2][0] = reader.ReadLine();
                          returnData.JemPlacementGroup[2][1] = reader.ReadLine();
                          returnData.JemPlacementGroup[2][2] = reader.ReadLine();
                          returnData.JemPlacementGroup[2][3] = reader.ReadLine();
                          returnData.JemPlacementGroup[3][0] = reader.ReadLine();
                          returnData.JemPlacementGroup[3][1] = reader.ReadLine();
                          returnData.JemPlacementGroup[3][2] = reader.ReadLine();
                          returnData.JemPlacementGroup[3][3] = reader.ReadLine();

                          // The board section follows 33 lines: 17 values plus 16 placement names.
                          // The array is sized from the board size just read, and the x-outer,
                          // y-inner loops must match the save loops, or cells land in the wrong
                          // place.
                          returnData.BoardJems = new JemData[returnData.BoardSizeX, returnData.BoardSizeY];
                          for (int x = 0; x <= returnData.BoardSizeX - 1; x++)
                          {
                              for (int y = 0; y <= returnData.BoardSizeY - 1; y++)
                              {
                                  // Each cell starts with a marker line. A jem writes "Jem" and
                                  // then six value lines, while an empty cell writes only None.
                                  // For example, an 8 by 6 board holding 10 jems gives 10 × 7 + 38
                                  // × 1 = 108 lines. Any marker other than None, NONE or an empty
                                  // line is taken as a jem.
                                  storage = reader.ReadLine();
                                  if (storage != "None" && storage != "NONE" && storage != "")
                                  {
                                      // The numeric value of the jem type, which the save writes
                                      // through an int cast.
                                      returnData.BoardJems[x, y].Type = int.Parse(reader.ReadLine());
                                      returnData.BoardJems[x, y].BoardPositionX = int.Parse(reader.ReadLine());
                                      returnData.BoardJems[x, y].BoardPositionY = int.Parse(reader.ReadLine());
                                      returnData.BoardJems[x, y].Hectic = int.Parse(reader.ReadLine());
                                      returnData.BoardJems[x, y].CountToBlackHole = int.Parse(reader.ReadLine());
                                      returnData.BoardJems[x, y].CountToNegative = int.Parse(reader.ReadLine());
                                  }
                                  else
                                  {
                                      // An empty cell is stored with every field set to zero.
                                      returnData.BoardJems[x, y].Type = 0;
                                      returnData.BoardJems[x, y].BoardPositionX = 0;
                                      returnData.BoardJems[x, y].BoardPositionY = 0;
                                      returnData.BoardJems[x, y].Hectic = 0;
                                      returnData.BoardJems[x, y].CountToBlackHole = 0;
                                      returnData.BoardJems[x, y].CountToNegative = 0;
                                  }
                              }
                          }



                      }
                  });
            }

            return returnData;
        }

        /// <summary>
        /// Writes through SaveAsync only when the save device reports ready. True means no
        /// exception reached the catch, and it is also returned when the device isn't ready and
        /// nothing is written.
        /// </summary>
        public bool SaveJemboreeGame(JemboreeController controller)
        {
            try
            {
                if (DataManager.SaveDevice.IsReady)
                {
                    DataManager.SaveDevice.SaveAsync(DataManager.DataContainerName, DataManager.FileNameGameSave,
                        (stream) =>
                        {
                            using (StreamWriter writer = new StreamWriter(stream))
                            {
                                // Both branches write the enum's name; the board type below is
                                // written the same way.
                                if (controller.GameStyle == JemboreeGameType.Zen)
                                { writer.WriteLine("Zen"); }
                                else
                                { writer.WriteLine(controller.GameStyle.ToString()); }
                                writer.WriteLine(controller.BoardPosition.X.ToString());
                                writer.WriteLine(controller.BoardPosition.Y.ToString());
                                writer.WriteLine(controller.BoardSize.X.ToString());
                                writer.WriteLine(controller.BoardSize.Y.ToString());
                                if (controller.Type == JemboreeBoardType.Normal)
                                { writer.WriteLine("Normal"); }
                                else
                                { writer.WriteLine(controller.Type.ToString()); }

                                writer.WriteLine(controller.NumberOfTurns.ToString());

                                writer.WriteLine(controller.NumberOfJemsPlaced.ToString());
                                writer.WriteLine(controller.NumberOfJemsDestroyed.ToString());
                                writer.WriteLine(controller.GreatestNumberOfJemsDestroyedInASingleTurn.ToString());
                                writer.WriteLine(controller.NumberOfCombosCreated.ToString());
                                writer.WriteLine(controller.NumberOfBlackHolesDestroyed.ToString());
                                writer.WriteLine(controller.NumberOfLostLocationsRestored.ToString());

                                writer.WriteLine(controller.GreatestNumberOfPointsEarnedInASingleTurn.ToString());
                                writer.WriteLine(controller.Score.ToString());

                                writer.WriteLine(controller.Level.ToString());
                                writer.WriteLine(controller.LevelUpCount.ToString());

                                // Writes the four placement rows of four jems. A null slot writes
                                // None and each listed type writes its name, giving the sixteen
                                // lines the loader reads.
                                for (int x = 0; x <= 3; x++)
                                {
                                    for (int y = 0; y <= 3; y++)
                                    {
                                        if (controller.JemPlacementGroup[x].Jems[y] != null)
                                        {
                                            switch (controller.JemPlacementGroup[x].Jems[y].Type)
                                            {
                                                case JemType.BlueSquare:
                                                    writer.WriteLine("BlueSquare");
                                                    break;
                                                case JemType.GreenCircle:
                                                    writer.WriteLine("GreenCircle");
                                                    break;
                                                case JemType.RedDiamond:
                                                    writer.WriteLine("RedDiamond");
                                                    break;
                                                case JemType.PurpleHexagon:
                                                    writer.WriteLine("PurpleHexagon");
                                                    break;
                                                case JemType.TealTriangle:
                                                    writer.WriteLine("TealTriangle");
                                                    break;
                                                case JemType.OrangeOctagon:
                                                    writer.WriteLine("OrangeOctagon");
                                                    break;
                                                case JemType.GoldStar:
                                                    writer.WriteLine("GoldStar");
                                                    break;
                                                case JemType.SilverMoon:
                                                    writer.WriteLine("SilverMoon");
                                                    break;
                                                case JemType.MultiCompass:
                                                    writer.WriteLine("MultiCompass");
                                                    break;
                                                case JemType.BlackHole:
                                                    writer.WriteLine("BlackHole");
                                                    break;
                                            }
                                        }
                                        else
                                        { writer.WriteLine("None"); }
                                    }
                                }

								
                                // Each board cell writes "Jem" and six values, or a single None.
                                // The x and y written here are the loop indexes, which the loader
                                // reads back as BoardPositionX and BoardPositionY.
                                for (int x = 0; x <= controller.BoardSize.X - 1; x++)
                                {
                                    for (int y = 0; y <= controller.BoardSize.Y - 1; y++)
                                    {
                                        if (controller.BoardRef.Tile[x, y].JemAtLocation != null)
                                        {
                                            writer.WriteLine("Jem");
                                            // The int cast stores the enum's numeric value,
                                            // matching the int.Parse in the loader.
                                            writer.WriteLine(((int)controller.BoardRef.Tile[x, y].JemAtLocation.Type).ToString());
                                            writer.WriteLine(x.ToString());
                                            writer.WriteLine(y.ToString());
                                            writer.WriteLine(controller.BoardRef.Tile[x, y].JemAtLocation.Hectic.ToString());
                                            writer.WriteLine(controller.BoardRef.Tile[x, y].JemAtLocation.CountToBlackHole.ToString());
                                            writer.WriteLine(controller.BoardRef.Tile[x, y].JemAtLocation.CountToNegative.ToString());
                                        }
                                        else
                                        {
                                            writer.WriteLine("None");
                                        }
                                    }
                                }
                            }
                        });
                }

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Asks the device to remove the save file when it reports ready; otherwise it does
        /// nothing. No result is reported either way.
        /// </summary>
        public void DeleteJemboreeGame()
        {
            if (DataManager.SaveDevice.IsReady)
            {
                DataManager.SaveDevice.DeleteAsync(DataManager.DataContainerName, DataManager.FileNameGameSave);
            }

            return;
        }


        /// <summary>
        /// Saves the game held by Controller each time the scene processes this object; the result
        /// of the save is not acted on.
        /// </summary>
        public override void Process()
        {
            if (!SaveJemboreeGame(Controller))
            {
            }

            return;
        }
    }

    /// <summary>
    /// Plain holder for one loaded game, with fields in the same order as the lines of the save
    /// file. Jem names, the game type and the board type stay as the strings that were written.
    /// </summary>
    public class JemboreeGameData
    {
        public string GameType;
        /// <summary>
        /// Parsed with float.Parse from the text of the controller's board position.
        /// </summary>
        public float BoardPositionX, BoardPositionY;
        public int BoardSizeX, BoardSizeY;
        public string BoardType;

        public int NumberOfTurns;

        public int NumberOfJemsPlaced;
        public int NumberOfJemsDestroyed;
        public int GreatestNumberOfJemsDestroyedInASingleTurn;
        public int NumberOfCombosCreated;
        public int NumberOfBlackHolesDestroyed;
        public int NumberOfLostLocationsRestored;

        public int GreatestAmountOfPointsEarnedInASingleTurn;
        public int Score;

        public int Level;
        public int LevelUpCount;

        /// <summary>
        /// Four rows of four jem names, with None for an empty slot.
        /// </summary>
        public string[][] JemPlacementGroup;
        /// <summary>
        /// Indexed as [x, y] with the saved board size, and empty cells have all fields zero.
        /// </summary>
        public JemData[,] BoardJems;
    }
}
