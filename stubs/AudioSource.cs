// Stand-in for UnityEngine.AudioSource: its state only, no sound.
namespace UnityEngine {
    public class AudioSource : Behaviour {
        public AudioClip clip;
        public bool loop, mute, playOnAwake = true;
        public float pitch = 1, volume = 1, time;
        public bool isPlaying { get; private set; }
        /// <summary>The last clip played once over the rest, for the host to read.</summary>
        public AudioClip lastOneShot { get; private set; }

        public void Play() {
            isPlaying = true;
        }

        public void Stop() {
            isPlaying = false;
        }

        public void PlayOneShot(AudioClip clip) {
            lastOneShot = clip;
        }
    }
}
