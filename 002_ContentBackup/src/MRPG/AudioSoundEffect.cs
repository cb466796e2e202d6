/*
 * Holds one effect cue from the sound-effect bank, either plain or positioned in 3D relative to
 * two drawable objects. AudioManager calls Process on every update. For a 3D effect that is
 * playing, Process copies the listener's and emitter's X and Y onto a flat plane at z = 0 and
 * reapplies the 3D settings. For any effect whose cue has stopped, it sets Delete so the manager
 * drops the effect.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
#endregion

namespace MRPG
{
    public class AudioSoundEffect
    {
        public String Name;
        private Cue cue;
        private AudioEmitter emitter = new AudioEmitter();
        private AudioListener listener = new AudioListener();
        private bool Is3D;
        public bool Delete;

        private MRPGDrawableObject MRPGEmitter;
        private MRPGDrawableObject MRPGListener;

        public AudioSoundEffect(string name, string audioReference)
        {
            Name = name;
            cue = AudioManager.SoundEffectSoundBank.GetCue(audioReference);
            Is3D = false;
            Delete = false;
            cue.Play();
        }

        /// <summary>
        /// Unlike the plain constructor, this one does not start the cue, so Play has to be called.
        /// </summary>
        public AudioSoundEffect(string name, string audioReference, MRPGDrawableObject mrpgEmitter, MRPGDrawableObject mrpgListener)
        {
            Name = name;
            cue = AudioManager.SoundEffectSoundBank.GetCue(audioReference);
            Is3D = true;
            MRPGEmitter = mrpgEmitter;
            MRPGListener = mrpgListener;
        }

        public void Play()
        {
            if (!cue.IsPlaying) cue.Play();
            if (cue.IsPaused) cue.Resume();
        }

        public void Pause()
        {
            if (!cue.IsPaused) cue.Pause();
        }

        public bool Playing
        {
            get { return cue.IsPlaying; }
        }

        public bool Paused
        {
            get { return cue.IsPaused; }
        }

        public void Process()
        {
            if (cue.IsPlaying && Is3D)
            {
                // Any exception from reading the objects or applying 3D is swallowed, so a missing
                // emitter or listener leaves the cue unpositioned for that call.
                try
                {
                    listener.Position = new Vector3(MRPGListener.Position.X, MRPGListener.Position.Y, 0);
                    emitter.Position = new Vector3(MRPGEmitter.Position.X, MRPGEmitter.Position.Y, 0);
                    cue.Apply3D(listener, emitter);
                }
                catch
                {
                }
            }

            // Finished effects leave AudioManager's list this way.
            if (cue.IsStopped) Delete = true;
        }
    }
}
