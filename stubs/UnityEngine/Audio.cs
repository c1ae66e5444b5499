// Stand-in for the Unity engine (plain stand-in; nothing is drawn or played): audio clips and sources keep their values; no sound is played; a play that does not loop ends when the clip's length has passed.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum AudioSourceCurveType { CustomRolloff, SpatialBlend, ReverbZoneMix, Spread }
    public enum AudioRolloffMode { Logarithmic, Linear, Custom }
    public enum AudioDataLoadState { Unloaded, Loading, Loaded, Failed }

    public sealed class AudioClip : Object
    {
        float[] m_data;
        AudioClip() { }
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0;
        public AudioDataLoadState loadState => AudioDataLoadState.Loaded;
        public bool LoadAudioData() => true;
        /// <summary>
        /// The stream flag is ignored, and the samples start as zeros.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency, m_data = new float[Math.Max(0, lengthSamples * channels)] };
        }
        public bool GetData(float[] data, int offsetSamples)
        {
            if (data == null) return false;
            Array.Copy(m_data, Math.Min(offsetSamples * channels, m_data.Length), data, 0, Math.Min(data.Length, Math.Max(0, m_data.Length - offsetSamples * channels)));
            return true;
        }
    }

    public sealed class AudioSource : Behaviour
    {
        readonly List<(AudioClip clip, float volume)> m_oneShots = new List<(AudioClip, float)>();
        bool m_playing, m_paused;
        float m_start;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public float spatialBlend { get; set; }
        public float minDistance { get; set; } = 1;
        public float maxDistance { get; set; } = 500;
        public AudioRolloffMode rolloffMode { get; set; }
        /// <summary>
        /// Set only by Play and Stop here, not moved on during playback as in Unity.
        /// </summary>
        public float time { get; set; }
        public bool isPlaying
        {
            get
            {
                if (m_playing && !m_paused && !loop && clip != null && Time.time - m_start >= clip.length) m_playing = false;
                return m_playing && !m_paused;
            }
        }
        /// The clips handed to PlayOneShot, in order (stand-in only: nothing is heard).
        public IList<(AudioClip clip, float volume)> PlayedOneShots => m_oneShots;

        public void Play() { m_playing = true; m_paused = false; time = 0; m_start = Time.time; }
        public void Stop() { m_playing = false; m_paused = false; time = 0; }
        public void Pause() { if (m_playing) m_paused = true; }
        public void PlayOneShot(AudioClip clip) => PlayOneShot(clip, 1f);
        public void PlayOneShot(AudioClip clip, float volumeScale) { if (clip != null) m_oneShots.Add((clip, volumeScale)); }
        /// <summary>
        /// Does nothing here, while Unity makes a temporary object that plays the clip at the
        /// position.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }
}
