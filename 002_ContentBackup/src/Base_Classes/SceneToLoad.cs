/*
 * Describes a scene to bring in: its code, the players tied to it, their spawn points and a flag.
 */
using System;
using System.Collections.Generic;

namespace MRPG
{
    public class SceneToLoad
    {
        public String SceneCode;
        public List<Player> AssociatedPlayers;
        public List<int> SpawnPoints;
        public bool ActionDirectiveBool;
        string ActionDirectiveString;
        List<int> players;
        List<int> location;
        bool p;

        /// <summary>
        /// Ties only PlayerManager.PlayerAlpha, read at construction, to spawn point 0, with the
        /// flag set to true.
        /// </summary>
        public SceneToLoad(string sceneCode)
            : this(sceneCode, new List<Player> { PlayerManager.PlayerAlpha }, new List<int> { 0 }, true)
        {
        }

        public SceneToLoad(string sceneCode, List<Player> associatedPlayers, List<int> spawnPoints, bool adb)
        {
            SceneCode = sceneCode;
            AssociatedPlayers = associatedPlayers;
            SpawnPoints = spawnPoints;
            ActionDirectiveBool = adb;
        }
    }
}
