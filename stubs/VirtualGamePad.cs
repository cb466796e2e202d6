// Stand-in for an Xbox 360 controller where none is plugged in: a virtual game controller attached
// through SDL2's virtual joystick, in the game's own process and in the same libSDL2 that MonoGame
// loaded, so that MonoGame's GamePad.GetState(PlayerIndex.One) sees its buttons and stick.
// Attach it after the Game has been constructed (MonoGame starts SDL there).
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework.Input;

namespace VirtualPad
{
    public static class VirtualGamePad
    {
        // SDL's automatic game-controller mapping for a virtual joystick of 15 buttons and 6 axes
        static readonly string[] buttonNames = { "A", "B", "X", "Y", "Back", "Guide", "Start", "LeftStick", "RightStick",
            "LeftShoulder", "RightShoulder", "Up", "Down", "Left", "Right" };
        const int JoystickTypeGameController = 1;

        static IntPtr joystick;

        static VirtualGamePad()
        {
            NativeLibrary.SetDllImportResolver(typeof(VirtualGamePad).Assembly, (name, assembly, path) =>
            {
                // MonoGame keeps the handle of the libSDL2 it loaded in its internal class Sdl
                Type sdl = typeof(GamePad).Assembly.GetType("Sdl");
                return (IntPtr)sdl.GetField("NativeLibrary", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).GetValue(null);
            });
        }

        [DllImport("SDL2")] static extern int SDL_JoystickAttachVirtual(int type, int naxes, int nbuttons, int nhats);
        [DllImport("SDL2")] static extern IntPtr SDL_JoystickOpen(int deviceIndex);
        [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("SDL2")] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        public static void Attach()
        {
            int device = SDL_JoystickAttachVirtual(JoystickTypeGameController, 6, buttonNames.Length, 0);
            if (device < 0) throw new InvalidOperationException("SDL could not attach a virtual game controller");
            joystick = SDL_JoystickOpen(device);
        }

        public static bool IsButton(string name)
        {
            return Array.IndexOf(buttonNames, name) >= 0;
        }

        /// Sets a button (A, B, X, Y, Back, Guide, Start, LeftStick, RightStick, LeftShoulder, RightShoulder,
        /// or the D-pad's Up, Down, Left, Right) down or up.
        public static void SetButton(string name, bool down)
        {
            int button = Array.IndexOf(buttonNames, name);
            if (button < 0) throw new ArgumentException("No such button: " + name);
            SDL_JoystickSetVirtualButton(joystick, button, (byte)(down ? 1 : 0));
        }

        /// Sets the left thumbstick, each axis from -1 to 1; y grows upward, as in XNA.
        public static void SetLeftStick(float x, float y)
        {
            SDL_JoystickSetVirtualAxis(joystick, 0, (short)(x * short.MaxValue));
            SDL_JoystickSetVirtualAxis(joystick, 1, (short)(-y * short.MaxValue));
        }
    }
}
