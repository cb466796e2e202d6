/*
 * Drives the title menu, options, purchase screen, world map and room select through a
 * GameSession, in trial or purchased mode and with a new or prepared save. Each test presses
 * Start, reads the menu's selected index through "menu <scene>", presses pad buttons or keys, and
 * waits for the scene it expects. Some tests check the result through the "settings" reply, the
 * saved settings file, the session's output lines, or whether the process has exited. Where a test
 * needs to see state written by one run, it starts a second session on the same folder.
 */
using System.IO;
using System.Threading;
using Xunit;

namespace EnigmaDungeons.Tests
{
    // The menus from the title to the room selects, driven as a player drives them.
    public class MenuTests
    {
        /// <summary>
        /// With no save in the trial, the title starts on entry 0, and A there opens the intro.
        /// </summary>
        [Fact]
        public void TrialMainMenuStartOpensTheIntro()
        {
            using (GameSession game = new GameSession())
            {
                game.PressStart();
                Assert.Equal("0", game.Send("menu EnigmaDungeonsMainMenu"));
                game.Press("A");
                game.WaitForActive("IntroductionDialogue");
            }
        }

        /// <summary>
        /// Two Downs land on entry 3. A on that entry leaves the menu where it is (the next Down
        /// reads 4), and A on entry 4 opens the purchase screen.
        /// </summary>
        [Fact]
        public void TrialBuyNeverPurchasesAndExitOpensThePurchaseScreen()
        {
            using (GameSession game = new GameSession())
            {
                game.PressStart();
                game.Press("Down", "Down");
                Assert.Equal("3", game.Send("menu EnigmaDungeonsMainMenu"));
                game.Press("A");
                game.Press("Down");
                Assert.Equal("4", game.Send("menu EnigmaDungeonsMainMenu"));
                game.Press("A");
                game.WaitForActive("EnigmaDungeonsPurchaseScreen");
            }
        }

        [Fact]
        public void PurchaseScreenAnswersUnpaidGoesBackToTheTitleAndQuits()
        {
            using (GameSession game = new GameSession())
            {
                game.PressStart();
                game.Press("Down", "Down", "Down", "A");
                game.WaitForActive("EnigmaDungeonsPurchaseScreen");
                game.Press("A");
                // The "active" query only drives the polling. The predicate waits for an output
                // line starting "Unable to purchase", which this unpaid session produces for A on
                // the purchase screen.
                game.WaitFor("active", a => game.Output.Exists(l => l.StartsWith("Unable to purchase")));
                game.Press("B");
                // B leaves the purchase screen, and Start then brings the title back, ready to
                // open the screen again.
                game.WaitFor("active", a => !a.Contains("EnigmaDungeonsPurchaseScreen"));
                game.PressStart();
                game.Press("Down", "Down", "Down", "A");
                game.WaitForActive("EnigmaDungeonsPurchaseScreen");
                game.Send("X");
                Assert.True(game.HasExited(10));
            }
        }

        [Fact]
        public void OptionsChangeWithLeftAndRightAndAreLoadedAtTheNextStart()
        {
            // A new, empty save folder, so the options start from their first values and the
            // settings file is written fresh.
            string folder = GameSession.NewSaveFolder();
            using (GameSession game = new GameSession(folder))
            {
                game.PressStart();
                game.Press("Down", "A");
                game.WaitFor("menu EnigmaDungeonsMainMenu", m => m == "0");
                game.Press("Right");
                // The settings reply lists music, sound effects, game speed and help. Press goes
                // through the pad and Key through the keyboard, and both change values, for
                // example 80 to 75 with Left.
                Assert.Equal("80,85,3,True", game.Send("settings"));
                game.Press("Down");
                game.Key("Left");
                Assert.Equal("75,85,3,True", game.Send("settings"));
                game.Key("Down");
                // Right raises the speed from 3 to 4, and Down then A leaves the options.
                game.Press("Right", "Down", "A");
                Assert.Equal("75,85,4,True", game.Send("settings"));
            }
            // The settings file holds one value per line, in the same order as the reply.
            Assert.Equal(new[] { "75", "85", "4", "True" },
                File.ReadAllLines(Path.Combine(folder, "EnigmaDungeonsSaveData", "EnigmaDungeonsSettings")));
            // A second session on the same folder shows the saved values were loaded at start.
            using (GameSession game = new GameSession(folder))
            {
                game.PressStart();
                Assert.Equal("75,85,4,True", game.Send("settings"));
            }
        }

        /// <summary>
        /// Continue is preselected (entry 1) when a save exists. With all of dungeon 01 done it
        /// opens the world map; with only three rooms done it opens Dungeon01's room select
        /// instead.
        /// </summary>
        [Fact]
        public void PurchasedContinueLoadsTheSaveToTheWorldMapOrToDungeonOne()
        {
            using (GameSession game = new GameSession(GameSession.SavedGame(10), purchased: true))
            {
                game.PressStart();
                Assert.Equal("1", game.Send("menu EnigmaDungeonsMainMenu"));
                game.Press("A");
                game.WaitForActive("WorldMap");
                Assert.Equal("True", game.Send("done Dungeon 01 - Level 10"));
            }
            using (GameSession game = new GameSession(GameSession.SavedGame(3), purchased: true))
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("Dungeon01");
                Assert.Equal("False", game.Send("done Dungeon 01 - Level 04"));
            }
        }

        [Fact]
        public void PurchasedNewGameOpensTheIntroAndExitQuits()
        {
            using (GameSession game = new GameSession(purchased: true))
            {
                game.PressStart();
                Assert.Equal("0", game.Send("menu EnigmaDungeonsMainMenu"));
                game.Press("A");
                game.WaitForActive("IntroductionDialogue");
            }
            using (GameSession game = new GameSession(purchased: true))
            {
                game.PressStart();
                game.Press("Down", "Down");
                Assert.Equal("3", game.Send("menu EnigmaDungeonsMainMenu"));
                // In a purchased session, entry 3 quits the game, which HasExited(10) checks.
                game.Send("A");
                Assert.True(game.HasExited(10));
            }
        }

        /// <summary>
        /// From the same starting selection, Up reads 4 with ten rooms done but 5 with fifty, so
        /// dungeon six's entry is reached only once the earlier dungeons are done.
        /// </summary>
        [Fact]
        public void WorldMapLeadsToTheDungeonsWithDungeonSixLockedUntilTheOthersAreDone()
        {
            using (GameSession game = new GameSession(GameSession.SavedGame(10), purchased: true))
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("WorldMap");
                game.Press("Up");
                Assert.Equal("4", game.Send("menu WorldMap"));
                game.Press("Up", "Up", "Up", "A");
                game.WaitForActive("Dungeon02");
                game.Press("B");
                game.WaitForActive("WorldMap");
                // B backs out one level at a time: from the room select to the world map, then to
                // the title with Continue selected.
                game.Press("B");
                game.WaitFor("menu EnigmaDungeonsMainMenu", m => m == "1");
            }
            using (GameSession game = new GameSession(GameSession.SavedGame(50), purchased: true))
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("WorldMap");
                game.Press("Up");
                Assert.Equal("5", game.Send("menu WorldMap"));
                game.Press("A");
                game.WaitForActive("Dungeon06");
            }
        }

        /// <summary>
        /// With three rooms done, the cursor moves only among open rooms. Down from room 4's node
        /// leaves it at "-64,-128".
        /// </summary>
        [Fact]
        public void RoomSelectMovesAlongTheOpenRoomsEntersOneAndGoesBackToTheWorldMap()
        {
            using (GameSession game = new GameSession(GameSession.SavedGame(3), purchased: true))
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("Dungeon01");
                game.Press("B");
                game.WaitForActive("WorldMap");
                game.Press("A");
                game.WaitForActive("Dungeon01");
                Assert.Equal("-192,128", game.Send("nodecursor Dungeon01"));
                game.Press("Left", "Left", "Down");
                game.WaitFor("nodecursor Dungeon01", c => c == "-64,-128");
                game.Press("Down");
                // The sleep gives a cursor move time to happen. The position still read afterwards
                // shows the last Down had no effect.
                Thread.Sleep(500);
                Assert.Equal("-64,-128", game.Send("nodecursor Dungeon01"));
                game.Press("A");
                game.WaitForActive("EnigmaDungeonsLevel01-04");
            }
        }

        /// <summary>
        /// Works on the title without pressing Start. "debug" flips on each press of the backquote
        /// key, which is sent as "grave".
        /// </summary>
        [Fact]
        public void DebugOverlayTogglesWithTheBackquoteKey()
        {
            using (GameSession game = new GameSession())
            {
                game.WaitForActive("EnigmaDungeonsMainMenu");
                Assert.Equal("False", game.Send("debug"));
                game.Key("grave");
                Assert.Equal("True", game.Send("debug"));
                game.Key("grave");
                Assert.Equal("False", game.Send("debug"));
            }
        }
    }
}
