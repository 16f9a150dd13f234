// Stand-in for the Unity engine's audio: no sound is made; sources keep their clip, volume, pitch
// and playing state, and one-shot sounds are recorded.
using System.Collections.Generic;

namespace UnityEngine.Audio
{
    public class AudioMixerGroup : Object { }
}

namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        /// <summary>Clips played with PlayClipAtPoint, with their volume.</summary>
        public static readonly List<(AudioClip clip, float volume)> OneShots = new List<(AudioClip, float)>();

        public AudioClip clip;
        public bool loop;
        public float spatialBlend;
        public float volume = 1;
        public float pitch = 1;
        public int priority = 128;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            OneShots.Add((clip, volume));
        }
    }
}
