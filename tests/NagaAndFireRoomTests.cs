/*
 * Plays the naga's room and two fire rooms through GameSession.Room. The hero moves with
 * Step(direction, expected tile), and tile or occupant fields are read through the
 * RoguePuzzleController object to see each puzzle step happen, ending with the way out opening.
 */
using Xunit;

namespace EnigmaDungeons.Tests
{
    // The naga's room (03-10) and the fire rooms 04-01 and 04-10, laid on the engine's gate tables.
    public class NagaAndFireRoomTests
    {
        /// <summary>
        /// Prefix for queries on the room's controller object, followed by a path such as
        /// "map.Tile.x,y.Type".
        /// </summary>
        const string Controller = "object RoguePuzzleController ";

        /// <summary>
        /// Stepping to (8,4) makes segment 4 of the naga exist. The exit at (2,6) stays a pit until
        /// the hero reaches (10,4), then turns into the exit. The hero walks back along row 4 and
        /// down to it, and the closing dialogue runs.
        /// </summary>
        [Fact]
        public void NagaEatsTheMonsterAndGrowsASegmentAndTheCoveredLargeSwitchOpensTheWayOut()
        {
            using (GameSession game = GameSession.Room(3, 10))
            {
                string exit = Controller + "map.Tile.2,6.Type";
                Assert.Equal("False", game.Send("object BossBodyMain SegmentExists.4"));
                game.Step("Down", "8,4");
                Assert.Equal("True", game.Send("object BossBodyMain SegmentExists.4"));
                game.Step("Up", "8,3");
                game.Step("Right", "9,3");
                game.Step("Down", "9,4");
                game.Step("Up", "9,3");
                game.Step("Right", "10,3");
                Assert.Equal("Pit", game.Send(exit));
                game.Step("Down", "10,4");
                Assert.Equal("Exit", game.Send(exit));
                for (int x = 9; x >= 2; x--) game.Step("Left", x + ",4");
                game.Step("Down", "2,5");
                game.Press("Down");
                game.PassTheEnding("Level03-10Dialogue");
            }
        }

        /// <summary>
        /// The step down to (4,2) lights (3,3) but not (5,5). Reaching (6,3) turns the disc at
        /// (5,4) from LeftRight to UpDown, the fire reaches (5,5), and the exit at (7,4) opens.
        /// </summary>
        [Fact]
        public void StatueOnAButtonTurnsItsDiscAndThePathOfFireLightsTheLastPillarAndOpensTheWayOut()
        {
            using (GameSession game = GameSession.Room(4, 1))
            {
                string exit = Controller + "map.Tile.7,4.Type";
                game.Step("Down", "4,2");
                Assert.Equal("True", game.Send(Controller + "map.Tile.3,3.FlameActive"));
                Assert.Equal("False", game.Send(Controller + "map.Tile.5,5.FlameActive"));
                game.Step("Right", "5,2");
                game.Step("Right", "6,2");
                Assert.Equal("Pit", game.Send(exit));
                Assert.Equal("LeftRight", game.Send(Controller + "map.Tile.5,4.TypeOfFlameWall"));
                game.Step("Down", "6,3");
                Assert.Equal("UpDown", game.Send(Controller + "map.Tile.5,4.TypeOfFlameWall"));
                Assert.Equal("True", game.Send(Controller + "map.Tile.5,5.FlameActive"));
                Assert.Equal("Exit", game.Send(exit));
                game.Step("Right", "7,3");
                game.Press("Down");
                game.WaitFor("avatar", a => a == "7,4");
            }
        }

        /// <summary>
        /// The first switch reads OnLeft after the step to (7,5), but the tile at (11,7) stays a
        /// pit. Only after the step to (8,6) does it become floor, and the hero can cross it to the
        /// closing dialogue.
        /// </summary>
        [Fact]
        public void WayOutOfTheLastFireRoomAppearsOnlyWhenTheLastSwitchIsOn()
        {
            using (GameSession game = GameSession.Room(4, 10))
            {
                string way = Controller + "map.Tile.11,7.Type";
                game.Step("Right", "7,5");
                Assert.Equal("OnLeft", game.Send(Controller + "map.Tile.8,5.BSTS"));
                Assert.Equal("Pit", game.Send(way));
                game.Step("Down", "7,6");
                game.Step("Right", "8,6");
                Assert.Equal("Floor", game.Send(way));
                game.Step("Down", "8,7");
                game.Step("Right", "9,7");
                game.Step("Right", "10,7");
                game.Step("Right", "11,7");
                game.Press("Up");
                game.PassTheEnding("Level04-10Dialogue");
            }
        }
    }
}
