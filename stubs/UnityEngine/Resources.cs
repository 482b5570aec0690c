// Stands in for the Unity engine's Resources: reads Resources/<path>.<ext> beside the running program.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        public static Object Load(string path)
        {
            var basePath = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            foreach (var extension in new[] { ".xml", ".txt", ".bytes" })
            {
                if (File.Exists(basePath + extension))
                    return new TextAsset(File.ReadAllBytes(basePath + extension)) { name = Path.GetFileName(path) };
            }
            if (File.Exists(basePath + ".png"))
                return new Texture2D { name = Path.GetFileName(path) };
            // The prefab file's contents are never read: an empty GameObject named after the path
            // is returned.
            if (File.Exists(basePath + ".prefab"))
                return new GameObject { name = Path.GetFileName(path) };
            return null;
        }
    }

    public class TextAsset : Object
    {
        internal TextAsset(byte[] bytes)
        {
            this.bytes = bytes;
        }

        public byte[] bytes { get; }
    }

    public class Texture2D : Object
    {
    }
}
