/*
 * Carries out a one-time event in a rogue puzzle level. Activate runs only the first time it is
 * called, guarded by Activated. An Exit event stops all sound effects, builds a level name from
 * the controller's Dungeon and Level, sets that level's Contingent data to true and requests a
 * save. It then creates a level-complete image and an exit directive that leaves for Scene when A
 * is pressed. A Dialogue event switches off the puzzle scene for the alpha player and queues Scene
 * to load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace MRPG.RoguePuzzle
{
    public class RoguePuzzleEvent
    {
        #region Fields
        private RoguePuzzleController Controller { get; set; }

        private RoguePuzzleEventType Type { get; set; }

        /// <summary>
        /// Starts false and is set before the switch, so any later call to Activate, even one made
        /// during the effect, does nothing.
        /// </summary>
        private bool Activated { get; set; }

        /// <summary>
        /// Name of the scene to go to: the exit directive's target for Exit, or the scene queued
        /// for Dialogue.
        /// </summary>
        private string Scene { get; set; }
        #endregion

        #region Properties
        public RoguePuzzleEventType TypeOfEvent { get { return Type; } }
        #endregion

        #region Constructors
        public RoguePuzzleEvent(RoguePuzzleController controller, RoguePuzzleEventType type, string scene)
        {
            Controller = controller;
            Type = type;
            Scene = scene;
        }
        #endregion

        public void Activate()
        {
            if (!Activated)
            {
                Activated = true; 
                
                switch (Type)
                {
                    case RoguePuzzleEventType.Exit:

                        AudioManager.StopAllSoundEffects();

                        // Example: Dungeon 2 and Level 7 give "Dungeon 02 - Level 07". A Dungeon
                        // outside 1–6 or a Level outside 1–10 adds nothing for that part.
                        string levelName = "";
                        switch (Controller.Dungeon)
                        {
                            case 1:
                                levelName += "Dungeon 01 - ";
                                break;
                            case 2:
                                levelName += "Dungeon 02 - ";
                                break;
                            case 3:
                                levelName += "Dungeon 03 - ";
                                break;
                            case 4:
                                levelName += "Dungeon 04 - ";
                                break;
                            case 5:
                                levelName += "Dungeon 05 - ";
                                break;
                            case 6:
                                levelName += "Dungeon 06 - ";
                                break;
                        }

                        switch(Controller.Level)
                        {
                            case 1:
                                levelName += "Level 01";
                                break;
                            case 2:
                                levelName += "Level 02";
                                break;
                            case 3:
                                levelName += "Level 03";
                                break;
                            case 4:
                                levelName += "Level 04";
                                break;
                            case 5:
                                levelName += "Level 05";
                                break;
                            case 6:
                                levelName += "Level 06";
                                break;
                            case 7:
                                levelName += "Level 07";
                                break;
                            case 8:
                                levelName += "Level 08";
                                break;
                            case 9:
                                levelName += "Level 09";
                                break;
                            case 10:
                                levelName += "Level 10";
                                break;
                        }

                        ((Contingent)GameManager.SearchDataByName(levelName)).cBool = true;
                        // Requests a save through DataManager right after the level's Contingent
                        // flag has been set to true.
                        DataManager.SaveGameNow = true;

                        //Print out Level Finished
                        Image levelSuccess = new Image(Controller.Owner, @"Images\\Enigma Dungeons\\levelComplete", Vector2.Zero, 0, Vector2.One);
                        // The completion image and the exit directive both get layer 100.
                        levelSuccess.Layer = 100;
                        
                        // Sets the directive up with the owner scene's name, the target Scene,
                        // button A and a press-A image placed at (0, 150).
                        GUI.ExitScreenDirective eS = new GUI.ExitScreenDirective(Controller.Owner, Controller.Owner.Name, Scene, true, Buttons.A, @"Images\\Enigma Dungeons\\levelCompletePressA", new Vector2(0f, 150f), 0, Vector2.One);
                        eS.Layer = 100;
                        eS.Effects.Add(ImageEffectCreator.PressStartFade(eS, 3, 0.015f));

                        break;
                    case RoguePuzzleEventType.Dialogue:
                        //Deactivate the active scene if it's an active scene.
                        PlayerManager.PlayerAlpha.ChangeSceneActivity(PlayerManager.PlayerAlpha.ActiveScenes.FirstOrDefault(n => n.Name == Controller.Owner.Name), false);

                        List<Player> p = new List<Player>();
                        p.Add(PlayerManager.PlayerAlpha);

                        List<int> ints = new List<int>();
                        ints.Add(0); // controller is the first one in the list.

                        // Queued on GameManager.ScenesToLoad rather than loaded here; Exit uses
                        // ExitScreenDirective instead of this queue.
                        SceneToLoad sceneToLoad = new SceneToLoad(Scene, p, ints, true);

                        GameManager.ScenesToLoad.Add(sceneToLoad);
                        break;
                }

            }
        }
    }
}
