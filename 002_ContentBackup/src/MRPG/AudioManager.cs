/*
 * Holds the central static audio state for the XNA audio engine: one engine with separate wave and
 * sound banks for effects and for music, plus lists of the effect and music instances currently
 * alive. InitializeAudioEngine has to run first, because every AudioSoundEffect and AudioMusic
 * constructor pulls its cue from these banks. Callers start, pause and flag sounds by name through
 * the helpers. Process, called once per update, drops flagged instances, lets each effect update
 * itself, pushes the combined volumes to the engine categories and ticks the engine.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace MRPG
{
    public static class AudioManager
    {
        //Sound data files
        public static AudioEngine Engine;
        public static WaveBank SoundEffectWaveBank;
        public static SoundBank SoundEffectSoundBank;
        public static WaveBank MusicWaveBank;
        public static SoundBank MusicSoundBank;

        //Sound effects & music list
        public static List<AudioSoundEffect> AudioSoundEffectList = new List<AudioSoundEffect>();
        /// <summary>
        /// Rebuilt on each Process call; it collects the effects to drop so that removal is kept
        /// apart from the scan.
        /// </summary>
        private static List<AudioSoundEffect> audioEffectToRemove;
        public static List<AudioMusic> AudioMusicList = new List<AudioMusic>();
        private static List<AudioMusic> audioMusicToRemove;

        //Player sound/music volume
        public static int UserSoundEffectVolume = 80; // (from 0-100)
        /// <summary>
        /// A 0–100 percentage like the effect volume; SetUserMusicVolume clamps it.
        /// </summary>
        public static int UserMusicVolume = 80;

        //Volume we set for the entire game's sound/music effect volume
        public static float GlobalSoundEffectVolume = 1f;
        /// <summary>
        /// The global volumes are plain multipliers, so 1 leaves the user setting unchanged.
        /// </summary>
        public static float GlobalMusicVolume = 1f;

        public static void InitializeAudioEngine(string engine, string seWBank, string seSBank, string mWBank, string mSBank)
        {
            Engine = new AudioEngine(engine);
            SoundEffectWaveBank = new WaveBank(Engine, seWBank);
            SoundEffectSoundBank = new SoundBank(Engine, seSBank);
            MusicWaveBank = new WaveBank(Engine, mWBank);
            MusicSoundBank = new SoundBank(Engine, mSBank);
        }

        /// <summary>
        /// Removal runs before the effects are processed, so an effect that marks itself Delete
        /// inside its own Process is only dropped on the next call.
        /// </summary>
        public static void Process()
        {
            audioEffectToRemove = new List<AudioSoundEffect>();
            //Check to see if sound is marked for removal

            for (int i = 0; i < AudioSoundEffectList.Count; i++)
            {
                if (AudioSoundEffectList[i].Delete)
                {
                    audioEffectToRemove.Add(AudioSoundEffectList[i]);
                }
            }

            foreach (AudioSoundEffect a in audioEffectToRemove)
            {
                for (int i = 0; i < AudioSoundEffectList.Count; i++)
                {
                    if (a == AudioSoundEffectList[i])
                    {
                        AudioSoundEffectList.RemoveAt(i);
                    }
                }
            }

            foreach (AudioSoundEffect a in AudioSoundEffectList)
            {
                a.Process();
            }

            audioMusicToRemove = new List<AudioMusic>();
            foreach (AudioMusic a in AudioMusicList)
            {
                if (a.Delete)
                {
                    // Music is paused here because StopAllMusic only sets the flag.
                    a.Pause();
                    audioMusicToRemove.Add(a);
                }
            }

            foreach (AudioMusic a in audioMusicToRemove)
            {
                for (int i = 0; i < AudioMusicList.Count; i++)
                {
                    if (a == AudioMusicList[i])
                    {
                        AudioMusicList.RemoveAt(i);
                    }
                }
            }

            // The category volume is user percent × 0.01 × global; with user 80 and global 0.5
            // that gives 0.4.
            AudioCategory sounds = AudioManager.Engine.GetCategory("SoundEffect");
            sounds.SetVolume(AudioManager.UserSoundEffectVolume * 0.01f * AudioManager.GlobalSoundEffectVolume);
            AudioManager.Engine.GetCategory("Music").SetVolume(AudioManager.UserMusicVolume * 0.01f * AudioManager.GlobalMusicVolume);

            // The per-update engine tick that follows all list and volume changes, so Process has
            // to be called regularly.
            AudioManager.Engine.Update();
        }

        #region Sound Effects Functions

        /// <summary>
        /// Always adds a new instance, so repeated calls with one name stack several copies, which
        /// the name-based helpers then treat together. The constructor already starts the cue, so
        /// Play only acts if it is not playing.
        /// </summary>
        public static void PlaySoundEffect(string audioReference)
        {
            AudioSoundEffect a = new AudioSoundEffect(audioReference, audioReference);
            a.Play();
            AudioSoundEffectList.Add(a);
        }

        /// <summary>
        /// Also counts instances flagged Delete that Process has not removed yet.
        /// </summary>
        public static bool SoundEffectExists(string audioReference)
        {
            bool f = false;
            foreach (AudioSoundEffect a in AudioSoundEffectList)
            {
                if (a.Name == audioReference)
                {
                    f = true;
                }
            }
            return f;
        }

        public static void PauseSoundEffect(string audioReference)
        {
            foreach (AudioSoundEffect a in AudioSoundEffectList)
            {
                if (a.Name == audioReference) a.Pause();
            }
        }

        /// <summary>
        /// Pauses and flags every instance with this name; Process removes them on its next run.
        /// </summary>
        public static void StopSoundEffect(string audioReference)
        {
            foreach (AudioSoundEffect a in AudioSoundEffectList)
            {
                if (a.Name == audioReference)
                {
                    a.Pause();
                    a.Delete = true;
                }
            }
        }

        public static void StopAllSoundEffects()
        {
            foreach (AudioSoundEffect a in AudioSoundEffectList)
            {
                a.Pause();
                a.Delete = true;
            }
        }

        public static void ResumeSoundEffect(string audioReference)
        {
            foreach (AudioSoundEffect a in AudioSoundEffectList)
            {
                if (a.Name == audioReference)
                {
                    a.Play();
                }
            }
        }

        /// <summary>
        /// Returns the last matching instance, or null when none match.
        /// </summary>
        public static AudioSoundEffect FindAudio(string audioReference)
        {
            AudioSoundEffect s = null;
            foreach (AudioSoundEffect a in AudioSoundEffectList)
            {
                if (a.Name == audioReference) s = a;
            }
            return s;
        }

        #endregion

        #region Music Functions

        /// <summary>
        /// Reuses an existing entry with that name and clears its Delete flag, so music stopped
        /// earlier in the same update is kept. A new instance is created only when none exists.
        /// </summary>
        public static void PlayMusic(string audioReference)
        {
            bool playing = false;
            foreach (AudioMusic a in AudioMusicList)
            {
                if (a.Name == audioReference)
                {
                    playing = true;
                    a.Delete = false;
                    a.Play();
                }
            }
            if (!playing)
            {
                AudioMusic mus = new AudioMusic(audioReference, audioReference);
                mus.Play();
                AudioMusicList.Add(mus);
            }
        }

        public static void PauseMusic(string audioReference)
        {
            foreach (AudioMusic a in AudioMusicList)
            {
                if (a.Name == audioReference) a.Pause();
            }
        }

        public static void StopMusic(string audioReference)
        {
            PauseMusic(audioReference);
            foreach (AudioMusic a in AudioMusicList)
            {
                if (a.Name == audioReference)
                {
                    a.Delete = true;
                }
            }
        }

        /// <summary>
        /// Only flags the music; it keeps sounding until Process pauses and removes it.
        /// </summary>
        public static void StopAllMusic()
        {
            foreach (AudioMusic a in AudioMusicList)
            {
                a.Delete = true;
            }
        }
        #endregion

        /// <summary>
        /// Clamped to 0–100, so 130 becomes 100 and -5 becomes 0.
        /// </summary>
        public static void SetUserSoundEffectVolume(int percent)
        {
            UserSoundEffectVolume = Math.Min(100, percent);
            UserSoundEffectVolume = Math.Max(UserSoundEffectVolume, 0);
        }

        public static void SetUserMusicVolume(int percent)
        {
            UserMusicVolume = Math.Min(100, percent);
            UserMusicVolume = Math.Max(UserMusicVolume, 0);
        }

        //set to percent out of 100. So like 25 is 25%
        public static void SetGlobalSoundEffectVolume(int percent)
        {
            // Not clamped, so 150 gives a multiplier of 1.5.
            GlobalSoundEffectVolume = percent * .01f;
        }

        public static void SetGlobalMusicVolume(int percent)
        {
            GlobalMusicVolume = percent * .01f;
        }
    }
}
