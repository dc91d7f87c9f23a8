// Unity engine stand-in: Debug, logging into EngineHost.logs.

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Player.Log(message == null ? "Null" : message.ToString());
        }

        public static void LogWarning(object message)
        {
            // Severity is kept only as a text prefix here.
            Player.Log("Warning: " + (message == null ? "Null" : message.ToString()));
        }

        public static void LogError(object message)
        {
            Player.Log("Error: " + (message == null ? "Null" : message.ToString()));
        }
    }
}
