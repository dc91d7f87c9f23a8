// Unity engine stand-in: the player loop (frame order, scene objects, destroy, scene loading, quit).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    internal static class Player
    {
        internal static bool inStep;
        internal static int assetDepth;
        internal static int deferDepth;
        internal static readonly List<Component> pending = new List<Component>();

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Component> components = new List<Component>();
        internal static readonly List<Camera> cameras = new List<Camera>();
        static readonly List<Object> destroyQueue = new List<Object>();

        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingLoad;
        static readonly List<AsyncOperation> pendingLoadOps = new List<AsyncOperation>();
        internal static string loadedLevelName = "";
        internal static bool quitCalled;
        internal static bool quitRequested;

        internal static readonly List<string> logs = new List<string>();
        internal static readonly List<Exception> exceptions = new List<Exception>();
        internal static bool echoLog;

        internal static void Register(GameObject go)
        {
            if (!go.isAsset) objects.Add(go);
        }

        internal static void RegisterComponent(Component c)
        {
            if (c.go.isAsset) return;
            components.Add(c);
            if (c is Camera cam) cameras.Add(cam);
        }

        internal static GameObject[] SceneObjects()
        {
            List<GameObject> list = new List<GameObject>(objects.Count);
            foreach (GameObject g in objects)
                if (!g.isDestroyed) list.Add(g);
            return list.ToArray();
        }

        internal static Component[] SceneComponents()
        {
            List<Component> list = new List<Component>(components.Count);
            foreach (Component c in components)
                if (!c.isDestroyed) list.Add(c);
            return list.ToArray();
        }

        internal static List<Object> FindSceneObjects(Type type, bool includeInactive)
        {
            List<Object> list = new List<Object>();
            if (typeof(GameObject).IsAssignableFrom(type))
            {
                foreach (GameObject g in SceneObjects())
                    if (includeInactive || g.activeInHierarchy) list.Add(g);
                return list;
            }
            foreach (Component c in SceneComponents())
                if (type.IsInstanceOfType(c) && (includeInactive || c.go.activeInHierarchy)) list.Add(c);
            return list;
        }

        internal static void Log(string line)
        {
            logs.Add(line);
            if (echoLog) Console.Out.WriteLine(line);
        }

        internal static void ReportException(Exception e)
        {
            exceptions.Add(e);
            logs.Add("Error: " + e.GetType().Name + ": " + e.Message);
            if (echoLog) Console.Out.WriteLine("Error: " + e);
        }

        // ---- Awake deferral (Build, Instantiate) ----

        internal static void BeginDefer()
        {
            deferDepth++;
        }

        internal static void EndDefer()
        {
            if (--deferDepth > 0) return;
            while (pending.Count > 0)
            {
                Component[] list = pending.ToArray();
                pending.Clear();
                foreach (Component c in list)
                {
                    if (c.isDestroyed || c.go.isAsset || !c.go.activeInHierarchy) continue;
                    if (c is MonoBehaviour mb && mb.awoken) continue;
                    c.OnActivated();
                }
            }
        }

        internal static void Build(Action build)
        {
            BeginDefer();
            try
            {
                build();
            }
            finally
            {
                EndDefer();
            }
        }

        // ---- Destroy ----

        internal static void QueueDestroy(Object obj)
        {
            if (!destroyQueue.Contains(obj)) destroyQueue.Add(obj);
        }

        internal static void DestroyNow(Object obj, bool messages)
        {
            if ((object)obj == null || obj.isDestroyed) return;
            GameObject go = obj as GameObject;
            if ((object)go != null)
            {
                List<GameObject> sub = go.Subtree();
                if (messages && !go.isAsset)
                {
                    foreach (GameObject g in sub)
                        foreach (Component c in g.components.ToArray())
                            if (!c.isDestroyed) c.OnDestroying();
                }
                if (go.isDestroyed) return;
                Transform parent = go.transformComponent.parentTransform;
                if ((object)parent != null) parent.children.Remove(go.transformComponent);
                go.transformComponent.parentTransform = null;
                foreach (GameObject g in sub)
                {
                    foreach (Component c in g.components)
                    {
                        if (c is MonoBehaviour mb) Scheduler.StopAll(mb);
                        c.isDestroyed = true;
                    }
                    g.isDestroyed = true;
                }
                return;
            }
            Component comp = obj as Component;
            if ((object)comp != null)
            {
                if (comp is Transform)
                {
                    Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
                    return;
                }
                if (messages && !comp.go.isAsset) comp.OnDestroying();
                if (comp is MonoBehaviour mb) Scheduler.StopAll(mb);
                comp.isDestroyed = true;
                comp.go.components.Remove(comp);
                return;
            }
            obj.isDestroyed = true;
        }

        // ---- Scene loading ----

        internal static AsyncOperation RequestLoad(string name)
        {
            AsyncOperation op = new AsyncOperation();
            if (name == null)
            {
                Debug.LogError("Level '' (-1) couldn't be loaded because it has not been added to the build settings.");
                return op;
            }
            pendingLoad = name;
            pendingLoadOps.Add(op);
            return op;
        }

        internal static void LoadNow(string name)
        {
            Action builder;
            if (name == null)
            {
                Debug.LogError("Level '' (-1) couldn't be loaded because it has not been added to the build settings.");
                return;
            }
            // A scene the host has no builder for loads empty, so that the flow leading to it can go on.
            if (!scenes.TryGetValue(name, out builder))
            {
                Debug.LogError("Level '" + name + "' has no builder in the host: an empty scene is loaded.");
                builder = () => { };
            }
            // Objects kept by DontDestroyOnLoad survive with their children; a kept child leaves its parent.
            foreach (GameObject g in SceneObjects())
                if (g.keepOnLoad && (object)g.transformComponent.parentTransform != null && !RootKept(g))
                    g.transformComponent.SetParent(null, true);
            DestroyRoots(true, true);
            Compact();
            loadedLevelName = name;
            Build(builder);
            EngineHost.onSceneLoaded?.Invoke(name);
        }

        // Every root object with its children, but those kept by DontDestroyOnLoad when asked.
        static void DestroyRoots(bool messages, bool spareKept)
        {
            foreach (GameObject g in SceneObjects())
                if (!g.isDestroyed && (object)g.transformComponent.parentTransform == null && !(spareKept && g.keepOnLoad))
                    DestroyNow(g, messages);
        }

        static bool RootKept(GameObject g)
        {
            Transform t = g.transformComponent;
            while ((object)t.parentTransform != null) t = t.parentTransform;
            return t.go.keepOnLoad;
        }

        static void Compact()
        {
            objects.RemoveAll(g => g.isDestroyed);
            components.RemoveAll(c => c.isDestroyed);
            cameras.RemoveAll(c => c.isDestroyed);
        }

        // ---- The frame ----

        static void CallAll(string message, bool resetGui = false)
        {
            foreach (Component c in SceneComponents())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.isDestroyed || !mb.started || !mb.enabledFlag || !mb.go.activeInHierarchy) continue;
                if (Messages.Methods(mb.GetType(), message).Length == 0) continue;
                if (resetGui) GUI.BeginFrame();
                Messages.Call(mb, message);
            }
        }

        static void StartPass()
        {
            foreach (Component c in SceneComponents())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.isDestroyed || mb.started || !mb.awoken || !mb.enabledFlag || !mb.go.activeInHierarchy) continue;
                mb.started = true;
                object result = Messages.Call(mb, "Start");
                if (result is System.Collections.IEnumerator routine && !mb.isDestroyed)
                    Scheduler.Start(mb, routine, null);
            }
        }

        internal static void Step(float dt)
        {
            if (inStep) throw new InvalidOperationException("EngineHost.Step called inside a frame.");
            inStep = true;
            try
            {
                Time.BeginFrame(dt);
                InputState.BeginFrame();
                if (deferDepth == 0 && pending.Count > 0) { deferDepth = 1; EndDefer(); }
                StartPass();
                // FixedUpdate runs exactly once per step, whatever dt is, where Unity runs it zero
                // or more times per frame at its fixed timestep.
                CallAll("FixedUpdate");
                Triggers.CheckTriggers(SceneComponents());
                CallAll("Update");
                Scheduler.ResumeFrame();
                CallAll("LateUpdate");
                // Animation advances after LateUpdate here, where Unity evaluates it before
                // LateUpdate, so LateUpdate sees last frame's animated pose.
                Animation.AdvanceAll(SceneComponents());
                // OnGUI is called once per behaviour per step, where Unity calls it once for each
                // GUI event, at least for layout and repaint.
                CallAll("OnGUI", true);
                Scheduler.ResumeEndOfFrame();
                while (destroyQueue.Count > 0)
                {
                    Object[] list = destroyQueue.ToArray();
                    destroyQueue.Clear();
                    foreach (Object o in list) DestroyNow(o, true);
                }
                if (pendingLoad != null)
                {
                    string name = pendingLoad;
                    pendingLoad = null;
                    LoadNow(name);
                    foreach (AsyncOperation op in pendingLoadOps) op.Finish();
                    pendingLoadOps.Clear();
                }
                if (quitCalled && !quitRequested) QuitNow();
                Compact();
            }
            finally
            {
                inStep = false;
            }
        }

        internal static void QuitNow()
        {
            quitRequested = true;
            SendToAll("OnApplicationQuit", null, false);
            // Then the player destroys every object, each OnDestroy runs, and the prefs are written.
            DestroyRoots(true, false);
            PlayerPrefs.Save();
        }

        internal static void SendToAll(string message, object value, bool hasValue)
        {
            foreach (Component c in SceneComponents())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.isDestroyed || !mb.awoken) continue;
                if (Messages.Methods(mb.GetType(), message).Length == 0) continue;
                Messages.Call(mb, message, value, hasValue, false);
            }
        }

        internal static void Reset()
        {
            DestroyRoots(false, false);
            Compact();
            objects.Clear();
            components.Clear();
            cameras.Clear();
            pending.Clear();
            deferDepth = 0;
            assetDepth = 0;
            destroyQueue.Clear();
            pendingLoad = null;
            pendingLoadOps.Clear();
            loadedLevelName = "";
            quitCalled = false;
            quitRequested = false;
            logs.Clear();
            exceptions.Clear();
            Scheduler.Clear();
            Triggers.Clear();
            Time.Reset();
            InputState.Reset();
            GUI.Reset();
        }
    }
}
