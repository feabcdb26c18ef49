#region Using Statements
using System;

using Microsoft.Xna.Framework.Audio;
#endregion

namespace AvatarRailPanic
{
    /// <summary>
    /// The XACT audio engine with its wave bank and sound bank, from Content/Audio.
    /// </summary>
    class AudioObjects
    {
        public AudioEngine audioEngine;
        public WaveBank waveBank;
        public SoundBank soundBank;

        public AudioObjects()
        {
            audioEngine = new AudioEngine("Content/Audio/Audio.xgs");
            waveBank = new WaveBank(audioEngine, "Content/Audio/Audio.xwb");
            soundBank = new SoundBank(audioEngine, "Content/Audio/Audio.xsb");
        }
    }

    /// <summary>
    /// Plays one music cue at a time in the Music category, and fades it out.
    /// </summary>
    class Music
    {
        #region Fields
        AudioObjects audioObjects;
        Cue cue;
        float fadeRate, fadeVolume;
        #endregion

        public Music(AudioObjects audioObjects)
        {
            this.audioObjects = audioObjects;
        }

        #region Properties
        /// <summary>
        /// The volume of the Music category, from 0 to 1.
        /// </summary>
        public float Volume
        {
            set { audioObjects.audioEngine.GetCategory("Music").SetVolume(value); }
        }

        /// <summary>
        /// True while the music is fading out.
        /// </summary>
        public bool IsFading
        {
            get { return fadeRate > 0; }
        }

        public bool IsPlaying
        {
            get { return cue != null && cue.IsPlaying; }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Plays the named cue at the volume; the same cue already playing keeps playing.
        /// </summary>
        public void Play(string cueName, float volume)
        {
            fadeRate = 0;
            Volume = volume;
            if (IsPlaying && cue.Name == cueName)
                return;

            Stop();
            cue = audioObjects.soundBank.GetCue(cueName);
            cue.Play();
        }

        public void Stop()
        {
            fadeRate = 0;
            if (cue != null)
                cue.Stop(AudioStopOptions.Immediate);
            cue = null;
        }

        /// <summary>
        /// Fades the music out from volume over the next updates, at rate per elapsed millisecond,
        /// then stops it.
        /// </summary>
        public void StartFadeOut(float rate, float volume)
        {
            fadeRate = rate;
            fadeVolume = volume;
        }

        /// <summary>
        /// Fades the music out at once, in steps of the elapsed milliseconds, and stops it.
        /// </summary>
        public void FadeOutAndStop(float elapsedMilliseconds, float rate, float volume)
        {
            StartFadeOut(rate, volume);
            while (IsFading)
                Update(Math.Max(elapsedMilliseconds, 1));
        }

        /// <summary>
        /// Called by the screen manager each frame to run the fade.
        /// </summary>
        public void Update(float elapsedMilliseconds)
        {
            if (!IsFading)
                return;

            fadeVolume -= fadeRate * elapsedMilliseconds;
            if (fadeVolume > 0)
                Volume = fadeVolume;
            else
                Stop();
        }
        #endregion
    }
}
