/*
 * Owns one cue from the music sound bank and starts it as soon as the object is built.
 * AudioManager keeps these in its music list, pauses and resumes them by name, and removes them
 * once Delete is set.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;

namespace MRPG
{
    public class AudioMusic
    {
        public String Name;
        private Cue cue;
        private AudioEmitter emitter = new AudioEmitter();
        private AudioListener listener = new AudioListener();
        public bool Delete;

        private MRPGDrawableObject MRPGEmitter;
        private MRPGDrawableObject MRPGListener;

        public AudioMusic(string name, string audioReference)
        {
            Name = name;
            cue = AudioManager.MusicSoundBank.GetCue(audioReference);
            Delete = false;
            cue.Play();
        }

        public void Play()
        {
            // A stopped cue cannot be played again, so a fresh one is fetched from the bank under
            // the same cue name.
            if (cue.IsStopped) cue = AudioManager.MusicSoundBank.GetCue(cue.Name);
            if (!cue.IsPlaying) cue.Play();
            // Resumes a cue that Pause left paused.
            if (cue.IsPaused) cue.Resume();
        }

        public void Pause()
        {
            if (cue.IsPlaying && !cue.IsPaused) cue.Pause();
        }
    }
}
