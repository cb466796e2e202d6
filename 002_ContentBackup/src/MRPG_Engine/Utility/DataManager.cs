/*
 * DataManager stores settings, high scores and save games as line-based text files through one
 * static save device, all kept in a single container name. Every public method wraps its work in a
 * try with an empty or fallback catch, so a missing or failing device causes no error, only a
 * silent no-op, a false, or a null. Each loader reads fields in exactly the order its matching
 * saver writes them, so changing one side requires the same change in the other. Settings and game
 * data choose their fields by switching on GameProperties.GameName.
 */
using System.Collections.Generic;
using System.IO;
using MRPG.HighScore;

namespace MRPG
{
    public static class DataManager
    {
        public static string FileNameSettings = "EnigmaDungeonsSettings";
        public static string FileNameHighScores = "EnigmaDungeonsHighScores";
        public static string FileNameGameSave = "EnigmaDungeonsGame";
        /// <summary>
        /// Must be assigned before any call. When it is null, most methods throw inside their try
        /// and quietly do nothing.
        /// </summary>
        public static EasyStorage.IAsyncSaveDevice SaveDevice;

        public static bool SaveGameNow = false;
        public static bool LoadGameNow = false;
        public static int GameSlot = 0;
        public static int GameDataID = 0;
        public static string DataContainerName = "EnigmaDungeonsSaveData";

        #region Settings
        public static void LoadSettings()
        {
            try
            {
                // Loading checks only that the file exists, while saving also waits for IsReady.
                if (SaveDevice.FileExists(DataContainerName, FileNameSettings))
                {
                    SaveDevice.Load(DataContainerName, FileNameSettings,
                        delegate(Stream stream)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // Reads one value per line, in the order SaveSettings writes them.
                                // A name not in the switch reads nothing, and a line that fails to
                                // parse ends the load through the outer catch, leaving the values
                                // read so far in place.
                                switch (GameProperties.GameName)
                                {
                                    case "Jemboree":
                                        AudioManager.UserSoundEffectVolume = int.Parse(reader.ReadLine());
                                        AudioManager.UserMusicVolume = int.Parse(reader.ReadLine());
                                        break;
                                    case "Enigma Dungeons":
                                        AudioManager.UserSoundEffectVolume = int.Parse(reader.ReadLine());
                                        AudioManager.UserMusicVolume = int.Parse(reader.ReadLine());
                                        GameProperties.GameSpeed = int.Parse(reader.ReadLine());
                                        GameProperties.GameHelp = bool.Parse(reader.ReadLine());
                                        break;
                                }
                            }
                        });
                }
            }
            catch
            {

            }
        }
        public static void SaveSettings()
        {
            try
            {
                if (SaveDevice.IsReady)
                {
                    SaveDevice.SaveAsync(DataContainerName, FileNameSettings,
               delegate(Stream stream)
               {
                   using (StreamWriter writer = new StreamWriter(stream))
                   {
                       // The number and order of lines here are what LoadSettings parses back, for
                       // each game name.
                       switch (GameProperties.GameName)
                       {
                           case "Jemboree":
                               writer.WriteLine(AudioManager.UserSoundEffectVolume);
                               writer.WriteLine(AudioManager.UserMusicVolume);
                               break;
                           case "Enigma Dungeons":
                               writer.WriteLine(AudioManager.UserSoundEffectVolume);
                               writer.WriteLine(AudioManager.UserMusicVolume);
                               writer.WriteLine(GameProperties.GameSpeed);
                               writer.WriteLine(GameProperties.GameHelp);
                               break;
                       }

                   }
               });
                }
            }
            catch
            {

            }
        }
        public static void DeleteSettings()
        {
            try
            {
                if (SaveDevice.IsReady)
                {
                    // Deletes only when the device is ready and the file exists; any other case
                    // does nothing.
                    if (SaveDevice.FileExists(DataContainerName, FileNameSettings))
                    {
                        SaveDevice.Delete(DataContainerName, FileNameSettings);
                    }
                }
            }
            catch
            {

            }
        }
        #endregion
        #region High Scores
        public static void LoadHighScores()
        {
            try
            {
                if (SaveDevice.FileExists(DataContainerName, FileNameHighScores))
                {
                    SaveDevice.Load(DataContainerName, FileNameHighScores,
                        delegate(Stream stream)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // Scores are tagged with a type index that starts at 0 and goes up
                                // at each "NextScoreType" marker, matching the groups
                                // SaveHighScores writes.
                                int scoreType = 0;
                                int numberPointValues = LocalHighScore.HighScoreParameters;
                                // The count is reduced by one because the loop below is inclusive.
                                // With HighScoreParameters at 3, it reads indexes 0..2, which is
                                // three values per score.
                                numberPointValues--;
                                bool keepScanning = true;
                                string input = "";
                                while (keepScanning)
                                {
                                    try
                                    {
                                        input = reader.ReadLine();

                                        // A "HighScore" marker is followed by a name, a texture
                                        // line and the point values. Any other line ends the scan,
                                        // including the null that ReadLine returns at end of
                                        // stream.
                                        switch (input)
                                        {
                                            case "HighScore":
                                                string playerName = reader.ReadLine();
                                                string texture = reader.ReadLine();
                                                List<int> pointValue = new List<int>();
                                                for (int index = 0; index <= numberPointValues; index++)
                                                {
                                                    int tempPV = int.Parse(reader.ReadLine());
                                                    pointValue.Add(tempPV);
                                                }
                                                MRPG.HighScore.LocalHighScore.LoadHighScore(playerName, texture, scoreType, pointValue);
                                                break;
                                            case "NextScoreType":
                                                scoreType++;
                                                break;
                                            default:
                                                keepScanning = false;
                                                break;
                                        }
                                    }
                                    catch
                                    {
                                        // A bad number or a read failure also stops the scan,
                                        // keeping every score loaded before it.
                                        keepScanning = false;
                                    }
                                }
                            }
                        });
                }
            }
            catch
            {
            }
        }
        public static void SaveHighScores()
        {
            try
            {
                if (SaveDevice.IsReady)
                {
                    SaveDevice.SaveAsync(DataContainerName, FileNameHighScores,
               delegate(Stream stream)
               {
                   using (StreamWriter writer = new StreamWriter(stream))
                   {
                       int scoreType = 0;
                       // The loop index and scoreType move together, so every group in
                       // LocalHighScore.Scores is written in order and followed by its marker.
                       for (int index = 0; index <= LocalHighScore.Scores.Count - 1; index++)
                       {
                           foreach (MRPG.HighScore.Score s in LocalHighScore.Scores[scoreType])
                           {
                               writer.WriteLine("HighScore");
                               writer.WriteLine(s.PlayerName);
                               writer.WriteLine(s.Texture);
                               // Every point value is written; LoadHighScores reads back exactly
                               // HighScoreParameters values, so the two counts must agree.
                               foreach (int i in s.PointValue)
                               {
                                   writer.WriteLine(i.ToString());
                               }
                           }
                           writer.WriteLine("NextScoreType");
                           scoreType++;
                       }
                   }
               });
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Game Saving
        /// <summary>
        /// Looks only at the unnumbered base save name, never the numbered slots, and gives false
        /// on a null device or any error.
        /// </summary>
        public static bool GameSaveExists()
        {
            try
            {
                if (SaveDevice != null)
                {
                    if (SaveDevice.FileExists(DataContainerName, FileNameGameSave))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        public static void EraseAllGameSaves()
        {
            try
            {
                // Spins until the device is no longer busy and then until it is ready, blocking
                // the caller the whole time.
                do
                {
                } while (SaveDevice.IsBusy);
                do
                {
                } while (!SaveDevice.IsReady);
                if (SaveDevice.IsReady)
                {
                    if (SaveDevice.FileExists(DataContainerName, FileNameGameSave))
                    {
                        SaveDevice.Delete(DataContainerName, FileNameGameSave);
                    }
                    // Besides the base file, slots 1 to 100 are checked by appending the number to
                    // the base name.
                    for (int index = 1; index <= 100; index++)
                    {
                        if (SaveDevice.FileExists(DataContainerName, FileNameGameSave + index.ToString()))
                        {
                            SaveDevice.Delete(DataContainerName, FileNameGameSave + index.ToString());
                        }
                    }
                }
            }
            catch
            {
            }
        }
        public static void SaveGame(int slot, List<string> gameData)
        {
            try
            {
                if (SaveDevice.IsReady)
                {
                    string saveSlot = "";
                    saveSlot += FileNameGameSave;
                    // Slot 0 or below uses the bare base name; slot 3 uses the base name with "3"
                    // appended, the same scheme EraseAllGameSaves and LoadGame use.
                    if (slot > 0)
                    {
                        saveSlot = saveSlot + slot.ToString();
                    }
                    // Any existing file in the slot is deleted before the new save is queued.
                    if (SaveDevice.FileExists(DataContainerName, saveSlot))
                    {
                        SaveDevice.Delete(DataContainerName, saveSlot);
                    }
                    SaveDevice.SaveAsync(DataContainerName, saveSlot,
               delegate(Stream stream)
               {
                   using (StreamWriter writer = new StreamWriter(stream))
                   {
                       // Lines are written only for one game name in this switch; for any other
                       // name the writer gets no lines.
                       switch (GameProperties.GameName)
                       {
                           case "Enigma Dungeons":
                               foreach (string s in gameData)
                               {
                                   writer.WriteLine(s);
                               }
                               break;
                       }

                   }
               });

                }

            }
            catch
            {
            }
        }
        public static List<string> LoadGame(int slot)
        {
            // A device that is not ready returns this empty list, while any exception returns
            // null, so callers can tell the two apart.
            List<string> data = new List<string>();
            try
            {
                if (SaveDevice.IsReady)
                {
                    string saveSlot = "";
                    saveSlot += FileNameGameSave;
                    if (slot > 0)
                    {
                        saveSlot+=slot.ToString();
                    }
                    // The file's existence is not checked here; any failure from Load is caught
                    // and turned into the null result.
                    SaveDevice.Load(DataContainerName, saveSlot,
                        delegate(Stream stream)
                        {
                            using (StreamReader reader = new StreamReader(stream))
                            {
                                // Every line is kept as it stands, in order, the same way SaveGame
                                // wrote the list.
                                while (!reader.EndOfStream)
                                {
                                    data.Add(reader.ReadLine());
                                }
                            }
                        });

                }

            }
            catch
            {
                return null;
            }
            return data;
        }
        #endregion
    }
}
