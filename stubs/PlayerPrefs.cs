// Stand-in for the Unity engine: saved settings, kept in memory and, where the host names a file,
// written through to it and read back on the next start.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        static string file;

        /// <summary>
        /// Empties the prefs, then reads the named file, if there is one; null keeps them in memory.
        /// Each line of the file is a key, a type letter (i, f or s) and a value, split by tabs.
        /// </summary>
        internal static void Use(string path)
        {
            values.Clear();
            file = path;
            if (path == null || !File.Exists(path))
            {
                return;
            }
            foreach (var parts in File.ReadAllLines(path).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
            {
                values[parts[0]] = parts[1] == "i" ? int.Parse(parts[2], CultureInfo.InvariantCulture)
                    : parts[1] == "f" ? float.Parse(parts[2], CultureInfo.InvariantCulture)
                    : (object)parts[2];
            }
        }

        public static int GetInt(string key)
        {
            return values.TryGetValue(key, out var v) && v is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return values.TryGetValue(key, out var v) && v is float f ? f : 0f;
        }

        public static string GetString(string key)
        {
            return values.TryGetValue(key, out var v) && v is string s ? s : "";
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        static void Set(string key, object value)
        {
            values[key] = value;
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(p => p.Key + "\t" + (p.Value is int ? "i" : p.Value is float ? "f" : "s") + "\t" + string.Format(CultureInfo.InvariantCulture, "{0}", p.Value)));
            }
        }
    }
}
