/*
 * Keeps a scene's objects, cameras and loaded content together, and registers each new scene in
 * GameManager.Scenes. Process runs once until ResetProcess is called. On each run it drops queued
 * removals, processes objects and updates cameras only when some player has the scene active, then
 * moves queued additions in. Draw sorts drawables by layer and lets each camera draw the scene,
 * with CurrentCameraDrawing holding the index of the current camera. Textures and fonts are cached
 * by name per scene until DeleteObjects unloads them, and SceneSorting orders scenes by placement
 * type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;

namespace MRPG
{
    public class Scene
    {
        //public variables
        public string Name;
        public List<Camera2D> Cameras; //the Cameras attached to this scene
        public int CurrentCameraDrawing; //tell what camera we are drawing for
        public List<MRPGObject> sceneObjects; //objects on this scene
        public List<MRPGObject> objectsToAdd; //objects to add to the scene
        public List<MRPGObject> objectsToRemove; //objects to remove from the scene
        public List<MRPGDrawableObject> drawSceneObjects; //drawable objects on this scene
        public List<MRPGObject> singleProcessObjects; //objects on the scene that only need processing once

        //private variables
        private ScenePlacementType placementType;
        private List<IVector2> SpawnPoints; //start points to draw the scene from, defaults to player 1
        private ContentManager sceneContent;
        private List<string> sceneTextureName;
        private List<Texture2D> sceneTexture;
        private List<string> sceneFontName;
        private List<SpriteFont> sceneFont;
        private bool processed; //bool to tell if the scene objs have already been processed once

        /// <summary>
        /// Comparer that Draw uses to sort drawSceneObjects by layer before the cameras draw.
        /// </summary>
        private SortMRPGDrawableObjectLayer ol = new SortMRPGDrawableObjectLayer();

        public ScenePlacementType PlacementOfScene { get { return placementType; } }
        public List<MRPGObject> SceneObjects { get { return sceneObjects; } }
        public List<MRPGDrawableObject> DrawableSceneObjects { get { return drawSceneObjects; } }
        public ContentManager SceneContent { get { return sceneContent; } }

        //constructor
        public Scene()
            : this(ScenePlacementType.Game)
        {
        }

        public Scene(ScenePlacementType sceneType)
        {
            // Registration happens in the constructor, so every constructed scene is tracked by
            // GameManager.Scenes whether or not it is ever shown.
            GameManager.Scenes.Add(this);
            // Each scene gets its own ContentManager rooted at "Content", so DeleteObjects can
            // unload this scene's assets without touching other scenes'.
            sceneContent = new ContentManager(GameManager.GameReference.Services, "Content");
            sceneTextureName = new List<string>();
            sceneTexture = new List<Texture2D>();
            sceneFontName = new List<string>();
            sceneFont = new List<SpriteFont>();

            placementType = sceneType;
            Cameras = new List<Camera2D>();
            sceneObjects = new List<MRPGObject>();
            drawSceneObjects = new List<MRPGDrawableObject>();
            singleProcessObjects = new List<MRPGObject>();
            objectsToAdd = new List<MRPGObject>();
            objectsToRemove = new List<MRPGObject>();
            processed = false;
        }
        //methods
        public void Process()
        {
            // The flag makes later calls do nothing until ResetProcess, so a scene listed in
            // several players' ActiveScenes is processed once per cycle.
            if (!processed)
            {
                bool IsScenePresent = false;
                foreach (Player p in PlayerManager.Players)
                {
                    foreach (Scene s in p.ActiveScenes)
                    {
                        if (s.Equals(this))
                        {
                            IsScenePresent = true;
                        }
                    }
                }
                // Removals are applied before processing so removed objects do not run this cycle.
                // For an object that is not an MRPGDrawableObject the cast throws, and the empty
                // catch ignores it, so only drawables are taken out of drawSceneObjects.
                foreach (MRPGObject o in objectsToRemove)
                {
                    sceneObjects.Remove(o);
                    try
                    {
                        drawSceneObjects.Remove((MRPGDrawableObject)o);
                    }
                    catch
                    {
                    }
                }
                objectsToRemove = new List<MRPGObject>();
                // Objects and cameras are updated only when a player has the scene active, but
                // queued removals and additions are applied either way.
                if (IsScenePresent)
                {
                    foreach (MRPGObject o in sceneObjects)
                    {
                        o.Process();
                    }
                    foreach (Camera2D c in Cameras)
                    {
                        c.Update(new Vector2());
                    }
                }
                // Additions are applied after processing, so an object queued during this cycle
                // first processes on the next one. It is also added to the global
                // GameManager.MRPGObject list.
                foreach (MRPGObject o in objectsToAdd)
                {
                    sceneObjects.Add(o);
                    GameManager.MRPGObject.Add(o);
                }
                objectsToAdd = new List<MRPGObject>();
                processed = true;
            }
        }
        /// <summary>
        /// This does not check the processed flag, so it runs every time it is called.
        /// </summary>
        public void SingleProcess() //for objects that only need processed only once per process cycle
        {
            foreach (MRPGObject o in singleProcessObjects)
            {
                o.Process();
            }
        }
        public void Draw(SpriteBatch spriteBatch)
        {
                //sorting objects by layer
                drawSceneObjects.Sort(ol);
                // With two cameras the value is 0 while the first draws and 1 while the second
                // draws. It is left at 2 after the loop.
                CurrentCameraDrawing = 0;
                foreach (Camera2D c in Cameras)
                {
                    c.DrawScene(spriteBatch);
                    CurrentCameraDrawing++;
                }
        }
        public void PreRender()
        {
            foreach (MRPGDrawableObject o in drawSceneObjects)
            {
                o.PreRender();
            }
        }
        /// <summary>
        /// Process stays a no-op after its first run until this clears the flag, so it has to be
        /// called once per cycle.
        /// </summary>
        public void ResetProcess() //set the processed to true so the scene can process again
        {
            processed = false;
        }

        public void AddObject(MRPGObject o)
        {
            this.objectsToAdd.Add(o);
        }
        /// <summary>
        /// This adds to the draw list immediately rather than through the queue. It does not add to
        /// sceneObjects, so a drawable that also needs Process must be passed to AddObject too.
        /// </summary>
        public void AddDrawObject(MRPGDrawableObject o)
        {
            this.drawSceneObjects.Add(o);
        }
        /// <summary>
        /// Entries are nulled and the lists emptied, and the ContentManager is set to null. After
        /// this, LoadTexture and LoadSpriteFont must not be called on this scene.
        /// </summary>
        public void DeleteObjects()//clear everything that is on this scene
        {
            for (int index = 0; index < sceneObjects.Count; index++)
            {
                GameManager.MRPGObject.Remove(sceneObjects[index]);
                sceneObjects[index] = null;
            }
            for (int index = 0; index < drawSceneObjects.Count; index++)
            {
                if (drawSceneObjects[index].sprite != null)
                {
                    drawSceneObjects[index].sprite.Delete();
                }
                if (drawSceneObjects[index] != null)
                {
                    drawSceneObjects[index] = null;
                }
            }
            sceneObjects.RemoveRange(0, sceneObjects.Count);
            drawSceneObjects.RemoveRange(0, drawSceneObjects.Count);
            //clean up the loaded content
            try
            {
                // Failures from Unload and Dispose are ignored, so the clean-up always reaches the
                // null assignment.
                sceneContent.Unload();
            }
            catch
            {
            }
            try
            {
                sceneContent.Dispose();
            }
            catch
            {
            }
            sceneContent = null;
        }
        /// <summary>
        /// sceneTextureName and sceneTexture are parallel lists kept index-aligned. Calling
        /// LoadTexture("x") twice loads on the first call and returns sceneTexture[i] on the
        /// second, where sceneTextureName[i] == "x".
        /// </summary>
        public Texture2D LoadTexture(string texture)
        {
            //try to reuse a texture that has already been loaded
            for (int index = 0; index <= sceneTextureName.Count - 1; index++)
            {
                if (texture == sceneTextureName[index])
                {
                    return sceneTexture[index];
                }
            }
            //if it texture wasn't already loaded, so load it
            Texture2D tempTex = sceneContent.Load<Texture2D>(texture);
            sceneTextureName.Add(texture);
            sceneTexture.Add(tempTex);
            return tempTex;
        }
        /// <summary>
        /// This uses the same name-based cache as LoadTexture, over the parallel sceneFontName and
        /// sceneFont lists.
        /// </summary>
        public SpriteFont LoadSpriteFont(string font)
        {
            //try to reuse a font that has already been loaded
            for (int index = 0; index <= sceneFontName.Count - 1; index++)
            {
                if (font == sceneFontName[index])
                {
                    return sceneFont[index];
                }
            }
            //if it font wasn't already loaded, so load it
            SpriteFont tempFont = sceneContent.Load<SpriteFont>(font);
            sceneFontName.Add(font);
            sceneFont.Add(tempFont);
            return tempFont;
        }
    }
    /// <summary>
    /// Orders scenes by ascending ScenePlacementType value, and equal placements compare as 0.
    /// </summary>
    public class SceneSorting : IComparer<Scene>
    {
        public int Compare(Scene a, Scene b)
        {
            if (a.PlacementOfScene > b.PlacementOfScene)
            {
                return 1;
            }
            if (a.PlacementOfScene < b.PlacementOfScene)
            {
                return -1;
            }
            return 0;
        }
    }
}
