// Unity engine stand-in: Application (platform, play state, scene loading, quit, URLs).

namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return EngineHost.platform; }
        }

        // The stand-in is a player in play, never the editor.
        public static bool isPlaying
        {
            get { return true; }
        }

        // The load happens at the end of the current frame (or of the next one, outside a frame).
        public static void LoadLevel(string name)
        {
            Player.RequestLoad(name);
        }

        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            return Player.RequestLoad(levelName);
        }

        // The player stops after the current frame (called outside a frame, after the next one).
        public static void Quit()
        {
            Player.quitCalled = true;
        }

        public static void OpenURL(string url)
        {
            EngineHost.openedUrls.Add(url);
            Player.Log("OpenURL: " + url);
        }
    }
}
