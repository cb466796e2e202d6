using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using EasyStorage;

namespace MRPG.GUI
{
    /// <summary>
    /// The nine members take 0 to 8, and every alias below reuses one of them, so a switch may
    /// label each value only once.
    /// </summary>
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

        // SoundEffectsVolumePercent: sound effects volume in digits
        SoundEffectsVolumeLevel = SoundEffectsVolumePercent,
        // SoundEffectVolumeTabs: sound effects volume in tabs
        SoundEffectsVolume = SoundEffectVolumeTabs,
        /// <summary>
        /// Volume and SoundEffectsVolume both equal 2.
        /// </summary>
        Volume = SoundEffectVolumeTabs,
        // MusicVolumePercent: music volume in digits
        MusicVolumeLevel = MusicVolumePercent,
        // MusicVolumeTabs: music volume in tabs
        MusicVolume = MusicVolumeTabs,
        Difficulty = MusicVolumeTabs,
        // GameSpeedTabs: game speed in tabs
        BrightnessLevel = GameSpeedTabs,
        Brightness = GameSpeedTabs,
    }
}
