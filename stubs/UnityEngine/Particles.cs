// Unity engine stand-in: ParticleSystem. Nothing is emitted; play and emission state is kept.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool _playing;
        private bool _paused;
        private float _startTime;

        public bool enableEmission { get; set; } = true;
        // Unity's defaults for a new system: a 5 second cycle that loops.
        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;

        // Playing from Play() until Stop(); a system that does not loop ends after
        // duration + startLifetime of game time.
        public bool isPlaying
        {
            get
            {
                if (!_playing || _paused)
                    return false;
                if (loop)
                    return true;
                return Time.time - _startTime < duration + startLifetime;
            }
        }

        public void Play()
        {
            if (_playing && _paused)
            {
                _paused = false;
                return;
            }
            _playing = true;
            _paused = false;
            _startTime = Time.time;
        }

        public void Stop()
        {
            _playing = false;
            _paused = false;
        }
    }
}
