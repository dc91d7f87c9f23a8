// Unity engine stand-in: Time, advanced by the host's frame step.
namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;

        public static float deltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; private set; }

        public static float timeScale
        {
            get { return scale; }
            set { scale = value < 0f ? 0f : value; }
        }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            realtimeSinceStartup += dt;
            deltaTime = dt * scale;
            time += deltaTime;
            // Unity keeps fixedDeltaTime at its set value (0.02 by default); this stub overwrites
            // it each frame with the scaled frame step.
            fixedDeltaTime = deltaTime;
        }

        internal static void Reset()
        {
            scale = 1f;
            deltaTime = 0f;
            time = 0f;
            unscaledDeltaTime = 0f;
            unscaledTime = 0f;
            realtimeSinceStartup = 0f;
            fixedDeltaTime = 0.02f;
            frameCount = 0;
        }
    }
}
