// Unity engine stand-in: GameObject, its components, activation and the static Find functions.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal Transform transformComponent;
        internal bool activeSelfFlag = true;
        internal bool isAsset;
        internal bool keepOnLoad;
        string tagName = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            isAsset = Player.assetDepth > 0;
            transformComponent = new Transform();
            transformComponent.go = this;
            components.Add(transformComponent);
            Player.Register(this);
            Player.RegisterComponent(transformComponent);
        }

        public GameObject(string name, params Type[] components) : this(name)
        {
            if (components != null)
                foreach (Type t in components)
                    AddComponent(t);
        }

        public Transform transform
        {
            get { return transformComponent; }
        }

        public string tag
        {
            get { return tagName; }
            // Any string is accepted here; Unity throws when the tag is not defined in the
            // project's tag list.
            set { tagName = value; }
        }

        /// <summary>
        /// No range check here; Unity rejects layers outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }

        public bool activeSelf
        {
            get { return activeSelfFlag; }
        }

        public bool activeInHierarchy
        {
            get
            {
                if (!activeSelfFlag || isDestroyed) return false;
                Transform p = transformComponent.parentTransform;
                return (object)p == null || p.go.activeInHierarchy;
            }
        }

        // Unity 3/4: setting acts as SetActive; reading gives the state in the hierarchy (Unity 4).
        public bool active
        {
            get { return activeInHierarchy; }
            set { SetActive(value); }
        }

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            Activation.Change(this, () => activeSelfFlag = value);
        }

        public void SetActiveRecursively(bool state)
        {
            Activation.Change(this, () =>
            {
                foreach (GameObject g in Subtree())
                    g.activeSelfFlag = state;
            });
        }

        // Depth-first, this object first.
        internal List<GameObject> Subtree()
        {
            List<GameObject> list = new List<GameObject>();
            CollectSubtree(list);
            return list;
        }

        void CollectSubtree(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform c in transformComponent.children.ToArray())
                c.go.CollectSubtree(list);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
                return transformComponent;
            // As in Unity, the components a type requires come with it.
            foreach (RequireComponent r in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (Type t in new[] { r.m_Type0, r.m_Type1, r.m_Type2 })
                    if (t != null && GetComponent(t) == null)
                        AddComponent(t);
            Component c = (Component)Activator.CreateInstance(componentType, true);
            AttachComponent(c);
            return c;
        }

        // Adds a new component and gives it Awake/OnEnable when the object is active.
        internal void AttachComponent(Component c)
        {
            c.go = this;
            components.Add(c);
            Player.RegisterComponent(c);
            if (activeInHierarchy && !isAsset)
                Activation.ComponentActivated(c);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t && !c.isDestroyed) return t;
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
                if (type.IsInstanceOfType(c) && !c.isDestroyed) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            foreach (Component c in components)
                if (c is T t && !c.isDestroyed) list.Add(t);
            return list.ToArray();
        }

        // Unity 4: only objects active in hierarchy are searched unless includeInactive.
        public T GetComponentInChildren<T>()
        {
            foreach (T t in ComponentsInChildren<T>(false))
                return t;
            return default(T);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return ComponentsInChildren<T>(false).ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return ComponentsInChildren<T>(includeInactive).ToArray();
        }

        internal List<T> ComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            foreach (GameObject g in Subtree())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (Component c in g.components)
                    if (c is T t && !c.isDestroyed) list.Add(t);
            }
            return list;
        }

        public void BroadcastMessage(string methodName)
        {
            Messages.Broadcast(this, methodName, null, false, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            Messages.Broadcast(this, methodName, parameter, true, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            Messages.Broadcast(this, methodName, parameter, true, options);
        }

        public Animation animation { get { return GetComponent<Animation>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }

        // Active scene objects only; a name, or a path "a/b/c" (leading "/" means from a root).
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            bool fromRoot = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject g in Player.SceneObjects())
            {
                if (g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
                Transform t = g.transform;
                bool match = true;
                for (int i = parts.Length - 2; i >= 0; i--)
                {
                    t = t.parentTransform;
                    if ((object)t == null || t.go.name != parts[i]) { match = false; break; }
                }
                if (match && fromRoot && (object)t.parentTransform != null) match = false;
                if (match) return g;
            }
            return null;
        }
    }
}
