using System.Collections.Generic;
using Xunit;

namespace EnigmaDungeons.Tests
{
    // Room 01-10, the hydra's: each of its eight switches fires its arrows at it when a statue presses it, and the
    // eighth opens the false floor at (6,2), the way to the closing dialogue.
    public class HydraRoomTests
    {
        const string Controller = "object RoguePuzzleController ";

        // From the hero's tile (1,6) the eight pushes, each statue onto its switch from a side its arrows do not
        // come from, to (4,3); then to (5,2), beside the gate.
        internal const string Solution = "DDDR" + "UURR" + "DRD" + "RDRRDR" + "ULU" + "LUUUR" + "LLLLUL" + "UUURD";
        internal const string ToTheGate = "RU";

        // Walks the moves one turn each, the hero taking one step a move, and returns the tile reached.
        internal static string Walk(GameSession game, string moves, int x, int y)
        {
            foreach (char move in moves)
            {
                // Any other letter moves neither coordinate.
                x += move == 'R' ? 1 : move == 'L' ? -1 : 0;
                y += move == 'D' ? 1 : move == 'U' ? -1 : 0;
                // Step checks the hero's tile, so a push that fails to move its statue fails the
                // walk.
                game.Step(move == 'R' ? "Right" : move == 'L' ? "Left" : move == 'D' ? "Down" : "Up", x + "," + y);
            }
            return x + "," + y;
        }

        // The tiles where the room's arrows are, flying or fallen.
        static List<string> Arrows(GameSession game)
        {
            List<string> arrows = new List<string>();
            int count = int.Parse(game.Send(Controller + "occupants.Count"));
            for (int i = 0; i < count; i++)
                if (game.Send(Controller + "occupants." + i + ".Type") == "Arrow")
                    arrows.Add(game.Send(Controller + "occupants." + i + ".MapPosition"));
            // Sorted as strings, not numbers: "10,2" comes before "3,5".
            arrows.Sort();
            return arrows;
        }

        [Fact]
        public void SwitchesFireTheirArrowsAndTheEighthOpensTheWayToTheClosingDialogue()
        {
            using (GameSession game = GameSession.Room(1, 10))
            {
                // DDD takes the hero from (1,6) to (1,9), with no switch pressed yet.
                Walk(game, Solution.Substring(0, 3), 1, 6);
                Assert.Empty(Arrows(game));

                // the statue pushed onto (3,9) fires the arrows of the top wall and the right wall: they fly down
                // column 3 and left along row 9 until a statue stops them, the hero beside the switch untouched
                Walk(game, "R", 1, 9);
                Assert.Equal(new List<string> { "3,5", "8,9" }, Arrows(game));
                // The false floor stays a pit until the eighth switch.
                Assert.Equal("Pit", game.Send(Controller + "map.Tile.6,2.Type"));

                // Moves 4 to 34 of the solution take the hero from (2,9) to (4,2). The last move,
                // D, is left for the check on (6,2).
                Walk(game, Solution.Substring(4, Solution.Length - 5), 2, 9);
                Assert.Equal("Pit", game.Send(Controller + "map.Tile.6,2.Type"));
                Walk(game, "D", 4, 2);
                Assert.Equal("Floor", game.Send(Controller + "map.Tile.6,2.Type"));
                Walk(game, ToTheGate, 4, 3);
                // Pressed, not stepped: the room closes onto its dialogue and leaves no tile to
                // read.
                game.Press("Right");
                game.WaitForActive("Level01-10Dialogue");
                // While the closing dialogue shows, the room's scene is no longer active.
                Assert.DoesNotContain("EnigmaDungeonsLevel01-10", game.Send("active").Split('|'));
                game.PassTheEnding("Level01-10Dialogue");
                Assert.Equal("True", game.Send("done Dungeon 01 - Level 10"));
            }
        }
    }
}
