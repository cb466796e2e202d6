/*
 * Plays single rooms through a GameSession: walking, pushing statues, ice, vines, crumbling floor,
 * colour tiles, deaths, and the pause menu. Step presses a direction and checks the tile reached.
 * Room fields are read through the RoguePuzzleController object, and deaths and menus are seen
 * through WaitForActive on their scenes.
 */
using System;
using System.Threading;
using Xunit;

namespace EnigmaDungeons.Tests
{
    // Playing a room, pausing and dying, driven as a player drives them. The rooms are the ones CreateLevel builds:
    // 9x7, the hero at (1,3), the exit at (7,3), the dungeon's element at (4,4).
    public class PlayTests
    {
        /// <summary>
        /// Prefix for queries on the room's controller object.
        /// </summary>
        const string Controller = "object RoguePuzzleController ";

        [Fact]
        public void HeroWalksWithThePadTheStickAndTheArrowKeysAndPushesTheStatueUpToTheWall()
        {
            using (GameSession game = GameSession.TrialFirstRoom())
            {
                Assert.Equal("1,3", game.Send("avatar"));
                game.Step("Down", "1,4");
                // The stick is held right for 100 ms and then centred. TurnEnds waits for the
                // move, and the hero ends one tile to the right.
                game.Send("stick 1 0");
                Thread.Sleep(100);
                game.Send("stick 0 0");
                game.TurnEnds();
                Assert.Equal("2,4", game.Send("avatar"));
                game.Key("Right");
                game.TurnEnds();
                Assert.Equal("3,4", game.Send("avatar"));

                // the red statue (occupant 1) goes ahead of the hero until the wall holds it, and it holds the hero
                Assert.Equal("4,4", game.Send(Controller + "occupants.1.MapPosition"));
                game.Step("Right", "4,4");
                Assert.Equal("5,4", game.Send(Controller + "occupants.1.MapPosition"));
                game.Step("Right", "5,4");
                // The second Right at (6,4) expects the hero to stay put: the statue is already
                // against the wall at (7,4), so neither of them moves.
                game.Step("Right", "6,4");
                game.Step("Right", "6,4");
                Assert.Equal("7,4", game.Send(Controller + "occupants.1.MapPosition"));
            }
        }

        [Fact]
        public void IceCarriesTheHeroOnToTheFloorInOneTurnAndTheRoomLeadsToItsExit()
        {
            using (GameSession game = GameSession.Room(3, 1))
            {
                game.Step("Right", "2,3");
                game.Step("Right", "3,3");
                // The move count is taken before stepping onto the ice. The slide from (3,3) to
                // (5,3) adds one entry, so it takes a single turn.
                string turns = game.Send(Controller + "MovementSolveCode.Count");
                game.Step("Right", "5,3");
                Assert.Equal(int.Parse(turns) + 1, int.Parse(game.Send(Controller + "MovementSolveCode.Count")));
                game.Step("Right", "6,3");
                game.Press("Right");
                game.WaitFor("avatar", a => a == "7,3");
            }
        }

        [Fact]
        public void VineHoldsTheHeroForATurnAndTheCrumblingFloorGivesWayToAPitThatKills()
        {
            using (GameSession game = GameSession.Room(2, 1))
            {
                game.Step("Down", "1,4");
                game.Step("Right", "2,4");
                game.Step("Right", "3,4");
                game.Step("Right", "4,4");
                // The last two entries are "Right" and then "Vine", so the vine's hold is recorded
                // as a turn of its own after the step onto it.
                int turns = int.Parse(game.Send(Controller + "MovementSolveCode.Count"));
                Assert.Equal("Right", game.Send(Controller + "MovementSolveCode." + (turns - 2)));
                Assert.Equal("Vine", game.Send(Controller + "MovementSolveCode." + (turns - 1)));
                Assert.Equal("False", game.Send(Controller + "map.Tile.4,4.VineTripped"));

                // the crumbling floor below the vine cracks when left, and gives way when left again
                game.Step("Down", "4,5");
                game.Step("Right", "5,5");
                // Leaving (4,5) once raises its crumble level to 1 while it stays Crumbling.
                // Leaving it a second time turns it into a pit, and stepping back in brings up the
                // death screen.
                Assert.Equal("1", game.Send(Controller + "map.Tile.4,5.CrumbleLevel"));
                game.Step("Left", "4,5");
                Assert.Equal("Crumbling", game.Send(Controller + "map.Tile.4,5.Type"));
                game.Step("Right", "5,5");
                Assert.Equal("Pit", game.Send(Controller + "map.Tile.4,5.Type"));
                game.Press("Left");
                game.WaitForActive("EnigmaDungeonsDeath");
            }
        }

        [Fact]
        public void ColourTileOfTheTowerGoesRoundItsSixColoursBackToGreen()
        {
            using (GameSession game = GameSession.Room(6, 1))
            {
                // The tile at (6,5) starts Green and turns Red when first stepped on. Each return
                // from (7,5) then moves it on by one colour, through Blue, Yellow, Orange and
                // Purple, back to Green. Its sprite index changes along with the colour.
                Assert.Equal("Green", game.Send(Controller + "map.Tile.6,5.ColorChangeColor"));
                game.Step("Down", "1,4");
                game.Step("Down", "1,5");
                for (int x = 2; x <= 6; x++) game.Step("Right", x + ",5");
                Assert.Equal("Red", game.Send(Controller + "map.Tile.6,5.ColorChangeColor"));
                Assert.Equal("57", game.Send(Controller + "map.SpriteMap.TileImage.6,5"));
                foreach (string colour in new[] { "Blue", "Yellow", "Orange", "Purple", "Green" })
                {
                    game.Step("Right", "7,5");
                    game.Step("Left", "6,5");
                    Assert.Equal(colour, game.Send(Controller + "map.Tile.6,5.ColorChangeColor"));
                }
                Assert.Equal("56", game.Send(Controller + "map.SpriteMap.TileImage.6,5"));
            }
        }

        [Fact]
        public void TrollShockwaveSparesRowOneAndKillsBelowItEveryThirdTurn()
        {
            using (GameSession game = GameSession.Room(2, 10))
            {
                // The hero starts at (1,1), so Room(2,10) loads the troll's room rather than a
                // CreateLevel room. The fourth move, to (4,2), ends on the death screen with the
                // hero still at that tile.
                Assert.Equal("1,1", game.Send("avatar"));
                game.Step("Right", "2,1");
                game.Step("Down", "2,2");
                game.Step("Right", "3,2");
                game.Press("Right");
                game.WaitForActive("EnigmaDungeonsDeath");
                Assert.Equal("4,2", game.Send("avatar"));
            }
        }

        [Fact]
        public void StepIntoTheChasmOfTheWitchsRoomWhereNoFloorIsKills()
        {
            using (GameSession game = GameSession.Room(6, 10))
            {
                // At this turn no floor is under (18,3), so the step down leaves the hero there
                // and the death screen appears.
                game.Step("Down", "18,2");
                game.Press("Down");
                game.WaitForActive("EnigmaDungeonsDeath");
                Assert.Equal("18,3", game.Send("avatar"));
            }
        }

        [Fact]
        public void PauseMenuKeepsTheRoomChangesTheSettingsRestartsTheRoomAndExitsToTheRoomSelect()
        {
            using (GameSession game = GameSession.TrialFirstRoom())
            {
                game.Step("Down", "1,4");
                game.Step("Right", "2,4");
                game.Step("Right", "3,4");
                game.Step("Right", "4,4");
                // While paused, the room scene is inactive and the pad drives the menu, so the
                // presses below change settings but not the hero's tile.
                game.Press("Start");
                game.WaitForActive("EnigmaDungeonsPauseMenu");
                Assert.False(game.IsActive("EnigmaDungeonsLevel01-01"));

                // music, sound effects, game speed, help; the hero stays put while the menu takes the pad
                Assert.Equal("80,80,3,True", game.Send("settings"));
                game.Press("Down", "Right", "Down", "Left", "Down", "Right", "Down", "A");
                Assert.Equal("75,85,4,False", game.Send("settings"));
                Assert.Equal("4,4", game.Send("avatar"));

                // Entry 0 resumes the room as it was left: the statue is still at (5,4).
                game.Press("Up", "Up", "Up", "Up");
                Assert.Equal("0", game.Send("menu EnigmaDungeonsPauseMenu"));
                game.Press("A");
                game.WaitForActive("EnigmaDungeonsLevel01-01");
                Assert.Equal("5,4", game.Send(Controller + "occupants.1.MapPosition"));
                game.Step("Right", "5,4");

                game.Press("Start");
                game.WaitForActive("EnigmaDungeonsPauseMenu");
                game.Press("Down", "Down", "Down", "Down", "Down");
                Assert.Equal("5", game.Send("menu EnigmaDungeonsPauseMenu"));
                // Entry 5 restarts the room: its opening dialogue plays again, and the hero and
                // statue are back at (1,3) and (4,4).
                game.Press("A");
                game.PassTheDialogue("01-01");
                Assert.Equal("1,3", game.Send("avatar"));
                Assert.Equal("4,4", game.Send(Controller + "occupants.1.MapPosition"));

                game.Press("Start");
                game.WaitForActive("EnigmaDungeonsPauseMenu");
                game.Press("Down", "Down", "Down", "Down", "Down", "Down");
                Assert.Equal("6", game.Send("menu EnigmaDungeonsPauseMenu"));
                game.Press("A");
                game.WaitForActive("Dungeon01");
                // Entry 6 returns to the room select. The raw "scenes" reply is checked as a
                // substring, so no loaded scene name may contain the room's name.
                Assert.DoesNotContain("EnigmaDungeonsLevel01-01", game.Send("scenes"));
            }
        }

        [Fact]
        public void DyingInTheFlamesShowsTheDeathScreenAndAStartsTheRoomAgain()
        {
            using (GameSession game = GameSession.Room(4, 1))
            {
                // the x pillar pushed onto the ignition point lights the disc below it
                game.Step("Down", "4,2");
                game.Step("Left", "3,2");
                game.Step("Left", "2,2");
                game.Step("Down", "2,3");
                game.Step("Down", "2,4");
                game.Step("Right", "3,4");
                game.Press("Right");
                game.WaitForActive("EnigmaDungeonsDeath");
                Assert.False(game.IsActive("EnigmaDungeonsLevel04-01"));
                // A on the death screen restarts the room with its opening dialogue, and the hero
                // is back at (4,1), the start tile. The step to (5,1) shows control has returned.
                game.Press("A");
                game.PassTheDialogue("04-01");
                Assert.Equal("4,1", game.Send("avatar"));
                game.Step("Right", "5,1");
            }
        }
    }
}
