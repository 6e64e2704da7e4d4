// Stand-in for UnityEngine audio: AudioClip (a blank placeholder, 60 s long by default), AudioSource (keeps its state; plays nothing), AudioListener.
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; set; } = 60;
        public int samples => (int)(length * frequency);
        public int frequency { get; set; } = 44100;
        public int channels { get; set; } = 2;
        public bool LoadAudioData() => true;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) => new AudioClip { m_Name = name, frequency = frequency, channels = channels, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        float startedAt = -1, pausedAt = -1;
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1;
        public float pitch { get; set; } = 1;
        public bool mute { get; set; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        /// <summary>
        /// Playback follows unscaled time at one second per second whatever the pitch; in Unity,
        /// pitch changes the playing speed.
        /// </summary>
        float Elapsed => startedAt < 0 ? 0 : (pausedAt >= 0 ? pausedAt : Time.unscaledTime) - startedAt;
        public bool isPlaying => startedAt >= 0 && pausedAt < 0 && clip != null && (loop || Elapsed < clip.length) && gameObject.activeInHierarchy && enabled;
        public float time
        {
            get => clip == null || startedAt < 0 ? 0 : loop ? Elapsed % clip.length : System.Math.Min(Elapsed, clip.length);
            set { if (startedAt >= 0) startedAt = (pausedAt >= 0 ? pausedAt : Time.unscaledTime) - value; }
        }
        public void Play() { startedAt = Time.unscaledTime; pausedAt = -1; }
        /// <summary>
        /// The delay is ignored here; Unity waits that many samples, counted at 44.1 kHz, before
        /// playing.
        /// </summary>
        public void Play(ulong delay) => Play();
        public void PlayDelayed(float delay) { Play(); startedAt += delay; }
        public void Stop() { startedAt = -1; pausedAt = -1; }
        public void Pause() { if (startedAt >= 0 && pausedAt < 0) pausedAt = Time.unscaledTime; }
        public void UnPause() { if (pausedAt >= 0) { startedAt += Time.unscaledTime - pausedAt; pausedAt = -1; } }
        public void PlayOneShot(AudioClip clip) { }
        public void PlayOneShot(AudioClip clip, float volumeScale) => PlayOneShot(clip);
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
    }

    public sealed class AudioListener : Behaviour
    {
        public static float volume = 1;
        public static bool pause;
    }
}
