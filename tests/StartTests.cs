/*
 * Checks that the game, started on a save folder holding a settings file, does not report those
 * saved values on the title screen and does report them after A is pressed.
 */
using System.IO;
using Xunit;

namespace EnigmaDungeons.Tests
{
    public class StartTests
    {
        [Fact]
        public void TitleScreenThenPressAReachesTheMainMenuWithTheSavedSettings()
        {
            string folder = GameSession.NewSaveFolder();
            Directory.CreateDirectory(Path.Combine(folder, "EnigmaDungeonsSaveData"));
            File.WriteAllLines(Path.Combine(folder, "EnigmaDungeonsSaveData", "EnigmaDungeonsSettings"), new[] { "45", "30", "6", "False" });
            using (GameSession game = new GameSession(folder))
            {
                game.WaitForActive("EnigmaDungeonsMainMenu");
                // Before the press the saved values are not yet in use.
                Assert.Equal("80,80,3,True", game.Send("settings"));
                game.Press("A 500");
                // The saved values may take some time to appear after the press, so the settings
                // are polled rather than read once.
                game.WaitFor("settings", s => s == "45,30,6,False");
                Assert.Equal("0", game.Send("menu EnigmaDungeonsMainMenu"));
            }
        }
    }
}
