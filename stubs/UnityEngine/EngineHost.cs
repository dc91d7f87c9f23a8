// Unity engine stand-in: EngineHost, the entry points for the host (example/ and tests); not Unity API.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineHost
    {
        static RuntimePlatform currentPlatform = RuntimePlatform.WindowsEditor;

        // ---- World ----

        // Destroys every scene object (no messages) and clears frame state, input, logs and the
        // Java side; keeps registered scenes, resources and PlayerPrefs.
        public static void Reset()
        {
            Player.Reset();
            javaCalls.Clear();
            JavaSide.answers.Clear();
            openedUrls.Clear();
            currentPlatform = RuntimePlatform.WindowsEditor;
            Screen.width = 854;
            Screen.height = 480;
        }

        public static void RegisterScene(string name, Action build)
        {
            Player.scenes[name] = build;
        }

        public static void RegisterResource(string path, Object asset)
        {
            Resources.registered[path] = asset;
        }

        // Everything made inside `build` is an asset: never updated, not found by Find or
        // FindObjectOfType, no messages. Returns the root that `build` returns.
        public static GameObject MakePrefab(Func<GameObject> build)
        {
            Player.assetDepth++;
            try
            {
                return build();
            }
            finally
            {
                Player.assetDepth--;
            }
        }

        public static void RegisterPrefab(string path, Func<GameObject> build)
        {
            RegisterResource(path, MakePrefab(build));
        }

        // Runs `build` with Awake/OnEnable held back, then gives them (in creation order) to every
        // component made inside whose object is active, as Unity does when it loads a scene.
        public static void Build(Action build)
        {
            Player.Build(build);
        }

        // Loads a registered scene now (as Application.LoadLevel, without waiting for a frame end).
        public static void LoadScene(string name)
        {
            Player.LoadNow(name);
        }

        public static string loadedLevelName
        {
            get { return Player.loadedLevelName; }
        }

        public static Action<string> onSceneLoaded;

        // ---- Frames ----

        public static void Step(float deltaTime = 1f / 30f)
        {
            Player.Step(deltaTime);
        }

        // Stops early once the game has quit.
        public static void Frames(int n, float deltaTime = 1f / 30f)
        {
            for (int i = 0; i < n && !Player.quitRequested; i++)
                Player.Step(deltaTime);
        }

        public static bool quitRequested
        {
            get { return Player.quitRequested; }
        }

        public static void SendApplicationPause(bool paused)
        {
            Player.SendToAll("OnApplicationPause", paused, true);
        }

        public static void SendApplicationFocus(bool focused)
        {
            Player.SendToAll("OnApplicationFocus", focused, true);
        }

        // ---- Input (takes effect on the next Step; screen pixels, origin bottom-left) ----

        public static void PointerDown(Vector2 position)
        {
            InputState.PointerDown(position);
        }

        public static void PointerMove(Vector2 position)
        {
            InputState.PointerMove(position);
        }

        public static void PointerUp(Vector2 position)
        {
            InputState.PointerUp(position);
        }

        // PointerDown, Step, PointerUp, Step.
        public static void Tap(Vector2 position)
        {
            PointerDown(position);
            Step();
            PointerUp(position);
            Step();
        }

        // Down during the next frame, up the frame after.
        public static void PressKey(KeyCode key)
        {
            InputState.PressKey(key);
        }

        public static void HoldKey(KeyCode key, bool down)
        {
            InputState.HoldKey(key, down);
        }

        public static Vector3 acceleration
        {
            get { return InputState.acceleration; }
            set { InputState.acceleration = value; }
        }

        // ---- Device ----

        public static RuntimePlatform platform
        {
            get { return currentPlatform; }
            set { currentPlatform = value; }
        }

        public static readonly List<string> openedUrls = new List<string>();

        // ---- Log ----

        public static List<string> logs
        {
            get { return Player.logs; }
        }

        // Exceptions thrown by scripts (Unity logs them and goes on; so does the stand-in).
        public static List<Exception> exceptions
        {
            get { return Player.exceptions; }
        }

        public static bool echoLog
        {
            get { return Player.echoLog; }
            set { Player.echoLog = value; }
        }

        // ---- Java side ----

        public static readonly List<string> javaCalls = new List<string>();

        public static void SetJavaAnswer(string member, object answer)
        {
            JavaSide.answers[member] = answer;
        }

        // ---- PlayerPrefs ----

        public static void ReloadPlayerPrefs()
        {
            PlayerPrefs.Reload();
        }
    }
}
