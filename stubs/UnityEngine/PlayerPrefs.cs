// Part of the Unity engine stand-in: PlayerPrefs, kept in persistentDataPath/PlayerPrefs.json and written on every change.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs;

        static Dictionary<string, object> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    prefs = new Dictionary<string, object>();
                    if (Host.persistentDataPath != null && File.Exists(FilePath))
                    {
                        using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(FilePath)))
                        {
                            foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                            {
                                if (p.Value.ValueKind == JsonValueKind.String)
                                {
                                    prefs[p.Name] = p.Value.GetString();
                                }
                                else
                                {
                                    int i;
                                    prefs[p.Name] = p.Value.TryGetInt32(out i) ? (object)i : (object)(float)p.Value.GetDouble();
                                }
                            }
                        }
                    }
                }
                return prefs;
            }
        }

        static string FilePath
        {
            get { return Path.Combine(Host.persistentDataPath, "PlayerPrefs.json"); }
        }

        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return Prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }

        public static string GetString(string key, string defaultValue)
        {
            object value;
            return Prefs.TryGetValue(key, out value) && value is string ? (string)value : defaultValue;
        }

        public static bool HasKey(string key)
        {
            return Prefs.ContainsKey(key);
        }

        public static void SetInt(string key, int value)
        {
            // Every Set, DeleteKey and DeleteAll writes the file at once in this stub, whereas
            // Unity keeps changes in memory until Save is called or the application quits.
            Prefs[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void DeleteKey(string key)
        {
            Prefs.Remove(key);
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        public static void Save()
        {
            // With no persistentDataPath nothing is read or written, so values last only in
            // memory.
            if (Host.persistentDataPath == null)
            {
                return;
            }
            Directory.CreateDirectory(Host.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs));
        }

        internal static void Forget()
        {
            prefs = null;
        }
    }
}
