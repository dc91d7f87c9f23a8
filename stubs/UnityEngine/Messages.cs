// Unity engine stand-in: message calls by name through reflection (Awake, Update, SendMessage, ...).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<(Type, string), MethodInfo[]> cache = new Dictionary<(Type, string), MethodInfo[]>();

        // Instance methods of that name with 0 or 1 parameter, any visibility, the most derived first.
        internal static MethodInfo[] Methods(Type type, string name)
        {
            MethodInfo[] found;
            if (cache.TryGetValue((type, name), out found)) return found;
            List<MethodInfo> list = new List<MethodInfo>();
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public
                    | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsAbstract || m.ContainsGenericParameters) continue;
                    if (m.GetParameters().Length > 1) continue;
                    // An override is reached through the slot of the most derived declaration.
                    if (list.Exists(x => x.GetBaseDefinition() == m.GetBaseDefinition()
                        && x.GetParameters().Length == m.GetParameters().Length)) continue;
                    list.Add(m);
                }
            }
            found = list.ToArray();
            cache[(type, name)] = found;
            return found;
        }

        static MethodInfo Pick(MethodInfo[] methods, object value, bool hasValue)
        {
            if (hasValue)
            {
                foreach (MethodInfo m in methods)
                {
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length != 1) continue;
                    Type pt = ps[0].ParameterType;
                    if (value == null ? !pt.IsValueType : pt.IsInstanceOfType(value)) return m;
                }
            }
            foreach (MethodInfo m in methods)
                if (m.GetParameters().Length == 0) return m;
            // With a value and no exact match, the one-parameter method gets the value converted.
            if (hasValue)
                foreach (MethodInfo m in methods)
                    return m;
            return null;
        }

        internal static object Call(MonoBehaviour target, string name)
        {
            return Call(target, name, null, false, false);
        }

        // Calls the method if the behaviour has it; exceptions are logged, as Unity does.
        internal static object Call(MonoBehaviour target, string name, object value, bool hasValue, bool wantResult)
        {
            MethodInfo m = Pick(Methods(target.GetType(), name), value, hasValue);
            if (m == null) return null;
            return Invoke(target, m, value);
        }

        internal static object Invoke(object target, MethodInfo m, object value)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args;
            if (ps.Length == 0)
                args = null;
            else
            {
                Type pt = ps[0].ParameterType;
                if (value == null && pt.IsValueType) value = Activator.CreateInstance(pt);
                else if (value != null && !pt.IsInstanceOfType(value))
                {
                    try { value = Convert.ChangeType(value, pt); }
                    catch (Exception) { value = pt.IsValueType ? Activator.CreateInstance(pt) : null; }
                }
                args = new object[] { value };
            }
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Player.ReportException(e.InnerException ?? e);
                return null;
            }
        }

        static int SendTo(GameObject go, string name, object value, bool hasValue)
        {
            int receivers = 0;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if ((object)mb == null || mb.isDestroyed) continue;
                MethodInfo m = Pick(Methods(mb.GetType(), name), value, hasValue);
                if (m == null) continue;
                receivers++;
                Invoke(mb, m, value);
            }
            return receivers;
        }

        // To this object and every child active in the hierarchy.
        internal static void Broadcast(GameObject go, string name, object value, bool hasValue, SendMessageOptions options)
        {
            if ((object)go == null || go.isDestroyed) return;
            int receivers = 0;
            foreach (GameObject g in go.Subtree())
                if (g.activeInHierarchy)
                    receivers += SendTo(g, name, value, hasValue);
            if (receivers == 0 && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + name + " has no receiver!");
        }
    }

    internal static class Activation
    {
        // Applies a change of active flags or parents and sends the messages of the objects whose
        // active-in-hierarchy state changed (Awake/OnEnable or OnDisable, coroutines stopped).
        internal static void Change(GameObject root, Action change)
        {
            if (root.isAsset || root.isDestroyed)
            {
                change();
                return;
            }
            List<GameObject> sub = root.Subtree();
            bool[] before = new bool[sub.Count];
            for (int i = 0; i < sub.Count; i++) before[i] = sub[i].activeInHierarchy;
            change();
            for (int i = 0; i < sub.Count; i++)
            {
                GameObject g = sub[i];
                bool after = g.activeInHierarchy;
                if (before[i] == after || g.isDestroyed) continue;
                foreach (Component c in g.components.ToArray())
                {
                    if (c.isDestroyed || g.activeInHierarchy != after) continue;
                    if (after) ComponentActivated(c);
                    else c.OnDeactivated();
                }
            }
        }

        internal static void ComponentActivated(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (Player.deferDepth > 0 && ((object)mb == null || !mb.awoken))
                Player.pending.Add(c);
            else
                c.OnActivated();
        }
    }
}
