using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using MRPG;
using MRPG.Input;

namespace GameName
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game : Microsoft.Xna.Framework.Game
    {
        #region Fields

        private GraphicsDeviceManager graphics;
        private SpriteBatch spriteBatch;
        private GamerServicesComponent gamerServices;
        /// <summary>
        /// Null until LoadContent creates it. Update and Draw use it without a null check, so they
        /// rely on LoadContent having run first.
        /// </summary>
        public Debug debugConsole;
        /// <summary>
        /// A content manager used to preload content that should not be discarded during scene transitions.
        /// </summary>
        private ContentManager ContentPersistent;
        /// <summary>
        /// Defines the area of the window that the game is drawn to
        /// </summary>
        public readonly Rectangle ScreenRectangle;
        // The default SpriteFont.
        private SpriteFont defaultFont;
        /// <summary>
        /// The default sprite batch used to draw game objects.
        /// </summary>
        public SpriteBatch SpriteBatch
        {
            get { return spriteBatch; }
            set { spriteBatch = value; }
        }
        // The width of the game screen
        private int screenWidth = GameProperties.ScreenWidth;
        /// <summary>
        /// Copied from GameProperties when the game is constructed. Later changes to
        /// GameProperties.ScreenWidth are not seen here.
        /// </summary>
        public int ScreenWidth
        {
            get { return screenWidth; }
        }
        // The height of the game screen
        private int screenHeight = GameProperties.ScreenHeight;
        public int ScreenHeight
        {
            get { return screenHeight; }
        }
        // The default graphics view, set to cover the entire game screen.
        private Viewport defaultView = new Viewport(0, 0, GameProperties.ScreenWidth, GameProperties.ScreenHeight);
        /// <summary>
        /// Starts at 0, so the first queued scene loads on the first eligible Update. After each
        /// load it is reset to 4.
        /// </summary>
        private int loadSceneCount;
        #endregion

        #region Initialization
        /// <summary>
        /// Constructor.
        /// </summary>
        public Game()
        {
            this.IsFixedTimeStep = true;
            // 0.01 s per step gives 100 updates per second. With loadSceneCount reset to 4, queued
            // scenes load at most once every 4 eligible updates, about 40 ms apart.
            this.TargetElapsedTime = TimeSpan.FromSeconds(.01);
            graphics = new GraphicsDeviceManager(this);
            graphics.SynchronizeWithVerticalRetrace = true;
            graphics.PreferredBackBufferWidth = screenWidth;
            graphics.PreferredBackBufferHeight = screenHeight;

            ScreenRectangle = new Rectangle(0, 0, screenWidth, screenHeight);

            // The check keeps a repeated call from toggling back to windowed mode.
            if (!graphics.IsFullScreen) graphics.ToggleFullScreen();
            // GraphicsDevice may not exist yet this early, so the reference is set again in
            // LoadContent.
            GameProperties.SetGrapicsDeviceDeviceReference(this.GraphicsDevice);
            ContentPersistent = new ContentManager(this.Services);

            //Set Game Content Directory.
            Content.RootDirectory = "Content";

            gamerServices = new GamerServicesComponent(this);

            Components.Add(new InputManager(this));
            Components.Add(gamerServices);

            //Send References.
            GameManager.GameReference = this;
            // debugConsole is still null here. LoadContent assigns DebugReference again once the
            // console exists.
            GameManager.DebugReference = debugConsole;

            PlayerManager.InitializePlayers();
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(this.GraphicsDevice);

            debugConsole = new Debug(this.Services, this);
            GameManager.DebugReference = debugConsole;

            defaultFont = Content.Load<SpriteFont>(@"Images\\Default\\fontReport28Shadow");

            GameProperties.SetGrapicsDeviceDeviceReference(this.GraphicsDevice);

            AudioManager.InitializeAudioEngine("Content/Audio/Enigma Dungeons/EnigmaDungeons.xgs",
                                                          "Content/Audio/Enigma Dungeons/EnigmaDungeonsSoundEffectWaveBank.xwb",
                                                          "Content/Audio/Enigma Dungeons/EnigmaDungeonsSoundEffectSoundBank.xsb",
                                                          "Content/Audio/Enigma Dungeons/EnigmaDungeonsMusicWaveBank.xwb",
                                                          "Content/Audio/Enigma Dungeons/EnigmaDungeonsMusicSoundBank.xsb");

            // Called from LoadContent, so the main menu scene exists before the first Update.
            BeginGame();
        }

        protected override void UnloadContent()
        {
            Content.Unload();
        }

        /// <summary>
        /// Calls final methods to get the game running.
        /// </summary>
        public void BeginGame()
        {
            //Load Scene with DataManager.Players
            PlayerManager.SetPlayerActive(PlayerManager.PlayerAlpha, true);
            //Create list to add to scene
            List<Player> players = new List<Player>();
            players.Add(PlayerManager.PlayerAlpha);

            //Create List to spawn player
            List<int> spawnPoints;
            // Holds spawn point 0 for the single player in the list.
            spawnPoints = new List<int> { 0 };

            // A one-step GameTime of 0.01 s, matching TargetElapsedTime, lets gamerServices update
            // once before the game loop has started.
            GameTime gameTime = new GameTime(TimeSpan.FromSeconds(.01), TimeSpan.FromSeconds(.01));
            gamerServices.Update(gameTime);

            //Create game data of the game.
            DataEnigmaDungeons data = new DataEnigmaDungeons();
            // The contingent data is created before the main menu scene is loaded.
            data.CreateData();

            AudioManager.SetGlobalMusicVolume(15);
            AudioManager.Process();
            // Loaded directly rather than through GameManager.ScenesToLoad, so the loadSceneCount
            // delay does not apply.
            SceneManager.LoadScene("EnigmaDungeonsMainMenu", players, spawnPoints, true);
        }
        #endregion

        #region Update and Draw
        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // Update all the gameObjects and Scenes in the GameManager's GameObject list.
            GameManager.Process(gameTime);

            if (DataManager.SaveGameNow)
            {
                GameDataManager.SaveGame();

                // Cleared only after SaveGame returns, so each request saves once.
                DataManager.SaveGameNow = false;
            }

            if (DataManager.LoadGameNow)
            {
                GameDataManager.LoadGame();

                DataManager.LoadGameNow = false;
            }

            // Loads wait until no unload is pending. The countdown only advances on updates where
            // both conditions hold.
            if (GameManager.ScenesToLoad.Count > 0 && GameManager.ScenesToUnload.Count == 0)
            {
                loadSceneCount--;

                if (loadSceneCount <= 0)
                {
                    loadSceneCount = 4;
                    // Only the head of the queue is loaded per pass. LoadScene skips names already
                    // in GameManager.Scenes, yet the entry is still dequeued below.
                    SceneManager.LoadScene(GameManager.ScenesToLoad[0].SceneCode, GameManager.ScenesToLoad[0].AssociatedPlayers, GameManager.ScenesToLoad[0].SpawnPoints, GameManager.ScenesToLoad[0].ActionDirectiveBool);

                    GameManager.ScenesToLoad.RemoveAt(0);
                }
            }

            //Scenes can be unloaded in several different ways.
            //If it is you time to unlod a scene, unload it.
            //Currently, you cannot unload multiple scenes at the same time.
            if (GameManager.ScenesToUnload.Count > 0)
            {
                // Matches are collected first and removed after the loop, because removing from
                // GameManager.Scenes inside the foreach would break the enumeration.
                List<Scene> scenesToRemove = new List<Scene>();

                foreach (Scene scene in GameManager.Scenes)
                {
                    // A null head entry matches no scene but is still dequeued below.
                    if (GameManager.ScenesToUnload[0] != null)
                    {
                        if (scene.Name == GameManager.ScenesToUnload[0].Name)
                        {
                            scene.DeleteObjects();

                            scenesToRemove.Add(scene);
                        }
                    }
                }


                //loop through all players active scenes and remove them
                foreach (Player player in PlayerManager.Players)
                {
                    // Every scene in scenesToRemove matched the same name, so checking entry 0
                    // covers them all. Each player loses at most one active and one inactive entry
                    // with that name.
                    if (scenesToRemove.Count > 0)
                    {
                        if (player.ActiveScenes.FirstOrDefault(n => n.Name == scenesToRemove[0].Name) != null)
                            player.ActiveScenes.Remove(player.ActiveScenes.FirstOrDefault(n => n.Name == scenesToRemove[0].Name));

                        if (player.InactiveScenes.FirstOrDefault(n => n.Name == scenesToRemove[0].Name) != null)
                            player.InactiveScenes.Remove(player.InactiveScenes.FirstOrDefault(n => n.Name == scenesToRemove[0].Name));
                    }
                }

                foreach (Scene scene in scenesToRemove)
                {
                    GameManager.Scenes.Remove(scene);
                }

                // Remove from GameManager.ScenesToUnload
                GameManager.ScenesToUnload.RemoveAt(0);

                // Forces a full collection after every unload, and each one can cause a visible
                // pause.
                GC.Collect();
            }

            AudioManager.Process();

            

            debugConsole.Update(gameTime);

            // Call base.Update.
            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the scenes and the debug console.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            this.GraphicsDevice.Clear(Color.Black);

            // Call the draw method in GameManager.
            GameManager.Draw(gameTime, spriteBatch);

            //Reset to default view before continuing.
            GameProperties.GraphicsDeviceReference.Viewport = defaultView;

            //Draw the game and scenes default screen.
            spriteBatch.Begin();

            //Draw the debug console over every scene.
            if (debugConsole.DisplayDebugInformation)
            {
                // Drawn after GameManager.Draw and after the viewport reset, so it appears over
                // every scene across the whole screen.
                debugConsole.Display(gameTime, spriteBatch);
            }

            spriteBatch.End();

            // Call base.Draw.
            base.Draw(gameTime);
        }
        #endregion
    }
}
