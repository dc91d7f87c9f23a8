// Unity engine stand-in: Random with Unity's ranges, backed by a re-seedable System.Random.
namespace UnityEngine
{
    public static class Random
    {
        private static int _seed = System.Environment.TickCount;
        private static System.Random _rng = new System.Random(_seed);

        // Setting the seed restarts the sequence, so runs can be made deterministic.
        public static int seed
        {
            get { return _seed; }
            set
            {
                _seed = value;
                _rng = new System.Random(value);
            }
        }

        // In [0, 1], both ends inclusive as in Unity.
        public static float value
        {
            get { return (float)(_rng.Next(0, 16777217) / 16777216.0); }
        }

        // min inclusive, max exclusive; returns min when max <= min.
        public static int Range(int min, int max)
        {
            if (max <= min) return min;
            return _rng.Next(min, max);
        }

        // min and max both inclusive.
        public static float Range(float min, float max)
        {
            return min + (max - min) * value;
        }
    }
}
