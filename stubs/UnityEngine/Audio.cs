// Stand-in for UnityEngine's AudioSource (Unity is not rebuilt; nothing is heard): the speaker's
// stand-in prints each clip it plays and at what volume.
using System;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        float endTime;

        public bool isPlaying { get { return clip != null && (loop || Time.time < endTime); } }

        public void Play()
        {
            if (clip == null) return;
            endTime = Time.time + clip.length;
            Console.WriteLine("speaker: {0}{1} at volume {2:0.##}", clip.name, loop ? " (loop)" : "", volume);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Console.WriteLine("speaker: {0} at volume {1:0.##}", clip.name, volumeScale);
        }
    }
}
