using System.Collections.Generic;
using Xunit;

namespace EnigmaDungeons.Tests
{
    // Rooms 05-01 and 05-10 as their dialogues name them, played with the virtual pad: the colour tile, the floor that
    // fades in and the fading floor; the djinn's bolts and the switches.
    public class DungeonFiveRoomTests
    {
        /// <summary>
        /// Prefix for GameHost's object command: it finds the controller by name, then follows the
        /// member path that comes after it.
        /// </summary>
        const string Controller = "object RoguePuzzleController ";

        [Fact]
        public void HiddenFloorFadesInWhenTheColourTileTurnsPurpleAndTheFadingFloorGivesWay()
        {
            using (GameSession game = GameSession.Room(5, 1))
            {
                Assert.Equal("2,3", game.Send("avatar"));
                Assert.Equal("Yellow", game.Send(Controller + "map.Tile.1,3.ColorChangeColor"));

                // the colour tile takes its next colour when stepped on, not while stood on; the hidden floor, not purple,
                // fades out and is a pit
                game.Step("Left", "1,3");
                game.Step("A", "1,3");
                Assert.Equal("Orange", game.Send(Controller + "map.Tile.1,3.ColorChangeColor"));
                Assert.Equal("44", game.Send(Controller + "map.SpriteMap.TileImage.1,3"));
                Assert.Equal("Pit", game.Send(Controller + "map.Tile.3,3.Type"));
                Assert.Equal("0", game.Send(Controller + "map.SpriteMap.tileVisibilityChangeTo.3,3"));

                // purple: it fades in and is a floor
                game.Step("Right", "2,3");
                game.Step("Left", "1,3");
                Assert.Equal("Purple", game.Send(Controller + "map.Tile.1,3.ColorChangeColor"));
                Assert.Equal("45", game.Send(Controller + "map.SpriteMap.TileImage.1,3"));
                Assert.Equal("Floor", game.Send(Controller + "map.Tile.3,3.Type"));
                Assert.Equal("1", game.Send(Controller + "map.SpriteMap.tileVisibilityChangeTo.3,3"));

                // the fading floor shows one step left, and gives way the third time the hero leaves it
                game.Step("Right", "2,3");
                Assert.Equal("36", game.Send(Controller + "map.SpriteMap.TileImage.2,3"));
                game.Step("Right", "3,3");
                Assert.Equal("Pit", game.Send(Controller + "map.Tile.2,3.Type"));
                Assert.Equal("0", game.Send(Controller + "map.SpriteMap.tileVisibilityChangeTo.2,3"));
                game.Step("Right", "4,3");
                game.Press("Right");
                game.WaitFor("done Dungeon 05 - Level 01", d => d == "True");
            }
        }

        [Fact]
        public void DjinnsBoltFliesLeftATileATurnAndKillsTheHeroItReaches()
        {
            using (GameSession game = GameSession.Room(5, 10))
            {
                Assert.Equal("13,5", game.Send("avatar"));
                // No bolts are in flight before the first turn.
                Assert.Equal("", Bolts(game));
                game.Step("A", "13,5");
                Assert.Equal("15,5", Bolts(game));
                game.Step("A", "13,5");
                // One turn later the first bolt has moved a tile left and two new bolts start at
                // column 15.
                Assert.Equal("14,5 15,7 15,9", Bolts(game));
                game.Press("A");
                game.WaitForActive("EnigmaDungeonsDeath");
                Assert.Equal("13,5", game.Send("avatar"));
                // Only the leading bolts are checked, so any further bolts in flight do not fail
                // the test.
                Assert.StartsWith("13,5 14,7 14,9", Bolts(game));
            }
        }

        [Fact]
        public void SwitchesPressedTheDjinnGoesAndTheCrystalsTileLeadsToTheWorldMap()
        {
            using (GameSession game = GameSession.Room(5, 10))
            {
                // across the bolts' way, then the statues onto the switches
                string[] moves = { "Up", "Right", "Right", "Right", "Down", "Right", "Right", "Right", "Up", "Down" };
                string[] tiles = { "13,4", "14,4", "15,4", "16,4", "16,5", "17,5", "18,5", "19,5", "19,4", "19,5" };
                for (int i = 0; i < moves.Length; i++) game.Step(moves[i], tiles[i]);
                Assert.Equal("Pit", game.Send(Controller + "map.Tile.20,5.Type"));
                // With one switch still up, the way on stays a pit and the boss lives.
                Assert.Equal("True", game.Send("object Boss05 Alive"));

                // Pushing the last statue onto its switch opens the floor and ends the boss in the
                // same step.
                game.Step("Down", "19,6");
                Assert.Equal("Floor", game.Send(Controller + "map.Tile.20,5.Type"));
                Assert.Equal("False", game.Send("object Boss05 Alive"));
                game.Step("Up", "19,5");
                // the djinn shoots no more
                Assert.DoesNotContain("15,", Bolts(game));
                game.Press("Right");
                game.PassTheEnding("Level05-10Dialogue");
                Assert.Equal("True", game.Send("done Dungeon 05 - Level 10"));
            }
        }

        // The tiles of the bolts in flight, in order
        static string Bolts(GameSession game)
        {
            var bolts = new List<string>();
            int count = int.Parse(game.Send(Controller + "occupants.Count"));
            // Every occupant is read by index, one query per member. Only those both flying and
            // alive count, so dead bolts left in the list are ignored.
            for (int i = 0; i < count; i++)
                if (game.Send(Controller + "occupants." + i + ".Flying") == "True" && game.Send(Controller + "occupants." + i + ".Alive") == "True")
                    bolts.Add(game.Send(Controller + "occupants." + i + ".MapPosition"));
            // The sort is by string, not by coordinates: "9,5" sorts after "15,5".
            bolts.Sort();
            return string.Join(" ", bolts);
        }
    }
}
