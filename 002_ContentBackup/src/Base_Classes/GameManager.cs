/*
 * Static hub of the engine. It holds the live list of scenes plus data and object registries,
 * drives per-frame scene updates and drawing, and offers name and ID lookups over them. When
 * GameProperties requires a signed-in gamer and the alpha player is assigned, Process halts all
 * scene updates until that player signs in, prompting through the Guide. Draw re-sorts Scenes
 * before rendering, so the list order can change between frames, and with it the results of every
 * scene-order search. The counter and lists are static, so all callers share them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace MRPG
{
    public static class GameManager
    {
        /// <summary>
        /// Counter behind AssignID. It holds the last ID handed out, so 0 means none has been
        /// assigned yet.
        /// </summary>
        private static int AssignableID = 0;
        /// <summary>
        /// Registry filled by AppendDataList and scanned by the SearchData methods. The Data
        /// property exposes this same list object.
        /// </summary>
        private static List<MRPGData> DataList = new List<MRPGData>();
        private static List<MRPGObject> ObjectList = new List<MRPGObject>();

        #region MRPG Engine Environment Variables
        public static Game GameReference;
        public static Debug DebugReference;

        
        public static List<Scene> Scenes = new List<Scene>();
        public static List<SceneToLoad> ScenesToLoad = new List<SceneToLoad>();
        public static List<Scene> ScenesToUnload = new List<Scene>();

        /// <summary>
        /// Returns the live list, not a copy, so callers that add or remove entries change what the
        /// search methods see.
        /// </summary>
        public static List<MRPGData> Data
        {
            get { return DataList; }
        }

        /// <summary>
        /// Unlike Data, the setter can replace this list wholesale. The object searches below walk
        /// Scene.SceneObjects and not this list.
        /// </summary>
        public static List<MRPGObject> MRPGObject
        {
            get { return ObjectList; }
            set { ObjectList = value; }
        }

        //Process Priority Sorter
        private static SortMRPGProcessPriority pp = new SortMRPGProcessPriority();
        private static SceneSorting ss = new SceneSorting();
        #endregion

        #region Processing
        /// <summary>
        /// Each branch that runs scenes resets every scene before processing any, so no scene's
        /// Process runs ahead of another scene's reset.
        /// </summary>
        public static void Process(GameTime gameTime)
        {
            if (GameProperties.RequireSignedInGamer)
            {
                if (PlayerManager.AlphaPlayerAssigned)
                {
                    // Gamer.SignedInGamers yields null for a player index with no signed-in
                    // profile. In that case no scene is reset or processed this frame.
                    if (Gamer.SignedInGamers[PlayerManager.PlayerAlpha.XboxPlayer] != null)
                    { 
                        playerSignIn = false;
                        foreach (Scene scene in Scenes)
                        {
                            scene.ResetProcess();
                        }
                        foreach (Scene scene in Scenes)
                        {
                            scene.Process();
                        }
                    }
                    else
                    {

                        // playerSignIn is set just before ShowSignIn and cleared once the Guide is
                        // on screen. ShowSignIn is only requested while the Guide is not already
                        // showing.
                        if (!playerSignIn)
                        {
                            if (!Guide.IsVisible)
                            {
                                playerSignIn = true;
                                // Asks for one sign-in pane and accepts local profiles as well as
                                // online ones.
                                Guide.ShowSignIn(1, false);
                            }
                            
                            if (Guide.IsVisible)
                            {
                                playerSignIn = false;
                            }
                        }
                        // Returning here skips all scene work until the profile signs in.
                        return;
                    }
                }
                else
                {
                    // With no alpha player assigned, the sign-in requirement is not enforced and
                    // scenes run normally.
                    foreach (Scene scene in Scenes)
                    {
                        scene.ResetProcess();
                    }
                    foreach (Scene scene in Scenes)
                    {
                        scene.Process();
                    }
                }
                
               
            }
            else
            {
                foreach (Scene scene in Scenes)
                {
                    scene.ResetProcess();
                }
                foreach (Scene scene in Scenes)
                {
                    scene.Process();
                }
            }

        }

        public static void Draw(GameTime gameTime, SpriteBatch spriteBatch)
        {
            // Sorts Scenes in place into SceneSorting's order before rendering. This also sets the
            // order that Process and the search methods use afterwards.
            Scenes.Sort(ss);
            foreach (Scene scene in Scenes)
            {
                scene.PreRender();
                
            }
            // Every scene finishes PreRender before any scene draws.
            foreach (Scene scene in Scenes)
            {
                scene.Draw(spriteBatch);
            }
        }
        #endregion

        #region Tools
        /// <summary>
        /// Pre-increments, so the first call returns 1 and the next returns 2. This method never
        /// hands out 0.
        /// </summary>
        public static int AssignID()
        {
            AssignableID++;
            return AssignableID;
        }

        /// <summary>
        /// Adds entries in argument order without checking for duplicates. With a repeated name or
        /// ID, the searches return the earlier entry.
        /// </summary>
        public static void AppendDataList(params MRPGData[] mrpgd)
        {
            foreach (MRPGData md in mrpgd)
            {
                DataList.Add(md);
            }
        }

        public static void AppendObjectList(params MRPGObject[] mrpgo)
        {
            
        }

        public static void DetachObjectList(params int[] id)
        {
            
        }

        /// <summary>
        /// Compares names with ordinal, case-sensitive equality and returns the first match in the
        /// current Scenes order, or null.
        /// </summary>
        public static Scene SearchSceneByName(string name)
        {
            foreach (Scene scene in Scenes)
            {
                if (scene.Name == name)
                {
                    return scene;
                    
                }
            }
            
            return null;
        }

        public static MRPGData SearchDataByName(string name)
        {
            foreach (MRPGData data in DataList)
            {
                if (data.Name == name)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Both type and name must match, so the same name can be registered under different data
        /// types.
        /// </summary>
        public static MRPGData SearchDataByTypeName(MRPGDataType type, string name)
        {
            foreach (MRPGData data in DataList)
            {
                if (data.DataType == type && data.Name == name)
                {
                    return data;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first entry with that ID in insertion order, or null.
        /// </summary>
        public static MRPGData SearchDataByID(int ID)
        {
            foreach (MRPGData data in DataList)
            {
                if (data.ID == ID)
                {
                    return data;
                }
            }
            return null;
        }

        public static MRPGObject SearchSceneForFirstObjectName(string sceneName, string objectName)
        {
            //Search for scene
            Scene foundScene = null;
            // The loop does not stop at a match. If several scenes share sceneName, the last one
            // in Scenes is searched, whereas SearchSceneByName returns the first.
            foreach (Scene sc in Scenes)
            {
                if (sc.Name == sceneName)
                {
                    foundScene = sc;
                }
            }

            if (foundScene != null)
            {
                MRPGObject foundObject = null;
                foreach (MRPGObject ob in foundScene.SceneObjects)
                {
                    if (ob.Name == objectName)
                    {
                        foundObject = ob;
                        break;
                    }
                }
                // Null both when the scene is missing and when the scene has no object with that
                // name.
                return foundObject;
            }
            else
            {
                return null;
            }
            
        }

        /// <summary>
        /// Scans scenes in current list order and the objects within each. With duplicate object
        /// names across scenes, the result depends on the order Draw last sorted Scenes into.
        /// </summary>
        public static MRPGObject SearchForFirstObjectName(string objectName)
        {
            foreach (Scene sc in Scenes)
            {
                foreach (MRPGObject ob in sc.SceneObjects)
                {
                    if (ob.Name == objectName)
                    {
                        return ob;
                    }
                }
            }
            return null;
        }

        public static MRPGObject SearchForObjectID(int id)
        {
            return null;
        }
        #endregion




        /// <summary>
        /// Kept between frames by Process to track whether a sign-in prompt has just been
        /// requested.
        /// </summary>
        private static bool playerSignIn = false;
    }
}
