// Start of the game for a player without a gamepad: it creates the real game, attaches the virtual
// controller (VirtualGamePad) and presses its buttons as standard input names them, one a line:
// A, B, X, Y, Back, Start, Up, Down, Left, Right, LeftShoulder, RightShoulder, LeftStick, RightStick.
using System;
using System.Threading;
using VirtualPad;

namespace PadStart
{
    static class Program
    {
        static void Main(string[] args)
        {
            using (GameName.Game game = new GameName.Game())
            {
                VirtualGamePad.Attach();
                Thread input = new Thread(() =>
                {
                    string line;
                    while ((line = Console.ReadLine()) != null)
                    {
                        string name = line.Trim();
                        if (!VirtualGamePad.IsButton(name)) { Console.WriteLine("No such button: " + name); continue; }
                        // held for 100 ms, then released for 100 ms: the game compares one update with the last
                        VirtualGamePad.SetButton(name, true);
                        Thread.Sleep(100);
                        VirtualGamePad.SetButton(name, false);
                        Thread.Sleep(100);
                    }
                });
                input.IsBackground = true;
                input.Start();
                game.Run();
            }
        }
    }
}
