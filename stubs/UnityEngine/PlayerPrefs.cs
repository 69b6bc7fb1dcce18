// Stand-in for the Unity engine: PlayerPrefs, kept in a plain text file so they survive a restart.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Ints and strings by key. The file is named by FilePath, which the environment variable
    /// PLAYERPREFS_FILE sets (default playerprefs.txt in the working folder); each line is
    /// "int|string TAB key TAB value". Every change is written at once.
    /// </summary>
    public static class PlayerPrefs
    {
        public static string FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, object> data;
        static string loadedFrom;

        static Dictionary<string, object> Data
        {
            get
            {
                if (data == null || loadedFrom != FilePath)
                {
                    data = new Dictionary<string, object>();
                    loadedFrom = FilePath;
                    if (File.Exists(FilePath))
                    {
                        foreach (string line in File.ReadAllLines(FilePath))
                        {
                            string[] parts = line.Split('\t');
                            if (parts.Length == 3)
                                data[parts[1]] = parts[0] == "int" ? int.Parse(parts[2]) : (object)parts[2];
                        }
                    }
                }
                return data;
            }
        }

        public static bool HasKey(string key) => Data.ContainsKey(key);

        public static int GetInt(string key) => Data.TryGetValue(key, out object v) && v is int i ? i : 0;

        public static string GetString(string key) => Data.TryGetValue(key, out object v) && v is string s ? s : "";

        public static void SetInt(string key, int value) => Set(key, value);

        public static void SetString(string key, string value) => Set(key, value);

        static void Set(string key, object value)
        {
            if (Data.TryGetValue(key, out object old) && Equals(old, value))
                return;
            data[key] = value;
            File.WriteAllLines(FilePath, data.Select(p => (p.Value is int ? "int" : "string") + "\t" + p.Key + "\t" + p.Value));
        }
    }
}
