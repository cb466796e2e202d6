/*
 * Represents one player slot tied to a controller index, with its scenes split into an active list
 * and an inactive list. ChangeSceneActivity moves a scene between the lists, and
 * ChangeToLastInactiveScene reactivates the most recently appended inactive one. Neither list
 * checks for duplicates.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace MRPG
{
    public class Player
    {
        public bool Active;
        public PlayerIndex XboxPlayer;
        public List<Scene> ActiveScenes;
        public List<Scene> InactiveScenes;

        public Player()
        {
            Active = false;
            ActiveScenes = new List<Scene>();
            InactiveScenes = new List<Scene>();
            XboxPlayer = PlayerIndex.One;

            ResetScenes();
        }

        public void ActivatePlayer(PlayerIndex playerIndex)
        {
            Active = true;
            XboxPlayer = playerIndex;
        }

        public void AddActiveScene(Scene scene)
        {
            ActiveScenes.Add(scene);
        }

        /// <summary>
        /// Remove drops only the first occurrence and does nothing if the scene is absent, while
        /// Add always appends.
        /// </summary>
        public void ChangeSceneActivity(Scene scene, bool active)
        {
            if (active)
            {
                InactiveScenes.Remove(scene);
                ActiveScenes.Add(scene);
            }
            else
            {
                ActiveScenes.Remove(scene);
                InactiveScenes.Add(scene);
            }
        }

        /// <summary>
        /// Throws when no inactive scene exists, since index -1 is then read.
        /// </summary>
        public void ChangeToLastInactiveScene()
        {
            int n = InactiveScenes.Count;
            n--;
            Scene s = InactiveScenes[n];

            ActiveScenes.Add(s);
            InactiveScenes.Remove(s);
        }

        public Scene GetLastInactiveScene()
        {
            return InactiveScenes[InactiveScenes.Count - 1];
        }

        /// <summary>
        /// Replaces the lists instead of clearing them, so a reference to an old list taken earlier
        /// no longer reflects the player's scenes.
        /// </summary>
        public void ResetScenes()
        {
            ActiveScenes = new List<Scene>();
            InactiveScenes = new List<Scene>();
        }

        public void ResetAllActiveScenes()
        {
            ActiveScenes = new List<Scene>();
        }

        public void ResetAllInactiveScenes()
        {
            InactiveScenes = new List<Scene>();
        }

    } //End Class
} // End Namespace
