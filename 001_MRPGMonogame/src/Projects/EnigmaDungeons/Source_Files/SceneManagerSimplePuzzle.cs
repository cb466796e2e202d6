/*
 * Builds a full-screen purchase teaser scene, attaches it to PlayerManager.PlayerAlpha as an
 * active scene, and supplies a name test for the puzzle controller object.
 */
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using MRPG;
using MRPG.GUI;
using GameName;
namespace GameName
{
    public partial class SceneManagerEnigmaDungeons
    {
        private static bool IsRoguePuzzleController(MRPGObject n)
        {
            // The string comparison is exact and case-sensitive, so any object with this name
            // matches.
            return n.Name == "RoguePuzzleController";
        }

        public void EnigmaDungeonsPurchaseScreen()
        {
            MRPG.Scene scene178 = new Scene(ScenePlacementType.OnCamera);
            MRPG.Camera2D camera178 = new MRPG.Camera2D(scene178, CameraScreenPosition.FillScreen);
            scene178.Cameras.Add(camera178);
            scene178.Name = "EnigmaDungeonsPurchaseScreen";
            // The directive is not kept in a variable; it gets the scene, the scene's own name,
            // and the main menu scene name twice.
            new PurchaseTeaserButtonPressDirective(scene178, "EnigmaDungeonsPurchaseScreen", "EnigmaDungeonsMainMenu", "EnigmaDungeonsMainMenu", true, Buttons.A, Buttons.B, Buttons.X, "Images\\Enigma Dungeons\\purchaseScreen", Vector2.Zero, 0f, Vector2.One);
            // The scene is added last, after its camera, name and directive are set up.
            PlayerManager.PlayerAlpha.AddActiveScene(scene178);
        }
    }
}
