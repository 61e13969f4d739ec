// Stand-in for the Unity engine: the game's art, read from the Resources/ folder beside the
// program. A file is one Sprite named after it; a folder holds one Sprite per file, in name order.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static T Load<T>(string path) where T : Object
        {
            string folder = Path.Combine(Root, Path.GetDirectoryName(path));
            string name = Path.GetFileName(path);
            bool found = Directory.Exists(folder) && Directory.GetFiles(folder).Any(f => Path.GetFileNameWithoutExtension(f) == name);
            return found ? new Sprite { name = name } as T : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            string folder = Path.Combine(Root, path);
            if (!Directory.Exists(folder))
            {
                return new T[0];
            }
            return Directory.GetFiles(folder).Select(Path.GetFileNameWithoutExtension).OrderBy(n => n, StringComparer.Ordinal)
                .Select(n => new Sprite { name = n } as T).ToArray();
        }
    }
}
