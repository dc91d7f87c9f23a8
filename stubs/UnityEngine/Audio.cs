// Unity engine stand-in: audio sources, clips and the listener. Nothing is heard; play state is kept.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip()
        {
        }

        // Seconds; 0 unless the host sets it (a clip of length 0 is over as soon as it starts).
        public float length { get; set; }
    }

    public class AudioSource : Behaviour
    {
        private bool _playing;
        private float _startTime;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }

        // Playing from Play() until Stop(), or until the clip's length has passed (real time)
        // unless it loops.
        public bool isPlaying
        {
            get
            {
                if (!_playing || clip == null)
                    return false;
                if (loop)
                    return true;
                return Time.realtimeSinceStartup - _startTime < clip.length;
            }
        }

        public void Play()
        {
            _playing = true;
            _startTime = Time.realtimeSinceStartup;
        }

        public void Stop()
        {
            _playing = false;
        }

        // One-shots overlap and do not change isPlaying.
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class AudioListener : Behaviour
    {
        private static float _volume = 1f;

        public static float volume
        {
            get { return _volume; }
            set { _volume = value; }
        }
    }
}
