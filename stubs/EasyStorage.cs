// Stand-in for EasyStorage, the third-party XNA save-device library (not on NuGet).
// The device is a folder: $ENIGMA_DUNGEONS_SAVE_DIR, or EnigmaDungeons under the user's data folder;
// each file is kept as <folder>/<container>/<file>. Calls run synchronously.
using System;
using System.IO;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    public delegate void FileAction(Stream stream);

    public enum SaveDeviceEventResponse { Nothing, Prompt, Force }

    public class SaveDeviceEventArgs : EventArgs
    {
        public SaveDeviceEventResponse Response { get; set; }
    }

    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        bool IsBusy { get; }
        bool FileExists(string containerName, string fileName);
        void Load(string containerName, string fileName, FileAction loadAction);
        void SaveAsync(string containerName, string fileName, FileAction saveAction);
        void Delete(string containerName, string fileName);
        void DeleteAsync(string containerName, string fileName);
    }

    public class SaveDevice : IGameComponent, IUpdateable, IAsyncSaveDevice
    {
        bool promptPending;

        public static string Folder
        {
            get
            {
                return Environment.GetEnvironmentVariable("ENIGMA_DUNGEONS_SAVE_DIR")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EnigmaDungeons");
            }
        }

        // A folder is never cancelled nor disconnected; the events are here for the game's handlers.
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;
        public event EventHandler DeviceSelected;
        public event EventHandler<EventArgs> EnabledChanged;
        public event EventHandler<EventArgs> UpdateOrderChanged;

        public bool Enabled { get; set; } = true;
        public int UpdateOrder { get; set; }
        public bool IsReady { get; private set; }
        /// <summary>
        /// Always false in this stub, because every call finishes before it returns. The library's
        /// device reports true while a file operation is still running.
        /// </summary>
        public bool IsBusy { get { return false; } }

        public void Initialize() { }

        public void PromptForDevice() { promptPending = true; }

        // The device is chosen on the next Update after PromptForDevice, as the game subscribes after the call.
        public void Update(GameTime gameTime)
        {
            if (!promptPending) return;
            promptPending = false;
            Directory.CreateDirectory(Folder);
            IsReady = true;
            if (DeviceSelected != null) DeviceSelected(this, EventArgs.Empty);
        }

        static string PathOf(string containerName, string fileName)
        {
            return Path.Combine(Folder, containerName, fileName);
        }

        public bool FileExists(string containerName, string fileName)
        {
            return File.Exists(PathOf(containerName, fileName));
        }

        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            using (FileStream stream = File.OpenRead(PathOf(containerName, fileName)))
                loadAction(stream);
        }

        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            Directory.CreateDirectory(Path.Combine(Folder, containerName));
            using (FileStream stream = File.Create(PathOf(containerName, fileName)))
                saveAction(stream);
        }

        public void Delete(string containerName, string fileName)
        {
            File.Delete(PathOf(containerName, fileName));
        }

        public void DeleteAsync(string containerName, string fileName)
        {
            Delete(containerName, fileName);
        }
    }

    public class PlayerSaveDevice : SaveDevice
    {
        public PlayerIndex Player { get; private set; }

        public PlayerSaveDevice(PlayerIndex player) { Player = player; }
    }
}
