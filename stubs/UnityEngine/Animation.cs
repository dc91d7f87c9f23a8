// Unity engine stand-in: legacy Animation (clip timing, play state, animation events and localScale curves).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class AnimationEvent
    {
        public float time { get; set; }
        public string functionName { get; set; }
        public string stringParameter { get; set; }
        public int intParameter { get; set; }
        public float floatParameter { get; set; }
        public Object objectReferenceParameter { get; set; }
        public AnimationState animationState { get; internal set; }

        public AnimationEvent()
        {
        }
    }

    public sealed class AnimationClip : Object
    {
        readonly List<AnimationEvent> eventList = new List<AnimationEvent>();

        public AnimationClip()
        {
        }

        public float length { get; set; }

        // Stand-in only (the host sets it): a loop clip wraps around, any other stops at its end.
        public bool loop { get; set; }

        public AnimationEvent[] events
        {
            get { return eventList.ToArray(); }
            set
            {
                eventList.Clear();
                if (value != null) eventList.AddRange(value);
            }
        }

        public void AddEvent(AnimationEvent evt)
        {
            if (evt != null) eventList.Add(evt);
        }

        // The clip's curves; the stand-in samples those of a Transform's "localScale.x", ".y" or ".z".
        internal readonly List<(string path, string property, AnimationCurve curve)> curves = new List<(string, string, AnimationCurve)>();

        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve)
        {
            // Curves on any type other than Transform, and null curves, are dropped here. Unity's
            // SetCurve also keeps curves on other component types.
            if (type != typeof(Transform) || curve == null) return;
            curves.Add((relativePath, propertyName, curve));
        }
    }

    public sealed class AnimationState
    {
        internal Animation owner;
        internal bool playing;
        internal bool justStarted;
        internal float sampled;
        float t;

        internal AnimationState(Animation owner, AnimationClip clip, string name)
        {
            this.owner = owner;
            this.clip = clip;
            this.name = name;
        }

        public AnimationClip clip { get; private set; }
        public string name { get; set; }
        public float speed { get; set; } = 1f;

        public float time
        {
            get { return t; }
            set { t = value; }
        }

        public float length
        {
            get { return (object)clip == null ? 0f : clip.length; }
        }

        public float normalizedTime
        {
            get { return length > 0f ? t / length : 0f; }
            set { t = value * length; }
        }
    }

    public sealed class Animation : Behaviour, IEnumerable
    {
        [NonSerialized] List<AnimationState> states = new List<AnimationState>();
        [NonSerialized] List<string> queue = new List<string>();
        AnimationClip defaultClip;
        List<AnimationClip> clips = new List<AnimationClip>();
        List<string> clipNames = new List<string>();

        public bool playAutomatically { get; set; } = true;

        public AnimationClip clip
        {
            get { return defaultClip; }
            set { defaultClip = value; }
        }

        public AnimationState this[string name]
        {
            get
            {
                foreach (AnimationState s in states)
                    if (s.name == name) return s;
                return null;
            }
        }

        public void AddClip(AnimationClip clip, string newName)
        {
            if ((object)clip == null) return;
            AnimationState old = this[newName];
            if (old != null) states.Remove(old);
            states.Add(new AnimationState(this, clip, newName));
            clips.Add(clip);
            clipNames.Add(newName);
            if ((object)defaultClip == null) defaultClip = clip;
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in states)
                    if (s.playing) return true;
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s = this[name];
            return s != null && s.playing;
        }

        // The default clip's state, made on demand when only `clip` was set.
        AnimationState DefaultState()
        {
            if ((object)defaultClip == null) return null;
            foreach (AnimationState s in states)
                if (ReferenceEquals(s.clip, defaultClip)) return s;
            AnimationState made = new AnimationState(this, defaultClip, defaultClip.name);
            states.Add(made);
            return made;
        }

        public bool Play()
        {
            AnimationState s = DefaultState();
            return s != null && Play(s);
        }

        public bool Play(string animation)
        {
            AnimationState s = this[animation];
            if (s == null)
            {
                Debug.LogWarning("The animation state " + animation + " could not be played because it couldn't be found!\n"
                    + "Please attach an animation clip with the name '" + animation + "' or call this function only for existing animations.");
                return false;
            }
            return Play(s);
        }

        // Stops the others and plays this one from its current time (a stopped state is at 0
        // unless the code set its time).
        bool Play(AnimationState s)
        {
            if ((object)go == null || !go.activeInHierarchy) return false;
            foreach (AnimationState other in states)
                if (!ReferenceEquals(other, s) && other.playing) StopState(other);
            queue.Clear();
            if (!s.playing)
            {
                s.playing = true;
                s.justStarted = true;
            }
            return true;
        }

        /// <summary>
        /// This plays at once with no blending, unlike Unity, which fades the weights in over
        /// fadeLength (0.3 seconds when none is given).
        /// </summary>
        public void CrossFade(string animation)
        {
            Play(animation);
        }

        /// <summary>
        /// fadeLength is ignored here, while Unity blends over it.
        /// </summary>
        public void CrossFade(string animation, float fadeLength)
        {
            Play(animation);
        }

        /// <summary>
        /// This returns the named state itself, while Unity makes a new queued copy of the state
        /// and returns that.
        /// </summary>
        public AnimationState PlayQueued(string animation)
        {
            AnimationState s = this[animation];
            if (s == null) return null;
            if (isPlaying)
                queue.Add(animation);
            else
                Play(s);
            return s;
        }

        public AnimationState CrossFadeQueued(string animation)
        {
            return PlayQueued(animation);
        }

        public void Stop()
        {
            foreach (AnimationState s in states) StopState(s);
            queue.Clear();
        }

        static void StopState(AnimationState s)
        {
            s.playing = false;
            s.justStarted = false;
            s.time = 0f;
            s.sampled = 0f;
        }

        public IEnumerator GetEnumerator()
        {
            return states.ToArray().GetEnumerator();
        }

        internal override void OnActivated()
        {
            if (enabledFlag) AutoPlay();
        }

        internal override void OnDeactivated()
        {
            Stop();
        }

        internal override void OnEnabledChanged(bool nowEnabled)
        {
            if (nowEnabled) AutoPlay();
            else Stop();
        }

        void AutoPlay()
        {
            if (playAutomatically && (object)defaultClip != null) Play();
        }

        internal override void AfterClone(Component original)
        {
            Animation src = (Animation)original;
            states = new List<AnimationState>();
            queue = new List<string>();
            clips = new List<AnimationClip>();
            clipNames = new List<string>();
            foreach (AnimationState s in src.states)
                AddClip(s.clip, s.name);
            defaultClip = src.defaultClip;
            playAutomatically = src.playAutomatically;
        }

        // After LateUpdate: every playing state moves by Time.deltaTime * speed and fires the events it passes.
        internal static void AdvanceAll(Component[] components)
        {
            foreach (Component c in components)
            {
                Animation a = c as Animation;
                if ((object)a == null || a.isDestroyed || !a.enabledFlag || !a.go.activeInHierarchy) continue;
                a.Advance(Time.deltaTime);
            }
        }

        void Advance(float dt)
        {
            List<AnimationEvent> fired = new List<AnimationEvent>();
            foreach (AnimationState s in states.ToArray())
            {
                if (!s.playing) continue;
                AdvanceState(s, dt, fired);
            }
            if (queue.Count > 0 && !isPlaying)
            {
                string next = queue[0];
                queue.RemoveAt(0);
                List<string> rest = new List<string>(queue);
                Play(next);
                queue.AddRange(rest);
            }
            foreach (AnimationEvent e in fired)
            {
                if (isDestroyed || !go.activeInHierarchy) break;
                FireEvent(e);
            }
        }

        void AdvanceState(AnimationState s, float dt, List<AnimationEvent> fired)
        {
            float length = s.length;
            // From where the last frame left it (the code may have set the time since), unless just started.
            float from = s.justStarted ? s.time : s.sampled;
            float to = s.time + dt * s.speed;
            bool inclusiveStart = s.justStarted && s.speed > 0f && from <= 0f;
            s.justStarted = false;
            AnimationEvent[] events = (object)s.clip == null ? new AnimationEvent[0] : s.clip.events;
            bool loop = (object)s.clip != null && s.clip.loop && length > 0f;
            if (to >= from)
            {
                if (!loop && to >= length)
                {
                    Collect(events, from, length, inclusiveStart, true, fired, s);
                    SampleCurves(s, length);
                    StopState(s);
                    return;
                }
                if (loop && to >= length)
                {
                    Collect(events, from, length, inclusiveStart, true, fired, s);
                    to -= length * (float)Math.Floor(to / length);
                    Collect(events, 0f, to, false, true, fired, s);
                }
                else
                    Collect(events, from, to, inclusiveStart, true, fired, s);
                s.time = to;
                s.sampled = to;
                SampleCurves(s, to);
            }
            else
            {
                if (!loop && to <= 0f)
                {
                    Collect(events, 0f, from, true, false, fired, s);
                    SampleCurves(s, 0f);
                    StopState(s);
                    return;
                }
                if (loop && to <= 0f)
                {
                    Collect(events, 0f, from, true, false, fired, s);
                    to += length * (float)Math.Ceiling(-to / length);
                    if (to >= length) to -= length;
                    Collect(events, to, length, true, false, fired, s);
                }
                else
                    Collect(events, to, from, true, false, fired, s);
                s.time = to;
                s.sampled = to;
                SampleCurves(s, to);
            }
        }

        // The clip's scale curves at this time, on this object or the child at the curve's path.
        void SampleCurves(AnimationState s, float time)
        {
            if ((object)s.clip == null) return;
            foreach (var (path, property, curve) in s.clip.curves)
            {
                Transform t = string.IsNullOrEmpty(path) ? transform : transform.Find(path);
                // Only localScale components are applied here, while Unity's legacy Animation also
                // animates position, rotation and other properties.
                if ((object)t == null || !property.StartsWith("localScale.")) continue;
                Vector3 scale = t.localScale;
                float value = curve.Evaluate(time);
                if (property.EndsWith("x")) scale.x = value;
                else if (property.EndsWith("y")) scale.y = value;
                else scale.z = value;
                t.localScale = scale;
            }
        }

        // Events in (lo, hi], or [lo, hi] when loInclusive; for a backward move [lo, hi).
        static void Collect(AnimationEvent[] events, float lo, float hi, bool loInclusive, bool forward,
            List<AnimationEvent> fired, AnimationState s)
        {
            foreach (AnimationEvent e in events)
            {
                float t = e.time;
                bool inside = forward
                    ? (loInclusive ? t >= lo : t > lo) && t <= hi
                    : t >= lo && t < hi;
                if (!inside) continue;
                e.animationState = s;
                fired.Add(e);
            }
        }

        // As Unity: the event's function on the Animation's GameObject, given the parameter its type takes.
        void FireEvent(AnimationEvent e)
        {
            int receivers = 0;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.isDestroyed) continue;
                MethodInfo[] methods = Messages.Methods(mb.GetType(), e.functionName);
                if (methods.Length == 0) continue;
                MethodInfo m = methods[0];
                object arg = null;
                ParameterInfo[] ps = m.GetParameters();
                if (ps.Length == 1)
                {
                    Type pt = ps[0].ParameterType;
                    if (pt == typeof(string)) arg = e.stringParameter;
                    else if (pt == typeof(int)) arg = e.intParameter;
                    else if (pt == typeof(float)) arg = e.floatParameter;
                    else if (pt == typeof(AnimationEvent)) arg = e;
                    else if (typeof(Object).IsAssignableFrom(pt)) arg = e.objectReferenceParameter;
                }
                receivers++;
                Messages.Invoke(mb, m, arg);
            }
            if (receivers == 0)
                Debug.LogError("AnimationEvent '" + e.functionName + "' has no receiver! Are you missing a component?");
        }
    }

    public struct Keyframe
    {
        public float time { get; set; }
        public float value { get; set; }
        public float inTangent { get; set; }
        public float outTangent { get; set; }

        public Keyframe(float time, float value)
        {
            this.time = time;
            this.value = value;
            inTangent = 0f;
            outTangent = 0f;
        }
    }

    [Serializable]
    public class AnimationCurve
    {
        List<Keyframe> keyList = new List<Keyframe>();

        public AnimationCurve()
        {
        }

        public AnimationCurve(params Keyframe[] keys)
        {
            if (keys != null)
                foreach (Keyframe k in keys) AddKey(k);
        }

        public int AddKey(float time, float value)
        {
            return AddKey(new Keyframe(time, value));
        }

        // Keys stay sorted by time; a key at an existing time is refused (-1), as in Unity.
        public int AddKey(Keyframe key)
        {
            int i = 0;
            while (i < keyList.Count && keyList[i].time < key.time) i++;
            if (i < keyList.Count && keyList[i].time == key.time) return -1;
            keyList.Insert(i, key);
            return i;
        }

        // Linear between keys, clamped outside them.
        public float Evaluate(float time)
        {
            int n = keyList.Count;
            if (n == 0) return 0f;
            if (time <= keyList[0].time) return keyList[0].value;
            if (time >= keyList[n - 1].time) return keyList[n - 1].value;
            // Keys are joined by straight lines and the tangents are never read, unlike Unity,
            // which evaluates a Hermite curve from each key's tangents. The two agree for Linear's
            // two keys, whose tangents Unity sets to the slope.
            for (int i = 1; i < n; i++)
            {
                Keyframe b = keyList[i];
                if (time > b.time) continue;
                Keyframe a = keyList[i - 1];
                float span = b.time - a.time;
                float f = span > 0f ? (time - a.time) / span : 1f;
                return a.value + (b.value - a.value) * f;
            }
            return keyList[n - 1].value;
        }

        public static AnimationCurve Linear(float timeStart, float valueStart, float timeEnd, float valueEnd)
        {
            return new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd));
        }
    }
}
