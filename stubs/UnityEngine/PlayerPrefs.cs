// Unity engine stand-in: PlayerPrefs, kept in memory and written to a JSON file by Save().
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, int> ints;
        static Dictionary<string, float> floats;
        static Dictionary<string, string> strings;

        static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions
        {
            WriteIndented = true,
            NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowNamedFloatingPointLiterals,
        };

        class Store
        {
            public Dictionary<string, int> ints { get; set; }
            public Dictionary<string, float> floats { get; set; }
            public Dictionary<string, string> strings { get; set; }
        }

        // PLAYERPREFS_FILE, else <LocalApplicationData>/unity-standin/playerprefs.json.
        internal static string FilePath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                if (!string.IsNullOrEmpty(path)) return path;
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData),
                    "unity-standin", "playerprefs.json");
            }
        }

        static void Load()
        {
            if (ints != null) return;
            ints = new Dictionary<string, int>();
            floats = new Dictionary<string, float>();
            strings = new Dictionary<string, string>();
            string path = FilePath;
            if (!File.Exists(path)) return;
            try
            {
                Store s = JsonSerializer.Deserialize<Store>(File.ReadAllText(path), jsonOptions);
                if (s == null) return;
                if (s.ints != null) ints = s.ints;
                if (s.floats != null) floats = s.floats;
                if (s.strings != null) strings = s.strings;
            }
            catch (Exception e)
            {
                Debug.LogWarning("PlayerPrefs file " + path + " could not be read: " + e.Message);
            }
        }

        // Drops what is in memory; the next access reads the file again.
        internal static void Reload()
        {
            ints = null;
            floats = null;
            strings = null;
        }

        static void Remove(string key)
        {
            ints.Remove(key);
            floats.Remove(key);
            strings.Remove(key);
        }

        public static void SetInt(string key, int value)
        {
            Load();
            Remove(key);
            ints[key] = value;
        }

        public static int GetInt(string key, int defaultValue)
        {
            Load();
            int v;
            return ints.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static void SetString(string key, string value)
        {
            Load();
            Remove(key);
            strings[key] = value ?? "";
        }

        public static string GetString(string key, string defaultValue)
        {
            Load();
            string v;
            return strings.TryGetValue(key, out v) ? v : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static void DeleteAll()
        {
            Load();
            ints.Clear();
            floats.Clear();
            strings.Clear();
        }

        /// <summary>
        /// Unlike Unity, which also writes prefs to disk when the application quits, nothing in
        /// this class writes the file except this method.
        /// </summary>
        public static void Save()
        {
            Load();
            string path = FilePath;
            try
            {
                string dir = Path.GetDirectoryName(path);
                if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
                Store s = new Store { ints = ints, floats = floats, strings = strings };
                File.WriteAllText(path, JsonSerializer.Serialize(s, jsonOptions));
            }
            catch (Exception e)
            {
                Debug.LogError("PlayerPrefs could not be saved to " + path + ": " + e.Message);
            }
        }
    }
}
