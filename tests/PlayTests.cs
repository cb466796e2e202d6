using System;
using System.Threading;
using Xunit;

namespace EnigmaDungeons.Tests
{
    // Playing a room, pausing and dying, driven as a player drives them. The rooms are the ones CreateLevel builds:
    // 9x7, the hero at (1,3), the exit at (7,3), the dungeon's element at (4,4).
    public class PlayTests
    {
        const string Controller = "object RoguePuzzleController ";

        static bool IsActive(GameSession game, string scene)
        {
            return Array.IndexOf(game.Send("active").Split('|'), scene) >= 0;
        }

        // Trial: the main menu's Start, the intro, then room 01-01 past its opening dialogue.
        static GameSession TrialFirstRoom()
        {
            GameSession game = new GameSession();
            game.PressStart();
            game.Press("A");
            game.WaitForActive("IntroductionDialogue");
            for (int i = 0; i < 80 && !IsActive(game, "Level01-01Dialogue"); i++) game.Press("A");
            PassTheDialogue(game, "01-01");
            return game;
        }

        // Purchased, dungeons 1-5 and rooms 1-9 of dungeon 6 done: Continue, the world map, the dungeon's room select,
        // then its first or tenth room past the opening dialogue.
        static GameSession Room(int dungeon, int level)
        {
            GameSession game = new GameSession(GameSession.SavedGame(59), purchased: true);
            game.PressStart();
            game.Press("A");
            game.WaitForActive("WorldMap");
            for (int i = 1; i < dungeon; i++) game.Press("Down");
            game.Press("A");
            game.WaitForActive("Dungeon0" + dungeon);
            if (level == 10) game.Press("Left", "Left", "Down", "Down", "Down", "Right", "Right", "Up", "Left");
            game.Press("A");
            PassTheDialogue(game, "0" + dungeon + "-" + level.ToString("00"));
            return game;
        }

        static void PassTheDialogue(GameSession game, string level)
        {
            game.WaitForActive("Level" + level + "Dialogue");
            for (int i = 0; i < 80 && IsActive(game, "Level" + level + "Dialogue"); i++) game.Press("A");
            game.WaitForActive("EnigmaDungeonsLevel" + level);
            Assert.Equal("0", game.Send(Controller + "currentProcess"));
        }

        // Waits for the turn to be played out: input allowed again, and no turn forced (as a vine forces one).
        static void TurnEnds(GameSession game)
        {
            game.WaitFor(Controller + "inputAllowed", a => a == "True");
            game.WaitFor(Controller + "input", a => a != "Stationary");
        }

        static void Step(GameSession game, string button, string avatar)
        {
            game.Press(button);
            TurnEnds(game);
            Assert.Equal(avatar, game.Send("avatar"));
        }

        [Fact]
        public void HeroWalksWithThePadTheStickAndTheArrowKeysAndPushesTheStatueUpToTheWall()
        {
            using (GameSession game = TrialFirstRoom())
            {
                Assert.Equal("1,3", game.Send("avatar"));
                Step(game, "Down", "1,4");
                game.Send("stick 1 0");
                Thread.Sleep(100);
                game.Send("stick 0 0");
                TurnEnds(game);
                Assert.Equal("2,4", game.Send("avatar"));
                game.Key("Right");
                TurnEnds(game);
                Assert.Equal("3,4", game.Send("avatar"));

                // the red statue (occupant 1) goes ahead of the hero until the wall holds it, and it holds the hero
                Assert.Equal("4,4", game.Send(Controller + "occupants.1.MapPosition"));
                Step(game, "Right", "4,4");
                Assert.Equal("5,4", game.Send(Controller + "occupants.1.MapPosition"));
                Step(game, "Right", "5,4");
                Step(game, "Right", "6,4");
                Step(game, "Right", "6,4");
                Assert.Equal("7,4", game.Send(Controller + "occupants.1.MapPosition"));
            }
        }

        [Fact]
        public void IceCarriesTheHeroOnToTheFloorInOneTurnAndTheRoomLeadsToItsExit()
        {
            using (GameSession game = Room(3, 1))
            {
                Step(game, "Right", "2,3");
                Step(game, "Right", "3,3");
                string turns = game.Send(Controller + "MovementSolveCode.Count");
                Step(game, "Right", "5,3");
                Assert.Equal(int.Parse(turns) + 1, int.Parse(game.Send(Controller + "MovementSolveCode.Count")));
                Step(game, "Right", "6,3");
                game.Press("Right");
                game.WaitFor("avatar", a => a == "7,3");
            }
        }

        [Fact]
        public void VineHoldsTheHeroForATurnAndTheCrumblingFloorGivesWayToAPitThatKills()
        {
            using (GameSession game = Room(2, 1))
            {
                Step(game, "Down", "1,4");
                Step(game, "Right", "2,4");
                Step(game, "Right", "3,4");
                Step(game, "Right", "4,4");
                int turns = int.Parse(game.Send(Controller + "MovementSolveCode.Count"));
                Assert.Equal("Right", game.Send(Controller + "MovementSolveCode." + (turns - 2)));
                Assert.Equal("Vine", game.Send(Controller + "MovementSolveCode." + (turns - 1)));
                Assert.Equal("False", game.Send(Controller + "map.Tile.4,4.VineTripped"));

                // the crumbling floor below the vine cracks when left, and gives way when left again
                Step(game, "Down", "4,5");
                Step(game, "Right", "5,5");
                Assert.Equal("1", game.Send(Controller + "map.Tile.4,5.CrumbleLevel"));
                Step(game, "Left", "4,5");
                Assert.Equal("Crumbling", game.Send(Controller + "map.Tile.4,5.Type"));
                Step(game, "Right", "5,5");
                Assert.Equal("Pit", game.Send(Controller + "map.Tile.4,5.Type"));
                game.Press("Left");
                game.WaitForActive("EnigmaDungeonsDeath");
            }
        }

        [Fact]
        public void ColourTileTakesTheNextOfItsSixColoursEachTimeItIsSteppedOn()
        {
            using (GameSession game = Room(5, 1))
            {
                Assert.Equal("Green", game.Send(Controller + "map.Tile.4,4.ColorChangeColor"));
                Step(game, "Down", "1,4");
                Step(game, "Right", "2,4");
                Step(game, "Right", "3,4");
                Step(game, "Right", "4,4");
                Assert.Equal("Red", game.Send(Controller + "map.Tile.4,4.ColorChangeColor"));
                Assert.Equal("41", game.Send(Controller + "map.SpriteMap.TileImage.4,4"));
                Step(game, "A", "4,4");
                Assert.Equal("Red", game.Send(Controller + "map.Tile.4,4.ColorChangeColor"));
                foreach (string colour in new[] { "Blue", "Yellow", "Orange", "Purple", "Green" })
                {
                    Step(game, "Right", "5,4");
                    Step(game, "Left", "4,4");
                    Assert.Equal(colour, game.Send(Controller + "map.Tile.4,4.ColorChangeColor"));
                }
                Assert.Equal("40", game.Send(Controller + "map.SpriteMap.TileImage.4,4"));
            }
        }

        [Fact]
        public void TrollShockwaveSparesRowOneAndKillsBelowItEveryThirdTurn()
        {
            using (GameSession game = Room(2, 10))
            {
                Assert.Equal("1,1", game.Send("avatar"));
                Step(game, "Right", "2,1");
                Step(game, "Down", "2,2");
                Step(game, "Right", "3,2");
                game.Press("Right");
                game.WaitForActive("EnigmaDungeonsDeath");
                Assert.Equal("4,2", game.Send("avatar"));
            }
        }

        [Fact]
        public void MovingFloorsOfTheLastRoomOfDungeonSixDriftRightATileATurn()
        {
            using (GameSession game = Room(6, 10))
            {
                string tile = Controller + "map.Tile.{0},6.Type";
                Step(game, "Left", "20,1");
                Step(game, "Left", "19,1");
                Assert.Equal("Floor", game.Send(string.Format(tile, 1)));
                Step(game, "Left", "18,1");
                Assert.Equal("Pit", game.Send(string.Format(tile, 1)));
                Assert.Equal("Floor", game.Send(string.Format(tile, 2)));
                Step(game, "Left", "17,1");
                Assert.Equal("Floor", game.Send(string.Format(tile, 1)));
                Assert.Equal("Pit", game.Send(string.Format(tile, 2)));
                Assert.Equal("Floor", game.Send(string.Format(tile, 3)));
            }
        }

        [Fact]
        public void PauseMenuKeepsTheRoomChangesTheSettingsRestartsTheRoomAndExitsToTheRoomSelect()
        {
            using (GameSession game = TrialFirstRoom())
            {
                Step(game, "Down", "1,4");
                Step(game, "Right", "2,4");
                Step(game, "Right", "3,4");
                Step(game, "Right", "4,4");
                game.Press("Start");
                game.WaitForActive("EnigmaDungeonsPauseMenu");
                Assert.False(IsActive(game, "EnigmaDungeonsLevel01-01"));

                // music, sound effects, game speed, help; the hero stays put while the menu takes the pad
                Assert.Equal("80,80,3,True", game.Send("settings"));
                game.Press("Down", "Right", "Down", "Left", "Down", "Right", "Down", "A");
                Assert.Equal("75,85,4,False", game.Send("settings"));
                Assert.Equal("4,4", game.Send("avatar"));

                game.Press("Up", "Up", "Up", "Up");
                Assert.Equal("0", game.Send("menu EnigmaDungeonsPauseMenu"));
                game.Press("A");
                game.WaitForActive("EnigmaDungeonsLevel01-01");
                Assert.Equal("5,4", game.Send(Controller + "occupants.1.MapPosition"));
                Step(game, "Right", "5,4");

                game.Press("Start");
                game.WaitForActive("EnigmaDungeonsPauseMenu");
                game.Press("Down", "Down", "Down", "Down", "Down");
                Assert.Equal("5", game.Send("menu EnigmaDungeonsPauseMenu"));
                game.Press("A");
                PassTheDialogue(game, "01-01");
                Assert.Equal("1,3", game.Send("avatar"));
                Assert.Equal("4,4", game.Send(Controller + "occupants.1.MapPosition"));

                game.Press("Start");
                game.WaitForActive("EnigmaDungeonsPauseMenu");
                game.Press("Down", "Down", "Down", "Down", "Down", "Down");
                Assert.Equal("6", game.Send("menu EnigmaDungeonsPauseMenu"));
                game.Press("A");
                game.WaitForActive("Dungeon01");
                Assert.DoesNotContain("EnigmaDungeonsLevel01-01", game.Send("scenes"));
            }
        }

        [Fact]
        public void DyingInTheFlamesShowsTheDeathScreenAndAStartsTheRoomAgain()
        {
            using (GameSession game = Room(4, 1))
            {
                Step(game, "Down", "1,4");
                Step(game, "Right", "2,4");
                Step(game, "Right", "3,4");
                Step(game, "Right", "3,4");
                Step(game, "Down", "3,5");
                game.Press("Right");
                game.WaitForActive("EnigmaDungeonsDeath");
                Assert.False(IsActive(game, "EnigmaDungeonsLevel04-01"));
                game.Press("A");
                PassTheDialogue(game, "04-01");
                Assert.Equal("1,3", game.Send("avatar"));
                Step(game, "Right", "2,3");
            }
        }
    }
}
