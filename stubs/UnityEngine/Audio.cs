// Stands in for the Unity engine: AudioClip (a named placeholder, no sound) and AudioSource, which prints what it would play.
using System.Globalization;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        internal AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        bool playing;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }

        // placeholder clips have no length: a clip plays until Stop
        public bool isPlaying { get { return playing; } }

        public void Play()
        {
            playing = clip != null;
            if (playing) Engine.Print("Audio " + name + ": play " + clip.name + " volume " + volume.ToString("0.###", CultureInfo.InvariantCulture) + (loop ? " loop" : ""));
        }

        public void Stop()
        {
            if (playing) Engine.Print("Audio " + name + ": stop " + clip.name);
            playing = false;
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale)
        {
            if (oneShot != null) Engine.Print("Audio " + name + ": play once " + oneShot.name + " volume " + (volume * volumeScale).ToString("0.###", CultureInfo.InvariantCulture) + (pitch != 1f ? " pitch " + pitch.ToString("0.###", CultureInfo.InvariantCulture) : ""));
        }
    }
}
