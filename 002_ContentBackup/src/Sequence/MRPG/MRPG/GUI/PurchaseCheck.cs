using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace MRPG.GUI
{
    /// <summary>
    /// Nothing is 0 and the default; the two aliases reuse 1 and 2, so they add no cases.
    /// </summary>
    public enum PurchaseCheckActionType
    {
        Nothing,
        PurchaseUnselectable,
        PurchaseUnselectableImageDisplay,
        ImageDisplay,
        ThankYouScene,

        // PurchaseUnselectable: on purchase the menu's selectability is reset
        IsEnigmaDungeonsUnlocked = PurchaseUnselectable,
        // PurchaseUnselectableImageDisplay: the same, for the menu with the trial warning image
        AwardPurchase = PurchaseUnselectableImageDisplay,
    }
}
