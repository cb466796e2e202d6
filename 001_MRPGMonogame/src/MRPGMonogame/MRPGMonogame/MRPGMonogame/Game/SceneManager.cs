/*
 * Turns a scene name into a built scene, creating a named scene only while no scene with that name
 * is in GameManager.Scenes. LoadScene scans GameManager.Scenes for a scene whose Name equals the
 * request, and only if none does it hands off to CreateNewScene. When GameProperties.GameName is
 * "Enigma Dungeons", CreateNewScene first maps the name through a switch to one builder method on
 * a fresh SceneManagerEnigmaDungeons. It then runs a second switch of test scenes that applies
 * under any game name. Game calls LoadScene once from BeginGame for "EnigmaDungeonsMainMenu".
 * After that, Update takes queued requests from GameManager.ScenesToLoad one at a time, at most
 * every fourth update and only while no unload is pending.
 */
using MRPG;
using MRPG.Input;
using Microsoft.Xna.Framework;
using System.Collections.Generic;

namespace GameName
{
    /// <summary>
    /// Defines the scenes and their content.
    /// (Defines the objects that are loaded into each scene.)
    /// </summary>
    public static class SceneManager
    {
        #region Scenes

        /// <summary>
        /// Loads a scene by creating it, unless a scene of that name already exists.
        /// </summary>
        /// <param name="SceneName">Name of the scene.</param>
		/// <param name="PlayersToAddToScene">Players to add to the scene.</param>
        public static void LoadScene(string SceneName, List<Player> PlayersToAddToScene, List<int> SpawnPoint, bool ActionDirectiveBool)
        {
            //Check to see if this scene is aleady created, then skip creating the cene again.
            bool preCreatedScene = false;

            // The loop does not stop at the first match, and any number of matches gives the same
            // result. The comparison is C#'s ordinal, case-sensitive string equality, so
            // "enigmadungeonsmainmenu" would not match "EnigmaDungeonsMainMenu".
            foreach (Scene scene in GameManager.Scenes)
            {
                if (scene.Name == SceneName)
                {
                    preCreatedScene = true;
                }
            }

            // When the scene already exists, the call returns without doing anything. The players,
            // spawn points and ActionDirectiveBool passed in are not applied to the existing
            // scene, and no error is raised.
            if (!preCreatedScene)
            {
                // All four arguments go to CreateNewScene unchanged. If it does not recognise the
                // name, LoadScene still returns normally.
                CreateNewScene(SceneName, PlayersToAddToScene, SpawnPoint, ActionDirectiveBool);
            }
        }

        /// <summary>
        /// Builds the scene for SceneName by dispatch alone; the scene objects themselves come from
        /// the builder methods it calls. ActionDirectiveBool reaches only the main menu builder.
        /// </summary>
        private static void CreateNewScene(string SceneName, List<Player> PlayersToAddToScene, List<int> SpawnPoint, bool ActionDirectiveBool)
        {
            #region EnigmaDungeons

            // GameProperties.GameName must equal this exact string. With any other game name this
            // whole switch is skipped, and only the test scenes below can be created.
            if (GameProperties.GameName == "Enigma Dungeons")
            {
                // A new builder instance is made for every creation, so no instance state on it
                // carries over from one scene creation to the next.
                SceneManagerEnigmaDungeons sceneManager = new SceneManagerEnigmaDungeons();
                // A name with no matching case falls through silently: no scene is created and
                // LoadScene gives no sign of it. Keys must match character for character. The
                // 01-01, 01-10 and 02-10 dialogue keys are spelled "DialougeB", while those for
                // dungeons 03 to 06 use "DialogueB".
                switch (SceneName) //SceneManager Jump
                {
                    //Main
                    case "EnigmaDungeonsMainMenu":
                        // This is the only builder that receives ActionDirectiveBool. BeginGame
                        // passes true for it when starting the game.
                        sceneManager.EnigmaDungeonsMainMenu(ActionDirectiveBool);
                        break;

                    // The key and the builder have different names: requesting
                    // "EnigmaDungeonsContinue" runs EnigmaDungeonsStartGame.
                    case "EnigmaDungeonsContinue":
                        sceneManager.EnigmaDungeonsStartGame();
                        break;

                    case "EnigmaDungeonsWorldMap":
                        sceneManager.EnigmaDungeonsWorldMap();
                        break;

                    case "EnigmaDungeonsIntro":
                        sceneManager.EnigmaDungeonsIntro();
                        break;

                    case "EnigmaDungeonsPauseMenu":
                        sceneManager.EnigmaDungeonsPauseMenu();
                        break;

                    case "EnigmaDungeonsDeath":
                        sceneManager.EnigmaDungeonsDeath();
                        break;

                    case "EnigmaDungeonsPurchaseScreen":
                         sceneManager.EnigmaDungeonsPurchaseScreen();
                        break;

                    // From here each dungeon has the same layout of keys.
                    // "EnigmaDungeonsDungeonNN" builds that dungeon's room select,
                    // "EnigmaDungeonsLevelNN-MM" builds level NNMM, and a DialogueB key follows
                    // level 10. For example, "EnigmaDungeonsLevel03-07" runs
                    // EnigmaDungeonsLevel0307.
                    case "EnigmaDungeonsDungeon01":
                        sceneManager.EnigmaDungeonsDungeon01RoomSelect();
                        break;

                    case "EnigmaDungeonsLevel01-01":
                        sceneManager.EnigmaDungeonsLevel0101();
                        break;

                    // Dungeon 01 also has a DialogueB scene after level 01, which no other dungeon
                    // has in this switch.
                    case "EnigmaDungeonsLevel01-01DialougeB":
                        sceneManager.EnigmaDungeonsLevel0101DialogueB();
                        break;

                    case "EnigmaDungeonsLevel01-02":
                        sceneManager.EnigmaDungeonsLevel0102();
                        break;

                    case "EnigmaDungeonsLevel01-03":
                        sceneManager.EnigmaDungeonsLevel0103();
                        break;

                    case "EnigmaDungeonsLevel01-04":
                        sceneManager.EnigmaDungeonsLevel0104();
                        break;

                    case "EnigmaDungeonsLevel01-05":
                        sceneManager.EnigmaDungeonsLevel0105();
                        break;

                    case "EnigmaDungeonsLevel01-06":
                        sceneManager.EnigmaDungeonsLevel0106();
                        break;

                    case "EnigmaDungeonsLevel01-07":
                        sceneManager.EnigmaDungeonsLevel0107();
                        break;

                    case "EnigmaDungeonsLevel01-08":
                        sceneManager.EnigmaDungeonsLevel0108();
                        break;

                    case "EnigmaDungeonsLevel01-09":
                        sceneManager.EnigmaDungeonsLevel0109();
                        break;

                    case "EnigmaDungeonsLevel01-10":
                        sceneManager.EnigmaDungeonsLevel0110();
                        break;

                    case "EnigmaDungeonsLevel01-10DialougeB":
                        sceneManager.EnigmaDungeonsLevel0110DialogueB();
                        break;

                    // Dungeon 02 follows the same pattern, with a dialogue scene only after level
                    // 10.
                    case "EnigmaDungeonsDungeon02":
                        sceneManager.EnigmaDungeonsDungeon02RoomSelect();
                        break;

                    case "EnigmaDungeonsLevel02-01":
                        sceneManager.EnigmaDungeonsLevel0201();
                        break;

                    case "EnigmaDungeonsLevel02-02":
                        sceneManager.EnigmaDungeonsLevel0202();
                        break;

                    case "EnigmaDungeonsLevel02-03":
                        sceneManager.EnigmaDungeonsLevel0203();
                        break;

                    case "EnigmaDungeonsLevel02-04":
                        sceneManager.EnigmaDungeonsLevel0204();
                        break;

                    case "EnigmaDungeonsLevel02-05":
                        sceneManager.EnigmaDungeonsLevel0205();
                        break;

                    case "EnigmaDungeonsLevel02-06":
                        sceneManager.EnigmaDungeonsLevel0206();
                        break;

                    case "EnigmaDungeonsLevel02-07":
                        sceneManager.EnigmaDungeonsLevel0207();
                        break;

                    case "EnigmaDungeonsLevel02-08":
                        sceneManager.EnigmaDungeonsLevel0208();
                        break;

                    case "EnigmaDungeonsLevel02-09":
                        sceneManager.EnigmaDungeonsLevel0209();
                        break;

                    case "EnigmaDungeonsLevel02-10":
                        sceneManager.EnigmaDungeonsLevel0210();
                        break;

                    case "EnigmaDungeonsLevel02-10DialougeB":
                        sceneManager.EnigmaDungeonsLevel0210DialogueB();
                        break;

                    case "EnigmaDungeonsDungeon03":
                        sceneManager.EnigmaDungeonsDungeon03RoomSelect();
                        break;

                    case "EnigmaDungeonsLevel03-01":
                        sceneManager.EnigmaDungeonsLevel0301();
                        break;

                    case "EnigmaDungeonsLevel03-02":
                        sceneManager.EnigmaDungeonsLevel0302();
                        break;

                    case "EnigmaDungeonsLevel03-03":
                        sceneManager.EnigmaDungeonsLevel0303();
                        break;

                    case "EnigmaDungeonsLevel03-04":
                        sceneManager.EnigmaDungeonsLevel0304();
                        break;

                    case "EnigmaDungeonsLevel03-05":
                        sceneManager.EnigmaDungeonsLevel0305();
                        break;

                    case "EnigmaDungeonsLevel03-06":
                        sceneManager.EnigmaDungeonsLevel0306();
                        break;

                    case "EnigmaDungeonsLevel03-07":
                        sceneManager.EnigmaDungeonsLevel0307();
                        break;

                    case "EnigmaDungeonsLevel03-08":
                        sceneManager.EnigmaDungeonsLevel0308();
                        break;

                    case "EnigmaDungeonsLevel03-09":
                        sceneManager.EnigmaDungeonsLevel0309();
                        break;

                    case "EnigmaDungeonsLevel03-10":
                        sceneManager.EnigmaDungeonsLevel0310();
                        break;

                    // From dungeon 03 on, the dialogue key uses the "DialogueB" spelling, which
                    // matches the builder's name.
                    case "EnigmaDungeonsLevel03-10DialogueB":
                        sceneManager.EnigmaDungeonsLevel0310DialogueB();
                        break;

                    case "EnigmaDungeonsDungeon04":
                        sceneManager.EnigmaDungeonsDungeon04RoomSelect();
                        break;

                    case "EnigmaDungeonsLevel04-01":
                        sceneManager.EnigmaDungeonsLevel0401();
                        break;

                    case "EnigmaDungeonsLevel04-02":
                        sceneManager.EnigmaDungeonsLevel0402();
                        break;

                    case "EnigmaDungeonsLevel04-03":
                        sceneManager.EnigmaDungeonsLevel0403();
                        break;

                    case "EnigmaDungeonsLevel04-04":
                        sceneManager.EnigmaDungeonsLevel0404();
                        break;

                    case "EnigmaDungeonsLevel04-05":
                        sceneManager.EnigmaDungeonsLevel0405();
                        break;

                    case "EnigmaDungeonsLevel04-06":
                        sceneManager.EnigmaDungeonsLevel0406();
                        break;

                    case "EnigmaDungeonsLevel04-07":
                        sceneManager.EnigmaDungeonsLevel0407();
                        break;

                    case "EnigmaDungeonsLevel04-08":
                        sceneManager.EnigmaDungeonsLevel0408();
                        break;

                    case "EnigmaDungeonsLevel04-09":
                        sceneManager.EnigmaDungeonsLevel0409();
                        break;

                    case "EnigmaDungeonsLevel04-10":
                        sceneManager.EnigmaDungeonsLevel0410();
                        break;

                    case "EnigmaDungeonsLevel04-10DialogueB":
                        sceneManager.EnigmaDungeonsLevel0410DialogueB();
                        break;

                    case "EnigmaDungeonsDungeon05":
                        sceneManager.EnigmaDungeonsDungeon05RoomSelect();
                        break;

                    case "EnigmaDungeonsLevel05-01":
                        sceneManager.EnigmaDungeonsLevel0501();
                        break;

                    case "EnigmaDungeonsLevel05-02":
                        sceneManager.EnigmaDungeonsLevel0502();
                        break;

                    case "EnigmaDungeonsLevel05-03":
                        sceneManager.EnigmaDungeonsLevel0503();
                        break;

                    case "EnigmaDungeonsLevel05-04":
                        sceneManager.EnigmaDungeonsLevel0504();
                        break;

                    case "EnigmaDungeonsLevel05-05":
                        sceneManager.EnigmaDungeonsLevel0505();
                        break;

                    case "EnigmaDungeonsLevel05-06":
                        sceneManager.EnigmaDungeonsLevel0506();
                        break;

                    case "EnigmaDungeonsLevel05-07":
                        sceneManager.EnigmaDungeonsLevel0507();
                        break;

                    case "EnigmaDungeonsLevel05-08":
                        sceneManager.EnigmaDungeonsLevel0508();
                        break;

                    case "EnigmaDungeonsLevel05-09":
                        sceneManager.EnigmaDungeonsLevel0509();
                        break;

                    case "EnigmaDungeonsLevel05-10":
                        sceneManager.EnigmaDungeonsLevel0510();
                        break;

                    case "EnigmaDungeonsLevel05-10DialogueB":
                        sceneManager.EnigmaDungeonsLevel0510DialogueB();
                        break;

                    case "EnigmaDungeonsDungeon06":
                        sceneManager.EnigmaDungeonsDungeon06RoomSelect();
                        break;

                    case "EnigmaDungeonsLevel06-01":
                        sceneManager.EnigmaDungeonsLevel0601();
                        break;

                    case "EnigmaDungeonsLevel06-02":
                        sceneManager.EnigmaDungeonsLevel0602();
                        break;

                    case "EnigmaDungeonsLevel06-03":
                        sceneManager.EnigmaDungeonsLevel0603();
                        break;

                    case "EnigmaDungeonsLevel06-04":
                        sceneManager.EnigmaDungeonsLevel0604();
                        break;

                    case "EnigmaDungeonsLevel06-05":
                        sceneManager.EnigmaDungeonsLevel0605();
                        break;

                    case "EnigmaDungeonsLevel06-06":
                        sceneManager.EnigmaDungeonsLevel0606();
                        break;

                    case "EnigmaDungeonsLevel06-07":
                        sceneManager.EnigmaDungeonsLevel0607();
                        break;

                    case "EnigmaDungeonsLevel06-08":
                        sceneManager.EnigmaDungeonsLevel0608();
                        break;

                    case "EnigmaDungeonsLevel06-09":
                        sceneManager.EnigmaDungeonsLevel0609();
                        break;

                    case "EnigmaDungeonsLevel06-10":
                        sceneManager.EnigmaDungeonsLevel0610();
                        break;

                    // This is the last dungeon's entry. A seventh dungeon would take its own room
                    // select case, ten level cases and a dialogue case here, each calling a
                    // builder of its own.
                    case "EnigmaDungeonsLevel06-10DialogueB":
                        sceneManager.EnigmaDungeonsLevel0610DialogueB();
                        break;

                    // LevelSelect has its own key, separate from the per-dungeon room selects
                    // above.
                    case "EnigmaDungeonsLevelSelect":
                        sceneManager.EnigmaDungeonsLevelSelect();
                        break;
                }

                // Drops this method's reference to the builder once the chosen scene has been
                // built, before the test switch runs.
                sceneManager = null;
            }

            #endregion EnigmaDungeons

            // Runs for every request that reaches CreateNewScene, whatever GameProperties.GameName
            // is. Its labels do not overlap the Enigma Dungeons keys, so a name builds at most one
            // scene between the two switches.
            switch (SceneName)
            {
                case "TESTDialogue":
                    SceneTESTDialogue();
                    break;
            }
        }

        #region Tests

        /// <summary>
        /// Builds a minimal scene with one 2D camera and no other objects.
        /// </summary>
        static void SceneTESTDialogue()
        {
            // The scene gets ScenePlacementType.Full and the camera gets
            // CameraScreenPosition.Full.
            Scene scene = new Scene(ScenePlacementType.Full);
            Camera2D camera = new Camera2D(scene, CameraScreenPosition.Full);
            // The camera takes the scene as its constructor argument, and it is also added to
            // scene.Cameras here.
            scene.Cameras.Add(camera);
            // The stored Name is "SceneTESTDialogue", while the request key is "TESTDialogue".
            // LoadScene compares request keys with Scene.Name, so these two strings are what its
            // existence check sees.
            scene.Name = "SceneTESTDialogue";
        }
        #endregion Tests

        #endregion Scenes
    }
}
