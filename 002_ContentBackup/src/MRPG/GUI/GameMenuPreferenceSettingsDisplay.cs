/*
 * Draws one preference value of a GameMenu as sprite frames, with the layout chosen by
 * PreferenceSettingsType. Percent types split a volume into four glyph slots, three digits and a
 * percent sign. Each slot has its own Animate and a sprite sheet over one shared texture. Tab
 * types play a single animation whose index is the tab count or the game speed. Process reads the
 * current value from AudioManager or GameProperties and selects animations. Draw places them from
 * the menu's current position, so the display follows the menu.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;

namespace MRPG.GUI
{
    public class GameMenuPreferenceSettingsDisplay : MRPGDrawableObject
    {
        private GameMenu MenuOwner;
        private PreferenceSettingsType Type;
        private SpriteSheet sprite2, sprite3, sprite4;
        private Animate[] animation;
        /// <summary>
        /// Animation index for each slot: 0 to 9 are digits, 10 is the percent sign and 11 is
        /// blank, as the Process cases use them.
        /// </summary>
        private int[] percentAnimation;
        /// <summary>
        /// The percent arrays exist only for the percent types; other types leave them null and use
        /// animation[0] alone.
        /// </summary>
        private int[] frameToDraw;
        private int tabsInterval; // use only for displays like "Sound Effects Volume: X Tab" where X is any number and tabsInterval is the value per tab, where tabs includes a blank sprite and not only the colored tabs

        public Vector2 RelativePosition;

        public GameMenuPreferenceSettingsDisplay(Scene s, GameMenu menuOwner, PreferenceSettingsType type,
            int tabAmount, string image, IVector2 framesOnSheet, int[][] animations, int framesPerSecond, Vector2 relPos, int lay)
        {
            Owner = s;
            MenuOwner = menuOwner;
            Type = type;
            tabsInterval = tabAmount;
            // Four sprite sheets over one texture let each slot draw its own frame, and the index
            // arrays are sized 4 to match.
            if (Type == PreferenceSettingsType.SoundEffectsVolumePercent ||
                Type == PreferenceSettingsType.MusicVolumePercent)
            {
                Texture2D t = Owner.LoadTexture(image);
                sprite = new SpriteSheet(t, framesOnSheet);
                sprite2 = new SpriteSheet(t, framesOnSheet);
                sprite3 = new SpriteSheet(t, framesOnSheet);
                sprite4 = new SpriteSheet(t, framesOnSheet);
                animation = new Animate[4];
                percentAnimation = new int[4];
                frameToDraw = new int[4];
                for(int i = 0; i <= 3; i++)
                {
                    animation[i] = new Animate(animations, framesPerSecond, false);
                    percentAnimation[i] = 0;
                    frameToDraw[i] = 0;
                }
            }
            else
            {
                Texture2D t = Owner.LoadTexture(image);
                sprite = new SpriteSheet(t, framesOnSheet);
                animation = new Animate[1] { 
                    new Animate(animations, framesPerSecond, false) };
            }

            RelativePosition = relPos;
            position = menuOwner.Position + relPos;
            rotation = 0f;
            scale = Vector2.One;
            color = Color.White;
            visibility = 1f;
            visible = true;
            layer = lay;
            // Registers this display with its menu.
            MenuOwner.PreferenceSettingsDisplay.Add(this);

            InitializeDraw();
        }

        /// <summary>
        /// Passes a tabAmount of 0. Tab types need a positive interval whenever the volume is above
        /// zero, because the counting loop in Process ends only once its total reaches the volume.
        /// </summary>
        public GameMenuPreferenceSettingsDisplay(Scene s, GameMenu menuOwner, PreferenceSettingsType type, 
            string image, IVector2 framesOnSheet, int[][] animations, int framesPerSecond, Vector2 relPos, int lay)
            :this(s, menuOwner, type, 0, image, framesOnSheet, animations, framesPerSecond, relPos, lay)
        {
        }

        public override void Process()
        {
            switch (Type)
            {
                default:
                    {
                        break;
                    }
                case (PreferenceSettingsType.SoundEffectsVolumePercent):
                    string s = AudioManager.UserSoundEffectVolume.ToString();
                    // Examples: 100 gives slots 1, 0, 0; 75 gives blank, 7, 5; 3 gives blank,
                    // blank, 3. A volume of 0 or below takes the else branch and shows blank,
                    // blank, 0. The fourth slot is always the percent sign.
                    if (AudioManager.UserSoundEffectVolume >= 100)
                    {
                        // 3 digits
                        percentAnimation[0] = int.Parse(s[0].ToString());
                        percentAnimation[1] = int.Parse(s[1].ToString());
                        percentAnimation[2] = int.Parse(s[2].ToString());
                    }
                    else if (AudioManager.UserSoundEffectVolume < 100 && AudioManager.UserSoundEffectVolume >= 10)
                    {
                        // 2 digits
                        percentAnimation[0] = 11; // hide first blank character
                        percentAnimation[1] = int.Parse(s[0].ToString());
                        percentAnimation[2] = int.Parse(s[1].ToString());
                    }
                    else if (AudioManager.UserSoundEffectVolume < 10 && AudioManager.UserSoundEffectVolume >= 1)
                    {
                        // 1 digits
                        percentAnimation[0] = 11; // hide first blank character
                        percentAnimation[1] = 11;
                        percentAnimation[2] = int.Parse(s[0].ToString());
                    }
                    else
                    {
                        percentAnimation[0] = 11;
                        percentAnimation[1] = 11;
                        percentAnimation[2] = 0;
                    }
                    percentAnimation[3] = 10; // percent sign

                    // Each slot's animation is selected and advanced here, and Draw reads the
                    // resulting frames.
                    for(int i = 0; i <= 3; i ++)
                    {
                        animation[i].Play(percentAnimation[i], false);
                        frameToDraw[i] = animation[i].AnimateSprite();
                    }

                    break;



                case (PreferenceSettingsType.SoundEffectVolumeTabs):
                    int num, total, tabs;
                    num = AudioManager.UserSoundEffectVolume;
                    total = 0;
                    tabs = 0;

                    // Counts the tabs needed to reach the volume, rounding up. With an interval of
                    // 10 and a volume of 45, totals run 10 to 50, giving 5 tabs. A volume of 0
                    // gives 0 tabs, the blank sprite.
                    while (total < num)
                    {
                        total += tabsInterval;
                        tabs++;
                    }
                    animation[0].Play(tabs, false);
                    break;



                // Same digit layout as the sound-effect case, reading UserMusicVolume instead.
                case (PreferenceSettingsType.MusicVolumePercent):
                    string sMusic = AudioManager.UserMusicVolume.ToString();
                    if (AudioManager.UserMusicVolume >= 100)
                    {
                        // 3 digits
                        percentAnimation[0] = int.Parse(sMusic[0].ToString());
                        percentAnimation[1] = int.Parse(sMusic[1].ToString());
                        percentAnimation[2] = int.Parse(sMusic[2].ToString());
                    }
                    else if (AudioManager.UserMusicVolume < 100 && AudioManager.UserMusicVolume >= 10)
                    {
                        // 2 digits
                        percentAnimation[0] = 11; // hide first blank character
                        percentAnimation[1] = int.Parse(sMusic[0].ToString());
                        percentAnimation[2] = int.Parse(sMusic[1].ToString());
                    }
                    else if (AudioManager.UserMusicVolume < 10 && AudioManager.UserMusicVolume >= 1)
                    {
                        // 1 digits
                        percentAnimation[0] = 11; // hide first blank character
                        percentAnimation[1] = 11;
                        percentAnimation[2] = int.Parse(sMusic[0].ToString());
                    }
                    else
                    {
                        percentAnimation[0] = 11;
                        percentAnimation[1] = 11;
                        percentAnimation[2] = 0;
                    }
                    percentAnimation[3] = 10; // percent sign

                    for (int i = 0; i <= 3; i++)
                    {
                        animation[i].Play(percentAnimation[i], false);
                        frameToDraw[i] = animation[i].AnimateSprite();
                    }

                    break;



                case (PreferenceSettingsType.MusicVolumeTabs):
                    int num2, total2, tabs2;
                    num2 = AudioManager.UserMusicVolume;
                    total2 = 0;
                    tabs2 = 0;

                    // Same rounded-up tab count as the sound-effect tabs.
                    while (total2 < num2)
                    {
                        total2 += tabsInterval;
                        tabs2++;
                    }
                    animation[0].Play(tabs2, false);
                    break;

                case (PreferenceSettingsType.SoundEffectsVolumeBar):
                    
                    break;
                case (PreferenceSettingsType.MusicVolumeBar):
                    
                    break;
                case (PreferenceSettingsType.GameSpeedTabs):
                    // Speed 1 maps to animation 0, so the animation list needs one entry per speed
                    // value, counting from 1.
                    animation[0].Play(GameProperties.GameSpeed - 1, false);
                    break;
                case (PreferenceSettingsType.WindowSizePerent):
                    
                    break;
                case (PreferenceSettingsType.GameDifficulty):
                    
                    break;
            }
        }

        public override void Draw(SpriteBatch spriteBatch)
        {
            if (visible)
            {
                switch (Type)
                {
                    case (PreferenceSettingsType.SoundEffectsVolumeBar) :
                            
                        break;
                    case (PreferenceSettingsType.MusicVolumeBar):

                        break;
                    case (PreferenceSettingsType.WindowSizePerent):

                        break;
                    case (PreferenceSettingsType.GameDifficulty):

                        break;
                    case (PreferenceSettingsType.SoundEffectsVolumePercent):
                    case (PreferenceSettingsType.MusicVolumePercent):
                        // Volume Percentage  draws 4 numbers to remove any inconcistency in text size
                        sprite.Draw(spriteBatch, frameToDraw[0], MenuOwner.Position + RelativePosition + new Vector2(sprite.ImageTileSize.X * -1.5f, 0f), color * visibility, rotation, scale);
                        sprite2.Draw(spriteBatch, frameToDraw[1], MenuOwner.Position + RelativePosition + new Vector2(sprite.ImageTileSize.X * -0.5f, 0f), color * visibility, rotation, scale);
                        sprite3.Draw(spriteBatch, frameToDraw[2], MenuOwner.Position + RelativePosition + new Vector2(sprite.ImageTileSize.X * 0.5f, 0f), color * visibility, rotation, scale);
                        sprite4.Draw(spriteBatch, frameToDraw[3], MenuOwner.Position + RelativePosition + new Vector2(sprite.ImageTileSize.X * 1.5f, 0f), color * visibility, rotation, scale);
                        break;
                    case (PreferenceSettingsType.SoundEffectVolumeTabs):
                    case (PreferenceSettingsType.MusicVolumeTabs):
                    case (PreferenceSettingsType.GameSpeedTabs):
                        // Tab types advance their animation here in Draw, while the percent types
                        // advance theirs in Process.
                        sprite.Draw(spriteBatch, animation[0].AnimateSprite(), MenuOwner.Position + RelativePosition, color * visibility, rotation, scale);
                        break;
                    default:
                        break;
                }
                
                
            }
        }

        public override void PreRender() { }
    }
}
