using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

namespace MRPG.GUI
{
    public enum PurchaseCheckActionType
    {
        Nothing,
        PurchaseUnselectable,
        PurchaseUnselectableImageDisplay,
        ImageDisplay,
        ThankYouScene,
    }
}
