// Unity engine stand-in: ParticleSystem. Nothing is emitted; play and emission state is kept.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        private bool _playing;
        private bool _paused;
        private float _startTime;

        public bool enableEmission { get; set; } = true;
        public float emissionRate { get; set; } = 10f;
        public bool playOnAwake { get; set; } = true;
        // Unity's defaults for a new system: a 5 second cycle that loops.
        public bool loop { get; set; } = true;
        public float duration { get; set; } = 5f;
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public Color startColor { get; set; } = Color.white;
        public float playbackSpeed { get; set; } = 1f;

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

        public bool isStopped
        {
            get { return !_playing || (!loop && Time.time - _startTime >= duration + startLifetime); }
        }

        public bool isPaused
        {
            get { return _playing && _paused; }
        }

        public float time
        {
            get { return _playing ? Time.time - _startTime : 0f; }
        }

        public int particleCount
        {
            get { return 0; }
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

        public void Play(bool withChildren)
        {
            Play();
        }

        public void Stop()
        {
            _playing = false;
            _paused = false;
        }

        public void Stop(bool withChildren)
        {
            Stop();
        }

        public void Pause()
        {
            if (_playing)
                _paused = true;
        }

        public void Clear()
        {
        }

        public void Emit(int count)
        {
        }
    }
}
