// Unity engine stand-in: Screen size, set by the host (854 x 480 unless it says otherwise).
namespace UnityEngine
{
    public static class Screen
    {
        public static int width { get; internal set; } = 854;
        public static int height { get; internal set; } = 480;
    }
}
