// Unity engine stand-in: Component, Behaviour and MonoBehaviour (messages and coroutines).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;

        public GameObject gameObject
        {
            get { return go; }
        }

        public Transform transform
        {
            get { return (object)go == null ? null : go.transformComponent; }
        }

        public override string name
        {
            get { return (object)go != null ? go.name : base.name; }
            set
            {
                if ((object)go != null) go.name = value;
                else base.name = value;
            }
        }

        public bool active
        {
            get { return go.active; }
            set { go.active = value; }
        }

        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type type) { return go.GetComponent(type); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }

        /// <summary>
        /// Only overloads taking a parameter exist here; Unity's Component also has
        /// BroadcastMessage(string), SendMessage, SendMessageUpwards, tag and CompareTag, none of
        /// which this stub has.
        /// </summary>
        public void BroadcastMessage(string methodName, object parameter) { go.BroadcastMessage(methodName, parameter); }
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options) { go.BroadcastMessage(methodName, parameter, options); }

        public Animation animation { get { return go.GetComponent<Animation>(); } }
        public Renderer renderer { get { return go.GetComponent<Renderer>(); } }
        public Collider collider { get { return go.GetComponent<Collider>(); } }
        public Camera camera { get { return go.GetComponent<Camera>(); } }
        public AudioSource audio { get { return go.GetComponent<AudioSource>(); } }
        public ParticleSystem particleSystem { get { return go.GetComponent<ParticleSystem>(); } }
        public Rigidbody rigidbody { get { return go.GetComponent<Rigidbody>(); } }

        // Engine hooks (not Unity API): the object became active/inactive in the hierarchy,
        // the component is being destroyed, or it was just made by Instantiate from `original`.
        internal virtual void OnActivated() { }
        internal virtual void OnDeactivated() { }
        internal virtual void OnDestroying() { }
        internal virtual void AfterClone(Component original) { }
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;

        public bool enabled
        {
            get { return enabledFlag; }
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if ((object)go != null && !isDestroyed && !go.isAsset && go.activeInHierarchy)
                    OnEnabledChanged(value);
            }
        }

        // The behaviour was enabled or disabled on an object active in the hierarchy.
        internal virtual void OnEnabledChanged(bool nowEnabled) { }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override void OnActivated()
        {
            if (!awoken)
            {
                awoken = true;
                Messages.Call(this, "Awake");
                if (isDestroyed || !go.activeInHierarchy || !enabledFlag) return;
                Messages.Call(this, "OnEnable");
            }
            else if (enabledFlag)
            {
                Messages.Call(this, "OnEnable");
            }
        }

        internal override void OnDeactivated()
        {
            if (awoken && enabledFlag)
                Messages.Call(this, "OnDisable");
            Scheduler.StopAll(this);
        }

        internal override void OnEnabledChanged(bool nowEnabled)
        {
            if (!awoken) return;
            Messages.Call(this, nowEnabled ? "OnEnable" : "OnDisable");
        }

        internal override void OnDestroying()
        {
            if (awoken)
            {
                if (enabledFlag && go.activeInHierarchy)
                    Messages.Call(this, "OnDisable");
                Messages.Call(this, "OnDestroy");
            }
            Scheduler.StopAll(this);
        }

        // Runs the routine to its first yield now; the rest runs in later frames.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Scheduler.Start(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return StartCoroutine(methodName, null, false);
        }

        public Coroutine StartCoroutine(string methodName, object value)
        {
            return StartCoroutine(methodName, value, true);
        }

        Coroutine StartCoroutine(string methodName, object value, bool hasValue)
        {
            IEnumerator routine = Messages.Call(this, methodName, value, hasValue, true) as IEnumerator;
            if (routine == null)
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            return Scheduler.Start(this, routine, methodName);
        }

        // Stops the coroutines of this behaviour that were started by this name.
        public void StopCoroutine(string methodName)
        {
            // Unity also stops a single coroutine through its IEnumerator or Coroutine; this stub
            // has only the by-name form.
            Scheduler.StopByName(this, methodName);
        }

        public void StopAllCoroutines()
        {
            Scheduler.StopAll(this);
        }
    }
}
