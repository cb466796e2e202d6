/*
 * Runs the real game with the virtual pad attached and serves commands from standard input, one
 * line each. A background thread reads the lines. It presses and releases button names itself and
 * answers "ok". Every other line goes into a queue. The Commands component drains that queue in
 * its Update, on the game's thread, and answers each query there. Every reply is written as "> "
 * plus the text, which is how GameSession tells replies apart from the game's other output. When
 * input ends, "exit" is queued and the game closes.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using MRPG;
using MRPG.GUI;
using MRPG.RoguePuzzle;
using VirtualPad;

namespace EnigmaDungeons.Tests
{
    // Test helper: run as `dotnet Tests.dll host`, it starts the real game with the virtual pad and answers
    // one line a command on standard input: a button name presses that button; the other commands read the
    // game's state on the game's own thread.
    public static class GameHost
    {
        public static void Main(string[] args)
        {
            // the purchased game is reached only here, by a test's own call
            if (args.Contains("purchased")) Microsoft.Xna.Framework.GamerServices.Guide.SimulateTrialMode = false;
            using (GameName.Game game = new GameName.Game())
            {
                VirtualGamePad.Attach();
                // As a game component, its Update runs on the game's thread once per update, where
                // the game's static state can be read.
                game.Components.Add(new Commands(game));
                game.Run();
            }
        }

        class Commands : GameComponent
        {
            /// <summary>
            /// The input thread adds to this queue and Update takes from it; BlockingCollection
            /// lets both threads use it at once.
            /// </summary>
            readonly BlockingCollection<string> queries = new BlockingCollection<string>();

            public Commands(Game game) : base(game)
            {
                Thread input = new Thread(() =>
                {
                    string line;
                    while ((line = Console.ReadLine()) != null)
                    {
                        string[] words = line.Split(' ');
                        if (VirtualGamePad.IsButton(words[0]))
                        {
                            VirtualGamePad.SetButton(words[0], true);
                            // An optional second word is the hold time in milliseconds: "A 500"
                            // holds A for 500 ms, then releases it for 100 ms. This keeps the
                            // press and the release in separate updates.
                            Thread.Sleep(words.Length > 1 ? int.Parse(words[1]) : 100);
                            VirtualGamePad.SetButton(words[0], false);
                            Thread.Sleep(100);
                            Reply("ok");
                        }
                        else queries.Add(line);
                    }
                    // Input ends when the parent closes standard input; queuing "exit" then ends
                    // the game.
                    queries.Add("exit");
                });
                input.IsBackground = true;
                input.Start();
            }

            static void Reply(string text)
            {
                // Both threads reply, so the lock keeps one reply line from interleaving with
                // another.
                lock (Console.Out) { Console.WriteLine("> " + text); Console.Out.Flush(); }
            }

            static Scene SceneNamed(string name)
            {
                // Returns null for an unknown name; the caller then throws, and that becomes an
                // "error" reply.
                return GameManager.Scenes.FirstOrDefault(s => s.Name == name);
            }

            public override void Update(GameTime gameTime)
            {
                string query;
                // TryTake never blocks, so an update never waits for input; all pending queries
                // are answered in the same update.
                while (queries.TryTake(out query))
                {
                    // At most two parts, so the argument keeps its spaces: "object Boss05 Alive"
                    // gives "object" and "Boss05 Alive".
                    string[] words = query.Split(new[] { ' ' }, 2);
                    string arg = words.Length > 1 ? words[1] : "";
                    string answer;
                    // Any exception becomes an "error Type: message" reply, so the test still gets
                    // an answer and the game keeps running.
                    try { answer = Answer(words[0], arg); }
                    catch (Exception e) { answer = "error " + e.GetType().Name + ": " + e.Message; }
                    Reply(answer);
                }
            }

            string Answer(string command, string arg)
            {
                switch (command)
                {
                    case "active":
                        // Joined with "|", which WaitForActive and IsActive split on.
                        return string.Join("|", PlayerManager.PlayerAlpha.ActiveScenes.Select(s => s == null ? "null" : s.Name));
                    case "scenes":
                        return string.Join("|", GameManager.Scenes.Select(s => s.Name));
                    case "menu":
                        return SceneNamed(arg).SceneObjects.OfType<GameMenu>().First(m => m.Active).CurrentSelection.ToString();
                    case "nodecursor":
                        NodeMenuCursor cursor = SceneNamed(arg).SceneObjects.OfType<NodeMenu>().First().Cursor;
                        return cursor.Position.X + "," + cursor.Position.Y;
                    case "avatar":
                        RoguePuzzleAvatar avatar = (RoguePuzzleAvatar)GameManager.SearchForFirstObjectName("PlayerAvatar");
                        return avatar.MapPosition.X + "," + avatar.MapPosition.Y;
                    case "done":
                        return ((Contingent)GameManager.SearchDataByName(arg)).Is().ToString();
                    case "setdone":
                        ((Contingent)GameManager.SearchDataByName(arg)).cBool = true;
                        return "ok";
                    case "debug":
                        return GameManager.DebugReference.DisplayDebugInformation.ToString();
                    case "object":
                        // object <name> [member.path]: an object of the active game, found by name as the game finds it
                        string[] parts = arg.Split(' ');
                        object found = GameManager.SearchForFirstObjectName(parts[0]);
                        // "object RoguePuzzleController occupants.1.MapPosition" finds the
                        // controller, follows the path, and Describe turns the position into
                        // "5,1".
                        return Describe(parts.Length > 1 ? Read(found, parts[1]) : found);
                    case "settings":
                        return AudioManager.UserSoundEffectVolume + "," + AudioManager.UserMusicVolume + ","
                            + GameProperties.GameSpeed + "," + GameProperties.GameHelp;
                    case "stick":
                        float[] xy = arg.Split(' ').Select(float.Parse).ToArray();
                        VirtualGamePad.SetLeftStick(xy[0], xy[1]);
                        return "ok";
                    case "exit":
                        Game.Exit();
                        return "ok";
                    default:
                        return "error unknown command " + command;
                }
            }

            const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

            // Follows a path of fields and properties from an object.
            static object Read(object from, string path)
            {
                foreach (string name in path.Split('.'))
                {
                    // a number, or numbers joined by commas, indexes a list or an array
                    if (char.IsDigit(name[0]))
                    {
                        int[] index = name.Split(',').Select(int.Parse).ToArray();
                        // On an array, "1,3" is a two-dimensional index [1,3]; on a list, only the
                        // first number is used.
                        from = from is Array ? ((Array)from).GetValue(index) : ((System.Collections.IList)from)[index[0]];
                        continue;
                    }
                    FieldInfo field = from.GetType().GetField(name, Members);
                    // A field is tried before a property of the same name, and both public and
                    // non-public members are searched.
                    from = field != null ? field.GetValue(from) : from.GetType().GetProperty(name, Members).GetValue(from);
                }
                return from;
            }

            static string Describe(object value)
            {
                if (value == null) return "null";
                // Vectors are written as "x,y", the same form the avatar command answers with.
                if (value is IVector2) return ((IVector2)value).X + "," + ((IVector2)value).Y;
                if (value is Vector2) return ((Vector2)value).X + "," + ((Vector2)value).Y;
                return value.ToString();
            }
        }
    }
}
