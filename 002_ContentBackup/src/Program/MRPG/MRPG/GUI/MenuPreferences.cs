using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using EasyStorage;

namespace MRPG.GUI
{
    public enum PreferenceSettingsType
    {
        SoundEffectsVolumePercent,
        SoundEffectsVolumeBar,
        SoundEffectVolumeTabs,
        MusicVolumePercent,
        MusicVolumeBar,
        MusicVolumeTabs,
        WindowSizePerent,
        GameDifficulty,
        GameSpeedTabs,
    }
}
