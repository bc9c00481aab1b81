/*
 * Stores any object as a JSON file named after a key in a per-user cache folder, and reads it
 * back. Save, Load, Remove and Exists each map the key to the same path, key plus ".json", so they
 * work on the same file. Clear empties the folder.
 */
using System;
using System.IO;
using Newtonsoft.Json;

namespace VELVOVEX.Desktop.Logics
{
    public static class FileCache
    {
        private static readonly string cacheFolder;

        /// <summary>
        /// Runs once, before the first use of any member, so the folder exists for the later calls.
        /// It sits under the user's local application data folder.
        /// </summary>
        static FileCache()
        {
            cacheFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DISAppCache");

            if (!Directory.Exists(cacheFolder))
            {
                Directory.CreateDirectory(cacheFolder);
            }
        }

        public static void Save<T>(string key, T data)
        {
            // Overwrites any earlier entry with the same key. The key must be usable as a file
            // name.
            string filePath = Path.Combine(cacheFolder, key + ".json");
            File.WriteAllText(filePath, JsonConvert.SerializeObject(data));
        }

        public static T Load<T>(string key)
        {
            string filePath = Path.Combine(cacheFolder, key + ".json");
            if (!File.Exists(filePath))
            {
                // A missing entry yields default(T): null for reference types, 0 for int.
                return default;
            }

            return JsonConvert.DeserializeObject<T>(File.ReadAllText(filePath));
        }

        public static void Remove(string key)
        {
            string filePath = Path.Combine(cacheFolder, key + ".json");
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }

        public static bool Exists(string key)
        {
            string filePath = Path.Combine(cacheFolder, key + ".json");
            return File.Exists(filePath);
        }

        public static void Clear()
        {
            var dirInfo = new DirectoryInfo(cacheFolder);
            // Deletes only the files at the top level of the folder. Subfolders are left in place.
            foreach (FileInfo file in dirInfo.GetFiles())
            {
                file.Delete();
            }
        }
    }

}
