// Unity engine stand-in: Resources, the assets the host registered under their paths.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<(string, Type), Object> placeholders = new Dictionary<(string, Type), Object>();

        static readonly Type[] artTypes =
        {
            typeof(Material), typeof(Texture), typeof(Texture2D), typeof(Shader), typeof(AudioClip), typeof(Font),
        };

        // The registered asset; else a blank placeholder for art types, named after the path; else null.
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            Type type = systemTypeInstance ?? typeof(Object);
            Object asset;
            if (registered.TryGetValue(path, out asset) && asset != null)
            {
                if (type.IsInstanceOfType(asset)) return asset;
                if (asset is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
                return null;
            }
            // Unity returns null when no asset exists at the path; here art types get a blank
            // placeholder instead, kept per path and type so repeated loads return the same
            // object.
            if (Array.IndexOf(artTypes, type) < 0) return null;
            if (!placeholders.TryGetValue((path, type), out asset))
            {
                string name = path;
                int slash = name.LastIndexOf('/');
                if (slash >= 0) name = name.Substring(slash + 1);
                asset = type == typeof(Shader) ? Shader.Find(path) : (Object)Activator.CreateInstance(type);
                asset.name = name;
                placeholders[(path, type)] = asset;
            }
            return asset;
        }

        public static AsyncOperation UnloadUnusedAssets()
        {
            // Unlike Unity, nothing is unloaded: the operation is already finished when it is
            // returned.
            AsyncOperation op = new AsyncOperation();
            op.Finish();
            return op;
        }

        // Every object the stand-in knows of: registered assets, placeholders and scene objects.
        public static Object[] FindObjectsOfTypeAll(Type type)
        {
            List<Object> list = new List<Object>();
            HashSet<Object> seen = new HashSet<Object>(ReferenceEqualityComparer.Instance);
            foreach (Object o in registered.Values)
                if (type.IsInstanceOfType(o) && seen.Add(o)) list.Add(o);
            foreach (Object o in placeholders.Values)
                if (type.IsInstanceOfType(o) && seen.Add(o)) list.Add(o);
            foreach (Object o in Player.FindSceneObjects(type, true))
                if (seen.Add(o)) list.Add(o);
            return list.ToArray();
        }
    }
}
