// Stand-in for the Xbox services (Microsoft.Xna.Framework.GamerServices), which MonoGame does not have.
// Only the members the game calls. Player One is signed in as a local profile, the others are not.
// The game is a trial: nothing here completes a purchase, and only a test's own call may switch the trial off.
using System;
using System.Collections.Generic;
using System.IO;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }
    }

    public enum MessageBoxIcon { None, Error }

    public static class Guide
    {
        // XNA's own switch for trying the trial; true unless a test sets it.
        public static bool SimulateTrialMode { get; set; } = true;
        public static bool IsTrialMode { get { return SimulateTrialMode; } }
        public static bool IsVisible { get { return false; } }

        // Reached only when no gamer is signed in; there is no sign-in pane on this machine.
        public static void ShowSignIn(int paneCount, bool onlineOnly) { }

        // The profile is not on LIVE: the marketplace never completes a purchase.
        public static void ShowMarketplace(PlayerIndex player) { }

        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons,
            int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + ": " + text);
            return null;
        }
    }

    public class Gamer
    {
        public static readonly SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
        public string Gamertag { get; protected set; }
    }

    public class GamerPrivileges
    {
        public bool AllowPurchaseContent { get { return false; } }
    }

    public class GamerProfile
    {
        public Stream GetGamerPicture() { return new MemoryStream(); }
    }

    public class SignedInGamer : Gamer
    {
        public SignedInGamer(string gamertag) { Gamertag = gamertag; }
        public bool IsSignedInToLive { get { return false; } }
        public GamerPrivileges Privileges { get; } = new GamerPrivileges();
        public GamerProfile GetProfile() { return new GamerProfile(); }
    }

    public class SignedInGamerCollection
    {
        readonly SignedInGamer playerOne = new SignedInGamer(Environment.UserName);

        public SignedInGamer this[PlayerIndex index] { get { return index == PlayerIndex.One ? playerOne : null; } }
        public SignedInGamer this[int index] { get { return this[(PlayerIndex)index]; } }
    }
}
