// Unity engine stand-in: Application (platform, scene loading, quit, URLs).
using System;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static RuntimePlatform platform
        {
            get { return EngineHost.platform; }
        }

        public static bool isEditor
        {
            get
            {
                RuntimePlatform p = EngineHost.platform;
                return p == RuntimePlatform.WindowsEditor || p == RuntimePlatform.OSXEditor;
            }
        }

        public static bool isPlaying
        {
            get { return true; }
        }

        public static string loadedLevelName
        {
            get { return Player.loadedLevelName; }
        }

        public static bool isLoadingLevel
        {
            get { return Player.pendingLoad != null; }
        }

        public static string persistentDataPath
        {
            get
            {
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity-standin");
            }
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
