/*
 * Shows a single-frame image and, when the alpha player presses the configured button, queues a
 * scene change on GameManager. The change is a load request for SceneToLoad plus an unload request
 * for the scene named SceneToUnload. Both go onto GameManager's pending lists rather than acting
 * at once, so the swap happens whenever those lists are processed. Process must run each frame for
 * the press to be noticed; Draw only renders the image.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using MRPG.Input;

namespace MRPG.GUI
{
    // This object will be given the command: close this scene and load this scene when a certain player presses a certain button
    public class ExitScreenDirective : MRPGDrawableObject
    {
        private string SceneToUnload, SceneToLoad;
        private Buttons button;
        private bool ActionDirectiveBool;
        /// <summary>
        /// The constructor does not set this, so it starts false; callers assign it directly to
        /// also stop all music when the exit fires.
        /// </summary>
        public bool HarshStopAllMusic;

        public ExitScreenDirective(Scene s, string sceneName, string sceneToLoad, bool adb, Buttons continueButton, string image, Vector2 pos, float rot, Vector2 size)
        {
            Owner = s;
            SceneToUnload = sceneName;
            SceneToLoad = sceneToLoad;
            ActionDirectiveBool = adb;
            button = continueButton;
            Texture2D t = Owner.LoadTexture(image);
            // A 1x1 tile grid makes the whole texture a single frame, which is why Draw always
            // passes frame 0.
            sprite = new SpriteSheet(t, new IVector2(1));

            position = pos;
            rotation = rot;
            scale = size;
            layer = 0;
            color = Color.White;
            visibility = 1f;
            visible = true;

            InitializeDraw();
        }

        public override void Process()
        {
            if (InputManager.ButtonPressed(button, PlayerManager.AlphaPlayer))
            {
                List<Player> initiators = new List<Player>();
                // Only the alpha player starts the change, so the request carries one initiator
                // with unscaled index 0.
                initiators.Add(PlayerManager.Players[(int)PlayerManager.AlphaPlayer]);
                List<int> playerUnscaledIndices = new List<int>();
                playerUnscaledIndices.Add(0);
                SceneToLoad s = new SceneToLoad(
                                    this.SceneToLoad,
                                    initiators,
                                    playerUnscaledIndices,
                                    ActionDirectiveBool);

                GameManager.ScenesToLoad.Add(s);
                // The scene to unload is found by name among the loaded scenes, and the first
                // match is queued.
                GameManager.ScenesToUnload.Add(GameManager.Scenes.FirstOrDefault(n => n.Name == SceneToUnload));

                if (HarshStopAllMusic)
                {
                    AudioManager.StopAllMusic();
                }
            }

            // Process Effects Here
            foreach (ImageEffect e in Effects)
            {
                e.Process();
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                sprite.Draw(spriteBatch, 0, position, color * visibility, rotation, scale);
            }
        }

        public override void PreRender() { }
    }
}
