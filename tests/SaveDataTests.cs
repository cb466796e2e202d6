/*
 * Exercises the engine's static save and registry code against a real folder on disk. Each test
 * instance points ENIGMA_DUNGEONS_SAVE_DIR at a fresh temp folder, readies a player save device
 * and hands it to DataManager; Dispose undoes all three so static state and files do not leak into
 * the next test. Settings and game slots are checked both on disk and by reading them back, while
 * the registry tests check GameManager lookups and LocalHighScore ordering.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EasyStorage;
using MRPG;
using MRPG.HighScore;
using Xunit;

namespace EnigmaDungeons.Tests
{
    // The engine's save data, through a save device chosen as PressStartDirective chooses it.
    public class SaveDataTests : IDisposable
    {
        /// <summary>
        /// A new GUID per instance, and xUnit builds one instance per test, so no two tests share
        /// files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "ed-save-" + Guid.NewGuid().ToString("N"));

        public SaveDataTests()
        {
            Environment.SetEnvironmentVariable("ENIGMA_DUNGEONS_SAVE_DIR", folder);
            SaveDevice device = new PlayerSaveDevice(Microsoft.Xna.Framework.PlayerIndex.One);
            // PromptForDevice alone does not let saves through; the Update call after it makes the
            // device usable, as NothingIsReadOrWrittenBeforeADeviceIsChosen shows.
            device.PromptForDevice();
            device.Update(null);
            DataManager.SaveDevice = device;
        }

        public void Dispose()
        {
            // DataManager.SaveDevice is static, so clearing it stops a later test from writing
            // through this device.
            DataManager.SaveDevice = null;
            Environment.SetEnvironmentVariable("ENIGMA_DUNGEONS_SAVE_DIR", null);
            if (Directory.Exists(folder)) Directory.Delete(folder, true);
        }

        [Fact]
        public void SettingsAreWrittenInOrderAndReadBack()
        {
            AudioManager.UserSoundEffectVolume = 35;
            AudioManager.UserMusicVolume = 60;
            GameProperties.GameSpeed = 7;
            GameProperties.GameHelp = false;
            DataManager.SaveSettings();

            string file = Path.Combine(folder, DataManager.DataContainerName, DataManager.FileNameSettings);
            // One line per value in the order written: effect volume, music volume, speed, then
            // help as "False".
            Assert.Equal(new[] { "35", "60", "7", "False" }, File.ReadAllLines(file));

            // Overwrite every value first, so the asserts below can only pass if LoadSettings
            // restores them from the file.
            AudioManager.UserSoundEffectVolume = 80;
            AudioManager.UserMusicVolume = 80;
            GameProperties.GameSpeed = 3;
            GameProperties.GameHelp = true;
            DataManager.LoadSettings();

            Assert.Equal(35, AudioManager.UserSoundEffectVolume);
            Assert.Equal(60, AudioManager.UserMusicVolume);
            Assert.Equal(7, GameProperties.GameSpeed);
            Assert.False(GameProperties.GameHelp);
        }

        [Fact]
        public void GameIsSavedPerSlotAndLoadedBack()
        {
            Assert.False(DataManager.GameSaveExists());
            DataManager.SaveGame(0, new List<string> { "Dungeon 01 - Level 01", "True" });
            // Slots need not be contiguous; slot 1 stays empty.
            DataManager.SaveGame(2, new List<string> { "second slot" });

            Assert.True(DataManager.GameSaveExists());
            Assert.Equal(new List<string> { "Dungeon 01 - Level 01", "True" }, DataManager.LoadGame(0));
            Assert.Equal(new List<string> { "second slot" }, DataManager.LoadGame(2));

            DataManager.EraseAllGameSaves();
            Assert.False(DataManager.GameSaveExists());
            // After erasing, a missing slot reads back as null rather than an empty list.
            Assert.Null(DataManager.LoadGame(2));
        }

        [Fact]
        public void NothingIsReadOrWrittenBeforeADeviceIsChosen()
        {
            SaveDevice device = new SaveDevice();
            device.PromptForDevice();
            DataManager.SaveDevice = device;
            GameProperties.GameSpeed = 5;
            DataManager.SaveSettings();
            // Prompting without Update leaves even the container folder uncreated.
            Assert.False(Directory.Exists(Path.Combine(folder, DataManager.DataContainerName)));

            device.Update(null);
            DataManager.SaveSettings();
            Assert.True(File.Exists(Path.Combine(folder, DataManager.DataContainerName, DataManager.FileNameSettings)));
        }
    }

    public class DataRegistryTests
    {
        [Fact]
        public void ContingentIsFoundByNameAndKeepsItsValue()
        {
            Contingent c = new Contingent("Registry test - Level 99", false);
            // Constructing a Contingent registers it, so both lookups return this same instance;
            // an unknown name gives null.
            Assert.Same(c, GameManager.SearchDataByName("Registry test - Level 99"));
            Assert.Same(c, GameManager.SearchDataByID(c.ID));
            Assert.Null(GameManager.SearchDataByName("No such contingent"));
            // The registry holds the object itself, so this later change shows through the lookup.
            c.cBool = true;
            Assert.True(((Contingent)GameManager.SearchDataByName("Registry test - Level 99")).Is());
        }

        [Fact]
        public void HighScoresSortDescendingOnTheComparedValue()
        {
            LocalHighScore.AddHighScoreType();
            int type = LocalHighScore.HighScoreCount - 1;
            LocalHighScore.LoadHighScore("a", "a.png", type, new List<int> { 1, 10 });
            LocalHighScore.LoadHighScore("b", "b.png", type, new List<int> { 9, 30 });
            LocalHighScore.LoadHighScore("c", "c.png", type, new List<int> { 5, 20 });

            // Sorting on index 1 compares 10, 30 and 20, giving b, c, a.
            LocalHighScore.SortHighScoreList(type, 1);
            Assert.Equal(new[] { "b", "c", "a" }, LocalHighScore.Scores[type].ConvertAll(s => s.PlayerName));
            // 15 lies above the lowest value of 10 on index 1, and the test expects it to count as
            // a new high score.
            Assert.True(LocalHighScore.NewHighScore(type, 15, 1));
        }
    }
}
