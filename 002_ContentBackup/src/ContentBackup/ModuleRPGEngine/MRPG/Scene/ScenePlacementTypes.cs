using Microsoft.Xna.Framework;

namespace MRPG
{
    public enum ScenePlacementType
    {
        Back = -1,
        Game,
        GameGUI,
        Battle,
        BattleGUI,
        GUI,
        Front
    }
}
