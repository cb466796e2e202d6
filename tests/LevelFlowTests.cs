/*
 * Plays the game end to end through a GameSession, as a player would: the title, the intro, each
 * room's dialogues and exit, the room select, the trial's purchase screen and the witch's room.
 * Each test presses Start and A to leave the title, then waits for a named scene to become active
 * before it walks, presses or advances dialogue. Progress is read back through Send queries
 * ("active", "scenes", "avatar", "done ..."), and the save file is read directly through
 * SavedLevels. Some tests start from a prepared save from GameSession.SavedGame, and the theory
 * edits such a save before starting. The hydra room's move string comes from HydraRoomTests, so
 * both files play that room the same way.
 */
using System;
using System.IO;
using System.Threading;
using Xunit;

namespace EnigmaDungeons.Tests
{
    // From the intro through the rooms' dialogues and exits to the end of each dungeon, as a player runs them.
    public class LevelFlowTests
    {
        // The room select's way from room 1 to each room (the links turn as dungeon 06's do).
        static readonly string[] ToRoom10 = { "Left", "Left", "Down", "Down", "Down", "Right", "Right", "Up", "Left" };

        /// <summary>
        /// Splits the '|'-separated reply into scene names, so Contains and DoesNotContain compare
        /// whole names rather than substrings of the raw text.
        /// </summary>
        static string[] Active(GameSession game)
        {
            return game.Send("active").Split('|');
        }

        // Presses a direction until the hero stands on the tile.
        static void Walk(GameSession game, string button, string tile)
        {
            // The avatar is checked before each press, so nothing is pressed once the hero is on
            // the tile. The 200-press cap ends the loop if the hero is blocked, and the assert
            // below then reports the tile actually reached instead of the test hanging.
            for (int i = 0; i < 200 && game.Send("avatar") != tile; i++) game.Press(button);
            Assert.Equal(tile, game.Send("avatar"));
        }

        static string[] SavedLevels(GameSession game)
        {
            // Each line of the save holds one room's done flag, in dungeon order and then room
            // order. Index k is room k+1 of dungeon 01, so room 06 is [5] and room 10 is [9],
            // matching the theory's formula dungeon*10+level-11.
            return File.ReadAllLines(Path.Combine(game.SaveFolder, "EnigmaDungeonsSaveData", "EnigmaDungeonsGame"));
        }

        /// <summary>
        /// A trial session with no save: the title's first entry leads straight into the intro, and
        /// the intro runs into room 01-01 and its opening dialogue.
        /// </summary>
        [Fact]
        public void IntroRunsToItsLastLineThenTheFirstRoomStarts()
        {
            using (GameSession game = new GameSession())
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("IntroductionDialogue");
                // sixteen lines, none skipped
                Assert.True(game.AdvanceUntilGone("IntroductionDialogue") >= 16);
                game.WaitForActive("EnigmaDungeonsLevel01-01");
                game.WaitForActive("Level01-01Dialogue");
                // The intro is checked against the loaded scenes, not just the active ones, so
                // this shows the intro was unloaded and not merely paused.
                Assert.DoesNotContain("Introduction", game.Send("scenes").Split('|'));
                Assert.Equal("1,3", game.Send("avatar"));
            }
        }

        /// <summary>
        /// Starts from a purchased save that has room 1 done, so A on the title's selection leads
        /// to the dungeon's room select rather than the intro.
        /// </summary>
        [Fact]
        public void FirstRoomOpeningAndStatueTutorialHandControlBack()
        {
            using (GameSession game = new GameSession(GameSession.SavedGame(1), purchased: true))
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("Dungeon01");
                game.Press("A");
                game.WaitForActive("Level01-01Dialogue");
                // Right is pressed while the opening dialogue holds the pad, and the hero must
                // still be on (1,3).
                game.Press("Right");
                Assert.Equal("1,3", game.Send("avatar"));
                game.AdvanceUntilGone("Level01-01Dialogue");
                Assert.Contains("EnigmaDungeonsLevel01-01", Active(game));
                // Reaching (3,3) opens the statue tutorial. While it shows, the room scene is not
                // active.
                Walk(game, "Right", "3,3");
                game.WaitForActive("Level01-01Dialogue");
                Assert.DoesNotContain("EnigmaDungeonsLevel01-01", Active(game));
                game.AdvanceUntilGone("Level01-01Dialogue");
                // After the tutorial, the room takes the pad again and a single Right moves the
                // hero one tile.
                game.WaitForActive("EnigmaDungeonsLevel01-01");
                game.Press("Right");
                game.WaitFor("avatar", a => a == "4,3");
            }
        }

        /// <summary>
        /// Starts from a purchased save with five rooms done. Room 06 is played to its exit, and
        /// the test checks that only room 06 is marked done and saved.
        /// </summary>
        [Fact]
        public void ExitMarksTheRoomDoneSavesAndOpensTheNextRoom()
        {
            using (GameSession game = new GameSession(GameSession.SavedGame(5), purchased: true))
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("Dungeon01");
                game.Press("Left", "Left", "Down", "Down", "Down", "Right");
                // The sleep lets the cursor finish travelling before its position is read. A
                // WaitFor would pass as soon as the cursor passed that node on its way.
                Thread.Sleep(500);
                Assert.Equal("192,-128", game.Send("nodecursor Dungeon01"));
                game.Press("A");
                game.WaitForActive("EnigmaDungeonsLevel01-06");
                // (7,3) is the exit of rooms built by CreateLevel.
                Walk(game, "Right", "7,3");
                game.WaitFor("done Dungeon 01 - Level 06", d => d == "True");
                // The "active" query only drives the polling. The predicate ignores the reply and
                // waits until the save file exists and holds True at [5], the flag for room 06.
                game.WaitFor("active", a => File.Exists(Path.Combine(game.SaveFolder, "EnigmaDungeonsSaveData", "EnigmaDungeonsGame"))
                    && SavedLevels(game)[5] == "True");
                // Room 07 is still False: finishing a room opens the next one without marking it
                // done.
                Assert.Equal("False", SavedLevels(game)[6]);
                // level complete waits for A
                Assert.Contains("EnigmaDungeonsLevel01-06", Active(game));
                game.Press("A");
                game.WaitForActive("Dungeon01");
                Assert.DoesNotContain("EnigmaDungeonsLevel01-06", game.Send("scenes").Split('|'));
                // The same six presses now end at "192,0" instead of "192,-128", the position
                // checked before room 06 was done.
                game.Press("Left", "Left", "Down", "Down", "Down", "Right");
                game.WaitFor("nodecursor Dungeon01", c => c == "192,0");
            }
        }

        /// <summary>
        /// A trial session with no save runs room 01-01 for real, marks rooms 2–9 done by command,
        /// and then plays the boss room. In the trial, the boss room's closing dialogue leads to
        /// the purchase screen.
        /// </summary>
        [Fact]
        public void TrialEndOfDungeonOneLeadsToThePurchaseScreen()
        {
            using (GameSession game = new GameSession())
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("IntroductionDialogue");
                game.AdvanceUntilGone("IntroductionDialogue");
                game.WaitForActive("Level01-01Dialogue");
                game.AdvanceUntilGone("Level01-01Dialogue");
                // the trial loads no save: rooms 2 to 9 are marked done here rather than played
                for (int level = 2; level <= 9; level++) Assert.Equal("ok", game.Send("setdone Dungeon 01 - Level 0" + level));
                Walk(game, "Right", "3,3");
                game.WaitForActive("Level01-01Dialogue");
                game.AdvanceUntilGone("Level01-01Dialogue");
                // The tutorial at (3,3) has just been passed, so walking right now reaches the
                // exit at (7,3).
                Walk(game, "Right", "7,3");
                game.WaitFor("done Dungeon 01 - Level 01", d => d == "True");
                game.Press("A");
                game.WaitForActive("Dungeon01");
                // These nine presses take the cursor from room 1 to room 10. The WaitFor then
                // confirms the node, "64,0".
                game.Press(ToRoom10);
                game.WaitFor("nodecursor Dungeon01", c => c == "64,0");
                game.Press("A");
                game.WaitForActive("Level01-10Dialogue");
                game.AdvanceUntilGone("Level01-10Dialogue");
                // the hydra's room: the eight switches, then the gate at (6,2)
                HydraRoomTests.Walk(game, HydraRoomTests.Solution + HydraRoomTests.ToTheGate, 1, 6);
                // Walk leaves the hero at (5,2), and this Right steps onto the gate at (6,2),
                // which opens the closing dialogue.
                game.Press("Right");
                game.WaitForActive("Level01-10Dialogue");
                Assert.DoesNotContain("EnigmaDungeonsLevel01-10", Active(game));
                game.AdvanceUntilGone("Level01-10Dialogue");
                game.WaitForActive("EnigmaDungeonsPurchaseScreen");
                Assert.DoesNotContain("EnigmaDungeonsLevel01-10", game.Send("scenes").Split('|'));
                Assert.Equal("True", game.Send("done Dungeon 01 - Level 10"));
                // Polls until the save's [9] flag, room 10 of dungeon 01, reads True.
                game.WaitFor("active", a => SavedLevels(game)[9] == "True");
            }
        }

        [Fact]
        public void WitchsWayOpensOnlyWithTheFiveCrystalsAndTheNextRunsContinueLoadsTheLastRoomDone()
        {
            // The folder is kept so the second session below starts from whatever the first one
            // saved.
            string folder = GameSession.SavedGame(59);
            using (GameSession game = new GameSession(folder, purchased: true))
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("WorldMap");
                game.Press("Up");
                // From the world map's starting selection, Up lands on entry 5, which is entered
                // here as Dungeon06.
                Assert.Equal("5", game.Send("menu WorldMap"));
                game.Press("A");
                game.WaitForActive("Dungeon06");
                game.Press(ToRoom10);
                game.WaitFor("nodecursor Dungeon06", c => c == "64,0");
                game.Press("A");
                game.WaitForActive("Level06-10Dialogue");
                // Both boss objects belong to the room 06-10 scene. Before play, no crystal shows
                // and the moving floor holds 150 entries.
                Assert.Equal("EnigmaDungeonsLevel06-10", game.Send("object BoL Owner.Name"));
                Assert.Equal("EnigmaDungeonsLevel06-10", game.Send("object BoLP Owner.Name"));
                Assert.Equal("False", game.Send("object crystal01 Visible"));
                Assert.Equal("150", game.Send("object RoguePuzzleController MovingFloor.Count"));
                game.AdvanceUntilGone("Level06-10Dialogue");

                // a crystal shows when the hero stands beside its slot: the three above the chasm from row 2
                HydraRoomTests.Walk(game, "DRR", 18, 1);
                Assert.Equal("True", game.Send("object crystal01 Visible"));
                HydraRoomTests.Walk(game, new string('L', 17) + "D", 20, 2);

                // down through the chasm, onto each row's floor as it drifts under the hero, to the two slots below;
                // the way to the witch holds no ending while four crystals show
                Assert.Equal("Floor", game.Send("object RoguePuzzleController map.Tile.2,4.Type"));
                HydraRoomTests.Walk(game, new string('D', 8) + "RR", 3, 3);
                Assert.Equal("True", game.Send("object crystal04 Visible"));
                Assert.Equal("null", game.Send("object RoguePuzzleController map.Tile.2,3.Event"));

                // on to the fifth, then back up the chasm to the witch
                HydraRoomTests.Walk(game, new string('R', 6) + new string('L', 8) + new string('U', 8) + "L", 5, 11);
                // The walk ends beside the witch once all five crystals show, and her ending
                // dialogue runs through.
                game.PassTheEnding("Level06-10Dialogue");
            }
            // A new session on the same folder goes by Continue straight to the world map, with
            // 06-10 done. This shows the first run's ending was saved.
            using (GameSession game = new GameSession(folder, purchased: true))
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("WorldMap");
                Assert.Equal("True", game.Send("done Dungeon 06 - Level 10"));
            }
        }

        // The opening dialogue of each room that CreateLevel leaves as it is, then the way out: the exit for rooms 1-9,
        // the boss room's closing dialogue to the world map for room 10 (06-10 is the test above; the rooms laid on the
        // gate table have tests of their own). The rooms played are not done yet.
        [Theory]
        [InlineData(1, new[] { 1 })]
        [InlineData(2, new[] { 1, 10 })]
        [InlineData(3, new[] { 1 })]
        [InlineData(6, new[] { 1 })]
        public void EveryOpeningDialogueAndBossRoomEndRunsThrough(int dungeon, int[] rooms)
        {
            // Starts from SavedGame(60) and sets the played rooms' flags back to False. For
            // dungeon 2 the indices are 2*10+1-11=10 for room 1 and 2*10+10-11=19 for room 10.
            string folder = GameSession.SavedGame(60);
            string file = Path.Combine(folder, "EnigmaDungeonsSaveData", "EnigmaDungeonsGame");
            string[] saved = File.ReadAllLines(file);
            foreach (int level in rooms) saved[dungeon * 10 + level - 11] = "False";
            File.WriteAllLines(file, saved);
            string room = "Dungeon0" + dungeon;
            using (GameSession game = new GameSession(folder, purchased: true))
            {
                game.PressStart();
                game.Press("A");
                game.WaitForActive("WorldMap");
                // Presses Down once for each dungeon before the wanted one.
                for (int i = 1; i < dungeon; i++) game.Press("Down");
                game.Press("A");
                game.WaitForActive(room);
                foreach (int level in rooms)
                {
                    string name = "EnigmaDungeonsLevel0" + dungeon + "-" + level.ToString("00");
                    string dialogue = "Level0" + dungeon + "-" + level.ToString("00") + "Dialogue";
                    string done = "done Dungeon 0" + dungeon + " - Level " + level.ToString("00");
                    // Only room 10 needs the cursor moved. For room 1, A is pressed straight away.
                    if (level == 10) game.Press(ToRoom10);
                    game.Press("A");
                    game.WaitForActive(dialogue);
                    game.AdvanceUntilGone(dialogue);
                    game.WaitForActive(name);
                    if (level < 10)
                    {
                        // Up to 20 Right presses. After each press, any dialogue the step opened
                        // (room 1's tutorial at (3,3)) is advanced, so the next press moves the
                        // hero again.
                        for (int i = 0; i < 20 && game.Send("avatar") != "7,3"; i++)
                        {
                            game.Press("Right");
                            game.AdvanceUntilGone(dialogue);
                        }
                        // Reaching the exit marks the room done, and A then returns to the room
                        // select, where the next room in the list starts.
                        game.WaitFor(done, d => d == "True");
                        game.Press("A");
                        game.WaitForActive(room);
                        continue;
                    }
                    // The boss object must belong to the room's own scene before the hero walks to
                    // (21,1), the tile where the closing dialogue starts.
                    Assert.Equal(name, game.Send("object Boss02 Owner.Name"));
                    Walk(game, "Right", "21,1");
                    game.PassTheEnding(dialogue);
                    // After the ending, the room scene is unloaded and its done flag is True.
                    Assert.DoesNotContain(name, game.Send("scenes").Split('|'));
                    Assert.Equal("True", game.Send(done));
                }
            }
        }
    }
}
