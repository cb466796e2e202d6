using System;
using System.Collections.Generic;
using System.Linq;

namespace MRPG.GUI
{
    // If this object is on, then it will perform an action if purchased. 
    // If the game is not purchased when this is on, this will remain active but do nothing.
    // Once the game is purchased, this will check the action type and execute the action.
    // Note: I would recommend having this back in the LoadTitleScreen method, so that is always processing.
    // Note: Unless your action type is PurchaseUnselectableImageDisplay, in which case it needs to be placed in the menu that is unselectable without purchase
    // Note: PurchaseUnselectableImageDisplay is unique in that in trialmode the provided image is shown. In non-trial mode the image is "hidden"
    public class PurchaseCheck : MRPGObject
    {
        #region Variables

        // Turn on or off processing
        public bool Active;

        // Check if we have purchased the game in this scene
        private bool isPurchased;

        // Action Type to know what to do once purchased
        PurchaseCheckActionType purchaseActionType;

        // Menu Object - If Action is certain type, this will be used to change which items are unselectable
        GameMenu menu;

        // Image that appears to tell user that the game is not purchased and doesn't have access to features
        public MRPGDrawableObject warningImage;

        // Draw object by id stored in a GameMenu, these are used to gray out image when we're in trialmode
        MRPGDrawableObject thankYouImage;

        // Scene we'll swap to when we are in trialmode and get purchased the game
        string thankYouScene;

        #endregion Variables

        #region Constructors

        // Constructor without any draw objects
        // Order of Variables: new PurchaseCheck(scene in, Purchase check type)
        public PurchaseCheck(Scene s, PurchaseCheckActionType type)
        {
            Owner = s;
            // Captures the trial state at construction. Process watches for the switch from trial
            // to full. isPurchased only ever goes to true, so the action runs at most once per
            // object.
            isPurchased = !Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode; // Defined by what state you are currently in

            purchaseActionType = type;

            Initialize();
        }

        // Constructor with menu, but no draw object with it
        public PurchaseCheck(Scene s, PurchaseCheckActionType type, GameMenu menuToAlter)
            : this(s, type)
        {
            menu = menuToAlter;
        }

        // Constructor with Menu Item
        public PurchaseCheck(Scene s, PurchaseCheckActionType type, GameMenu menuToAlter, MRPGDrawableObject drawObject)
            : this(s, type)
        {
            menu = menuToAlter;
            thankYouImage = drawObject;
        }

        // Constructor with draw object, but no menu
        public PurchaseCheck(Scene s, PurchaseCheckActionType type, MRPGDrawableObject drawObject)
            : this(s, type)
        {
            thankYouImage = drawObject;
        }

        // Constructor with thankYouScene, but no menu
        public PurchaseCheck(Scene s, PurchaseCheckActionType type, string thankYouSceneName)
            : this(s, type)
        {
            thankYouScene = thankYouSceneName;
        }

        #endregion Constructors

        #region Process

        // Process
        public override void Process()
        {
            // Active is not set by any constructor, so nothing runs until a caller sets it. Once
            // active, the warning image follows the live trial state each frame.
            if (Active)
            {
                // Allows us to compare the current trial status with the trial status the last frame
                if (!isPurchased) { if (!Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode) { isPurchased = true;

                // Execute action once per purchase
                switch (purchaseActionType)
                {
                    // Do nothing
                    case PurchaseCheckActionType.Nothing:
                        break;

                    // Make the first menu item selectable once purchased DEPRICATED
                    case PurchaseCheckActionType.PurchaseUnselectable:
                        // Needs a non-null menu, which only the GameMenu constructors provide. The
                        // steps select item 0, restore selectability, then highlight for
                        // PlayerAlpha.
                        menu.SetSelection(0);
                        menu.ResetSelectability();
                        menu.HighlightSelections(PlayerManager.PlayerAlpha);
                        break;

                    // Make 1st Item & Image selectable if trialmode
                    case PurchaseCheckActionType.PurchaseUnselectableImageDisplay:
                        // Same steps and the same non-null menu requirement as
                        // PurchaseUnselectable.
                        menu.SetSelection(0);
                        menu.ResetSelectability();
                        menu.HighlightSelections(PlayerManager.PlayerAlpha);
                        break;

                    // Previously trial mode, and now we are in the full game. Load thank you scene
                    case PurchaseCheckActionType.ThankYouScene:
                        // The thank-you scene is queued for PlayerAlpha only, paired with a single
                        // 0.
                        List<Player> listPlayer = new List<Player>();
                        listPlayer.Add(PlayerManager.PlayerAlpha);

                        List<int> listInt = new List<int>();
                        listInt.Add(0);

                        SceneToLoad scene = new SceneToLoad(thankYouScene, listPlayer, listInt, false);

                        GameManager.ScenesToLoad.Add(scene);
                        // Unloads the first loaded scene whose Name matches the owner. If none
                        // matches, FirstOrDefault adds null to the unload list.
                        GameManager.ScenesToUnload.Add(GameManager.Scenes.FirstOrDefault(n => n.Name == Owner.Name)); // The scene itself will be unloaded
                        break;
                }
                }}

                // Warning Image
                if (Microsoft.Xna.Framework.GamerServices.Guide.IsTrialMode) { if (warningImage != null) { warningImage.Visible = true; } }
                else { if (warningImage != null) { warningImage.Visible = false; } }
            }
        }

        #endregion Process
    }
}
