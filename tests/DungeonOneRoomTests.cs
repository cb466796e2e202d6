using Xunit;

namespace EnigmaDungeons.Tests
{
    // Rooms 01-02 to 01-05, which hold what their opening dialogues name: the goblin, the coloured statues and
    // their buttons, the switches, the spike traps; the last three open their exits by the engine's gate table.
    public class DungeonOneRoomTests
    {
        const string Controller = "object RoguePuzzleController ";

        /// <summary>
        /// Reads one member of tile x,y through GameHost's path syntax, which indexes the
        /// two-dimensional array as [x, y].
        /// </summary>
        static string Tile(GameSession game, int x, int y, string member)
        {
            return game.Send(Controller + "map.Tile." + x + "," + y + "." + member);
        }

        [Fact]
        public void GoblinKillsTheHeroWhoRunsIntoItAndPassesTheHeroWhoStandsStill()
        {
            using (GameSession game = GameSession.Room(1, 2))
            {
                // the goblin (occupant 1) turns back from the hero and is caught on the exit, where he walks into it
                Assert.Equal("2,2", game.Send("avatar"));
                game.Step("Up", "2,1");
                game.Step("Right", "3,1");
                game.Step("Right", "4,1");
                // The goblin stands on the exit tile before the hero walks into it.
                Assert.Equal("5,1", game.Send(Controller + "occupants.1.MapPosition"));
                game.Press("Right");
                game.WaitForActive("EnigmaDungeonsDeath");
                // The death leaves the avatar on the goblin's tile.
                Assert.Equal("5,1", game.Send("avatar"));
                // A dismisses the death screen; the room restarts and replays its opening
                // dialogue.
                game.Press("A");
                game.PassTheDialogue("01-02");

                // standing still in the niche, he lets it pass, and follows the corridor behind it
                game.Step("A", "2,2");
                game.Step("B", "2,2");
                Assert.Equal("2,1", game.Send(Controller + "occupants.1.MapPosition"));
                game.Step("Up", "2,1");
                Assert.Equal("1,1", game.Send(Controller + "occupants.1.MapPosition"));
                game.Step("Right", "3,1");
                game.Step("Right", "4,1");
                game.Press("Right");
                game.WaitFor("done Dungeon 01 - Level 02", d => d == "True");
                Assert.Equal("5,1", game.Send("avatar"));
            }
        }

        [Fact]
        public void ButtonPopsUpWhenItsStatueLeavesAndTheExitOpensOnlyWithAllFourDown()
        {
            using (GameSession game = GameSession.Room(1, 3))
            {
                // the red statue goes down on the red button, and on over the yellow one, which it cannot press
                string up = Tile(game, 4, 2, "BSTS");
                game.Step("Right", "2,2");
                game.Step("Right", "3,2");
                string down = Tile(game, 4, 2, "BSTS");
                Assert.NotEqual(up, down);
                game.Step("Right", "4,2");
                // Once the red statue moves off, its button pops back up, and the yellow button it
                // now stands on stays up.
                Assert.Equal(up, Tile(game, 4, 2, "BSTS"));
                Assert.Equal(up, Tile(game, 5, 2, "BSTS"));

                // the room again, from the pause menu
                game.Press("Start");
                game.WaitForActive("EnigmaDungeonsPauseMenu");
                // Depends on the pause menu's entry order: five steps down from where the cursor
                // opens, then A.
                game.Press("Down", "Down", "Down", "Down", "Down", "A");
                game.PassTheDialogue("01-03");
                Assert.Equal("1,2", game.Send("avatar"));

                // red and blue from the left, yellow and green from the right: the exit opens with the fourth
                foreach (string[] step in new[] { new[] { "Right", "2,2" }, new[] { "Right", "3,2" }, new[] { "Left", "2,2" },
                    new[] { "Down", "2,3" }, new[] { "Right", "3,3" }, new[] { "Up", "3,2" }, new[] { "Up", "3,1" },
                    new[] { "Right", "4,1" }, new[] { "Right", "5,1" }, new[] { "Right", "6,1" }, new[] { "Right", "7,1" },
                    new[] { "Down", "7,2" }, new[] { "Left", "6,2" } })
                    game.Step(step[0], step[1]);
                Assert.Equal(down, Tile(game, 4, 2, "BSTS"));
                Assert.Equal(down, Tile(game, 4, 3, "BSTS"));
                Assert.Equal(down, Tile(game, 5, 2, "BSTS"));
                // Three buttons down still leave the exit a pit.
                Assert.Equal("Pit", Tile(game, 9, 2, "Type"));
                game.Step("Right", "7,2");
                game.Step("Down", "7,3");
                game.Step("Left", "6,3");
                Assert.Equal(down, Tile(game, 5, 3, "BSTS"));
                // The fourth button down turns the pit into the exit.
                Assert.Equal("Exit", Tile(game, 9, 2, "Type"));
                game.Step("Right", "7,3");
                game.Step("Right", "8,3");
                game.Step("Up", "8,2");
                game.Press("Right");
                game.WaitFor("done Dungeon 01 - Level 03", d => d == "True");
            }
        }

        [Fact]
        public void SwitchStaysDownWhenItsStatueIsPushedOnAndTheThirdOpensTheExit()
        {
            using (GameSession game = GameSession.Room(1, 4))
            {
                Assert.Equal("6,4", game.Send("avatar"));
                string up = Tile(game, 6, 6, "BSTS");
                game.Step("Down", "6,5");
                string down = Tile(game, 6, 6, "BSTS");
                Assert.NotEqual(up, down);
                game.Step("Up", "6,4");
                game.Step("Right", "7,4");
                game.Step("Down", "7,5");
                Assert.Equal(down, Tile(game, 7, 6, "BSTS"));
                Assert.Equal("Pit", Tile(game, 10, 8, "Type"));
                game.Step("Up", "7,4");
                game.Step("Right", "8,4");
                game.Step("Right", "9,4");
                game.Step("Down", "9,5");
                Assert.Equal("Exit", Tile(game, 10, 8, "Type"));

                // the third statue goes on down the only way to the exit, and its switch stays down
                game.Step("Down", "9,6");
                game.Step("Down", "9,7");
                // The statue is pushed past its switch, onto 9,8.
                Assert.Equal("9,8", game.Send(Controller + "occupants.3.MapPosition"));
                // The switch stays down after its statue has moved on.
                Assert.Equal(down, Tile(game, 9, 6, "BSTS"));
                Assert.Equal("Exit", Tile(game, 10, 8, "Type"));
                game.Step("Right", "10,7");
                game.Press("Down");
                game.WaitFor("done Dungeon 01 - Level 04", d => d == "True");
            }
        }

        [Fact]
        public void SpikeTrapKillsOnItsBeatAndNotBetween()
        {
            using (GameSession game = GameSession.Room(1, 5))
            {
                // the button opens the exit; a hero who hurries on steps onto the first spikes as they strike
                game.Step("Right", "3,2");
                Assert.Equal("Pit", Tile(game, 4, 8, "Type"));
                game.Step("Right", "4,2");
                // Stepping onto the button at 4,2 opens the exit.
                Assert.Equal("Exit", Tile(game, 4, 8, "Type"));
                game.Step("Down", "4,3");
                game.Press("Down");
                game.WaitForActive("EnigmaDungeonsDeath");
                Assert.Equal("4,4", game.Send("avatar"));
                // The hero dies on 4,4 while its spikes are deadly.
                Assert.Equal("True", Tile(game, 4, 4, "SpikesDeadly"));
                game.Press("A");
                game.PassTheDialogue("01-05");

                // one step's wait, and he crosses both traps while they are down, each one striking behind him
                game.Step("Right", "3,2");
                game.Step("Right", "4,2");
                game.Step("Down", "4,3");
                // A spends one step standing still, which shifts the hero onto the traps' safe
                // beat.
                game.Step("A", "4,3");
                game.Step("Down", "4,4");
                // The trap is harmless while he stands on it.
                Assert.Equal("False", Tile(game, 4, 4, "SpikesDeadly"));
                Assert.Equal("10", game.Send(Controller + "map.SpriteMap.TileImage.4,4"));
                game.Step("Down", "4,5");
                // The spikes strike just after he leaves, and the next trap is down as he arrives.
                Assert.Equal("True", Tile(game, 4, 4, "SpikesDeadly"));
                Assert.Equal("11", game.Send(Controller + "map.SpriteMap.TileImage.4,4"));
                Assert.Equal("False", Tile(game, 4, 5, "SpikesDeadly"));
                game.Step("Down", "4,6");
                game.Step("Down", "4,7");
                game.Press("Down");
                game.WaitFor("done Dungeon 01 - Level 05", d => d == "True");
            }
        }
    }
}
