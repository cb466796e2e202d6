using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace EnigmaDungeons.Tests
{
    // Test helper: the real game in a process of its own (GameHost), with its own save folder,
    // driven through the virtual pad and the keyboard of the X display, as a player drives it.
    public sealed class GameSession : IDisposable
    {
        readonly Process process;
        readonly BlockingCollection<string> replies = new BlockingCollection<string>();
        public readonly List<string> Output = new List<string>();
        public readonly string SaveFolder;

        public GameSession(string saveFolder = null, bool purchased = false)
        {
            SaveFolder = saveFolder ?? NewSaveFolder();
            ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + typeof(GameHost).Assembly.Location + "\" host" + (purchased ? " purchased" : ""))
            {
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                UseShellExecute = false,
                WorkingDirectory = AppContext.BaseDirectory,
            };
            start.Environment["ENIGMA_DUNGEONS_SAVE_DIR"] = SaveFolder;
            start.Environment["ALSOFT_DRIVERS"] = "null";
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) start.Environment["DISPLAY"] = ":99";
            process = Process.Start(start);
            process.OutputDataReceived += (s, e) =>
            {
                if (e.Data == null) return;
                if (e.Data.StartsWith("> ")) replies.Add(e.Data.Substring(2));
                else lock (Output) Output.Add(e.Data);
            };
            process.BeginOutputReadLine();
        }

        public static string NewSaveFolder()
        {
            return Path.Combine(Path.GetTempPath(), "ed-game-" + Guid.NewGuid().ToString("N"));
        }

        // A save folder whose game save has the first `levelsDone` of the 60 levels done, in the game's order.
        public static string SavedGame(int levelsDone)
        {
            string folder = NewSaveFolder();
            Directory.CreateDirectory(Path.Combine(folder, "EnigmaDungeonsSaveData"));
            string[] lines = new string[60];
            for (int i = 0; i < 60; i++) lines[i] = (i < levelsDone).ToString();
            File.WriteAllLines(Path.Combine(folder, "EnigmaDungeonsSaveData", "EnigmaDungeonsGame"), lines);
            return folder;
        }

        // From the title screen to the main menu.
        public void PressStart()
        {
            WaitForActive("EnigmaDungeonsMainMenu");
            // held: the game's first frames can be long enough to miss a short press
            Press("A 500");
            WaitFor("menu EnigmaDungeonsMainMenu", m => !m.StartsWith("error"));
        }

        public string Send(string command)
        {
            process.StandardInput.WriteLine(command);
            process.StandardInput.Flush();
            string reply;
            Stopwatch clock = Stopwatch.StartNew();
            while (!replies.TryTake(out reply, 100))
            {
                if (process.HasExited) return "exited";
                Assert.True(clock.Elapsed.TotalSeconds < 30, "no answer to " + command);
            }
            return reply;
        }

        public void Press(params string[] buttons)
        {
            foreach (string button in buttons) Assert.Equal("ok", Send(button));
        }

        // Polls a query until its answer satisfies the condition; returns the last answer.
        public string WaitFor(string query, Func<string, bool> condition, int seconds = 30)
        {
            Stopwatch clock = Stopwatch.StartNew();
            string answer = Send(query);
            while (!condition(answer) && clock.Elapsed.TotalSeconds < seconds)
            {
                Thread.Sleep(100);
                answer = Send(query);
            }
            Assert.True(condition(answer), query + " answered " + answer);
            return answer;
        }

        public void WaitForActive(string scene)
        {
            WaitFor("active", a => Array.IndexOf(a.Split('|'), scene) >= 0);
        }

        const string Controller = "object RoguePuzzleController ";

        public bool IsActive(string scene)
        {
            return Array.IndexOf(Send("active").Split('|'), scene) >= 0;
        }

        // Trial: the main menu's Start, the intro, then room 01-01 past its opening dialogue.
        public static GameSession TrialFirstRoom()
        {
            GameSession game = new GameSession();
            game.PressStart();
            game.Press("A");
            game.WaitForActive("IntroductionDialogue");
            game.AdvanceUntilGone("IntroductionDialogue");
            game.PassTheDialogue("01-01");
            return game;
        }

        // Purchased, dungeons 1-5 and rooms 1-9 of dungeon 6 done: Continue, the world map, the dungeon's room select,
        // then its room 1 to 5 or 10 past the opening dialogue (the room select's links turn as dungeon 06's do).
        public static GameSession Room(int dungeon, int level)
        {
            GameSession game = new GameSession(SavedGame(59), purchased: true);
            game.PressStart();
            game.Press("A");
            game.WaitForActive("WorldMap");
            for (int i = 1; i < dungeon; i++) game.Press("Down");
            game.Press("A");
            game.WaitForActive("Dungeon0" + dungeon);
            game.Press(level == 10 ? new[] { "Left", "Left", "Down", "Down", "Down", "Right", "Right", "Up", "Left" }
                : new[] { "Left", "Left", "Down", "Down" }[..(level - 1)]);
            game.Press("A");
            game.PassTheDialogue("0" + dungeon + "-" + level.ToString("00"), dungeon == 3 && level == 10 ? "Level03-01Dialogue" : null);
            return game;
        }

        // Presses A, line after line, until the dialogue's scene is gone; returns the presses. A loaded machine writes
        // the lines slowly, and takes more presses.
        public int AdvanceUntilGone(string dialogue)
        {
            int presses = 0;
            for (; presses < 400 && IsActive(dialogue); presses++) Press("A");
            Assert.False(IsActive(dialogue), dialogue + " is still shown");
            return presses;
        }

        // The ending dialogue of a dungeon's last room, passed with A, closes the dungeon onto the world map.
        public void PassTheEnding(string dialogue)
        {
            WaitForActive(dialogue);
            AdvanceUntilGone(dialogue);
            WaitForActive("WorldMap");
        }

        public void PassTheDialogue(string level, string dialogue = null)
        {
            dialogue = dialogue ?? "Level" + level + "Dialogue";
            WaitForActive(dialogue);
            AdvanceUntilGone(dialogue);
            WaitForActive("EnigmaDungeonsLevel" + level);
            Assert.Equal("0", Send(Controller + "currentProcess"));
        }

        // Waits for the turn to be played out: input allowed again, and no turn forced (as a vine forces one).
        public void TurnEnds()
        {
            WaitFor(Controller + "inputAllowed", a => a == "True");
            WaitFor(Controller + "input", a => a != "Stationary");
        }

        public void Step(string button, string avatar)
        {
            Press(button);
            TurnEnds();
            Assert.Equal(avatar, Send("avatar"));
        }

        // A key of the X display's keyboard, through the X test extension (xdotool).
        public void Key(string key)
        {
            foreach (string action in new[] { "keydown", "keyup" })
            {
                Process.Start("xdotool", action + " " + key).WaitForExit();
                Thread.Sleep(100);
            }
        }

        public bool HasExited(int seconds)
        {
            return process.WaitForExit(seconds * 1000);
        }

        public void Dispose()
        {
            try
            {
                process.StandardInput.WriteLine("exit");
                process.StandardInput.Flush();
            }
            catch (IOException) { }
            if (!process.WaitForExit(10000)) process.Kill(true);
            process.Dispose();
        }
    }
}
