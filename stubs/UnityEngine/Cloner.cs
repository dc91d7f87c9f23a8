// Unity engine stand-in: Instantiate, a deep clone of a GameObject tree with its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

// [Serializable] and [NonSerialized] are Unity's serialization markers here, not .NET formatter use.
#pragma warning disable SYSLIB0050

namespace UnityEngine
{
    // Copies what Unity's serialization would copy: for the game's components the fields that are
    // public or [SerializeField] (not static, readonly or [NonSerialized]) of serializable types;
    // for the engine's own components every such field. Object references that point inside the
    // original tree are re-pointed into the clone, also inside arrays, List<T> and [Serializable]
    // classes. Everything else starts from the field initializers, as in Unity.
    internal static class Cloner
    {
        static readonly Assembly engine = typeof(Object).Assembly;

        internal static Object Instantiate(Object original, bool placed, Vector3 position, Quaternion rotation)
        {
            if ((object)original == null || original.isDestroyed)
                throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcRoot = original as GameObject;
            if ((object)srcRoot == null && original is Component comp) srcRoot = comp.gameObject;
            if ((object)srcRoot == null)
                return CloneAsset(original);

            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            List<(Component src, Component dst)> pairs = new List<(Component, Component)>();
            GameObject dstRoot;
            Player.BeginDefer();
            try
            {
                dstRoot = CloneTree(srcRoot, null, map, pairs);
                dstRoot.name = srcRoot.name + " (Clone)";
                Transform st = srcRoot.transform, dt = dstRoot.transform;
                dt.localPosition = placed ? position : st.position;
                dt.localRotation = placed ? rotation : st.rotation;
                dt.localScale = st.localScale;
                foreach (var p in pairs)
                    CopyComponent(p.src, p.dst, map);
            }
            finally
            {
                Player.EndDefer();
            }
            Object result;
            return map.TryGetValue(original, out result) ? result : dstRoot;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            GameObject dst = new GameObject(src.name);
            dst.activeSelfFlag = src.activeSelfFlag;
            dst.tag = src.tag;
            dst.layer = src.layer;
            dst.hideFlags = src.hideFlags;
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            if ((object)parent != null)
            {
                dt.parentTransform = parent;
                parent.children.Add(dt);
            }
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            foreach (Component c in src.components.ToArray())
            {
                if (c is Transform || c.isDestroyed) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                map[c] = copy;
                pairs.Add((c, copy));
                if (c is Behaviour b) ((Behaviour)copy).enabledFlag = b.enabledFlag;
                dst.AttachComponent(copy);
            }
            foreach (Transform child in st.children.ToArray())
                if (!child.isDestroyed) CloneTree(child.go, dt, map, pairs);
            return dst;
        }

        static void CopyComponent(Component src, Component dst, Dictionary<Object, Object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
            {
                bool engineType = t.Assembly == engine;
                CopyFields(t, src, dst, map, engineType, 0);
            }
            dst.AfterClone(src);
        }

        static void CopyFields(Type t, object src, object dst, Dictionary<Object, Object> map, bool all, int depth)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (f.IsInitOnly || f.IsLiteral || (f.Attributes & FieldAttributes.NotSerialized) != 0) continue;
                if (!all && !f.IsPublic && !HasSerializeField(f)) continue;
                object value;
                if (Convert(f.GetValue(src), map, all, depth, out value))
                    f.SetValue(dst, value);
            }
        }

        static bool HasSerializeField(FieldInfo f)
        {
            foreach (object a in f.GetCustomAttributes(false))
                if (a.GetType().Name == "SerializeField") return true;
            return false;
        }

        static bool Convert(object value, Dictionary<Object, Object> map, bool all, int depth, out object result)
        {
            result = value;
            // A null value stays null in the clone; Unity's serializer instead fills a null field
            // of a [Serializable] class type with a fresh instance.
            if (value == null) return true;
            Type vt = value.GetType();
            // Any struct is copied whole, private fields and all, with no [Serializable] check,
            // and Object references inside it keep pointing at the original tree; Unity copies
            // only the serialized fields of [Serializable] structs and re-points their references
            // into the clone.
            if (vt.IsValueType || value is string) return true;
            if (value is Object o)
            {
                Object m;
                if (map.TryGetValue(o, out m)) result = m;
                return true;
            }
            if (depth > 7) return false;
            if (vt.IsArray)
            {
                if (vt.GetArrayRank() != 1) return false;
                Array a = (Array)value;
                Array copy = Array.CreateInstance(vt.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++)
                {
                    object e;
                    if (!Convert(a.GetValue(i), map, all, depth + 1, out e)) return false;
                    copy.SetValue(e, i);
                }
                result = copy;
                return true;
            }
            if (vt.IsGenericType && vt.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(vt);
                foreach (object item in (IList)value)
                {
                    object e;
                    if (!Convert(item, map, all, depth + 1, out e)) return false;
                    list.Add(e);
                }
                result = list;
                return true;
            }
            if (typeof(Delegate).IsAssignableFrom(vt)) return false;
            bool engineClass = vt.Assembly == engine;
            if (!engineClass && ((vt.Attributes & TypeAttributes.Serializable) == 0 || (vt.Namespace != null && vt.Namespace.StartsWith("System"))))
                return false;
            object inst;
            ConstructorInfo ctor = vt.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            inst = ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(vt);
            for (Type t = vt; t != null && t != typeof(object); t = t.BaseType)
                CopyFields(t, value, inst, map, all || t.Assembly == engine, depth + 1);
            result = inst;
            return true;
        }

        // Instantiate of a mesh, material or other asset: a copy with its own arrays.
        static Object CloneAsset(Object original)
        {
            Object copy = original.CloneShallow();
            for (Type t = copy.GetType(); t != null && t != typeof(Object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsInitOnly) continue;
                    if (f.GetValue(copy) is Array a) f.SetValue(copy, a.Clone());
                    else if (f.GetValue(copy) is IList l && f.FieldType.IsGenericType
                        && f.FieldType.GetGenericTypeDefinition() == typeof(List<>))
                        f.SetValue(copy, Activator.CreateInstance(f.FieldType, l));
                }
            }
            copy.name = original.name + " (Clone)";
            return copy;
        }
    }
}
