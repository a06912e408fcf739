// Stand-in for the Unity engine: loads files from the Resources folder beside the program.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly string[] extensions = { ".json", ".txt", ".bytes" };

        private static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>
        /// A text file becomes a TextAsset; a ScriptableObject type is filled from the file's JSON by its
        /// serialized field names, then gets OnEnable. Null when there is no file.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = extensions.Select(e => Path.Combine(Folder, path + e)).FirstOrDefault(File.Exists);
            if (file == null) return null;
            return (T)FromFile(file, typeof(T));
        }

        public static Object[] LoadAll(string path)
        {
            string folder = Path.Combine(Folder, path);
            if (!Directory.Exists(folder)) return new Object[0];
            return Directory.GetFiles(folder).OrderBy(f => f).Select(f => FromFile(f, typeof(TextAsset))).ToArray();
        }

        private static Object FromFile(string file, Type type)
        {
            string text = File.ReadAllText(file);
            Object result;
            if (typeof(ScriptableObject).IsAssignableFrom(type))
            {
                result = (Object)Activator.CreateInstance(type, true);
                Serialization.Fill(result, JsonDocument.Parse(text).RootElement);
                var onEnable = type.GetMethod("OnEnable", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                onEnable?.Invoke(result, null);
            }
            else result = new TextAsset(text);
            result.name = Path.GetFileNameWithoutExtension(file);
            return result;
        }
    }
}
