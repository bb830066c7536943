// Part of the Unity engine stand-in: Resources, assets by path from the registered prefabs and the files in dataPath/Resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
    public static class Resources
    {
        // A file gives the same object on every load.
        static Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            return Load(path, typeof(Object));
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            GameObject prefab;
            if (FindPrefab(path, out prefab) && systemTypeInstance.IsAssignableFrom(typeof(GameObject)))
            {
                return prefab;
            }
            string dir = FindDirectory(Path.Combine(Host.dataPath, "Resources"), Path.GetDirectoryName(path));
            if (dir == null)
            {
                return null;
            }
            foreach (string file in Directory.GetFiles(dir))
            {
                if (string.Equals(Path.GetFileNameWithoutExtension(file), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase))
                {
                    Object asset = LoadFile(file, systemTypeInstance);
                    if (asset != null)
                    {
                        return asset;
                    }
                }
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        // Assets stay loaded while the game may still hold them, so there is nothing to unload.
        public static AsyncOperation UnloadUnusedAssets()
        {
            AsyncOperation op = new AsyncOperation();
            op.done = true;
            return op;
        }

        static bool FindPrefab(string path, out GameObject prefab)
        {
            return Host.prefabs.TryGetValue(path, out prefab) && !prefab.destroyed;
        }

        // A sub folder of root by a relative path, letters matched without regard to case as Unity does.
        internal static string FindDirectory(string root, string relative)
        {
            string dir = root;
            if (!Directory.Exists(dir))
            {
                return null;
            }
            foreach (string part in relative.Split('/', '\\'))
            {
                if (part.Length == 0)
                {
                    continue;
                }
                string next = null;
                foreach (string sub in Directory.GetDirectories(dir))
                {
                    if (Path.GetFileName(sub) == part || (next == null && string.Equals(Path.GetFileName(sub), part, StringComparison.OrdinalIgnoreCase)))
                    {
                        next = sub;
                    }
                }
                if (next == null)
                {
                    return null;
                }
                dir = next;
            }
            return dir;
        }

        // An asset from a file, by its extension, if it is of the wanted type.
        internal static Object LoadFile(string file, Type type)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            bool sprite = type == typeof(Sprite);
            string key = Path.GetFullPath(file) + (sprite ? "|sprite" : "");
            Object asset;
            if (loaded.TryGetValue(key, out asset) && !asset.destroyed)
            {
                return type.IsInstanceOfType(asset) ? asset : null;
            }
            switch (ext)
            {
                case ".txt":
                case ".bytes":
                case ".csv":
                case ".json":
                case ".xml":
                case ".html":
                case ".htm":
                case ".yaml":
                    asset = type.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(File.ReadAllBytes(file)) : null;
                    break;
                case ".png":
                case ".jpg":
                case ".jpeg":
                    // Any image can load as a Sprite covering the whole texture with a centred
                    // pivot, while Unity gives a Sprite only for textures imported as sprites.
                    if (sprite)
                    {
                        Texture2D texture = (Texture2D)LoadFile(file, typeof(Texture2D));
                        asset = texture == null ? null : Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f, 0.5f));
                    }
                    else
                    {
                        asset = type.IsAssignableFrom(typeof(Texture2D)) ? Texture2D.Load(file) : null;
                    }
                    break;
                case ".wav":
                case ".ogg":
                case ".mp3":
                    asset = type.IsAssignableFrom(typeof(AudioClip)) ? AudioClip.Load(file) : null;
                    break;
                case ".asset":
                    asset = type.IsAssignableFrom(typeof(ScriptableObject)) || type.IsSubclassOf(typeof(ScriptableObject)) ? LoadScriptableObject(file) : null;
                    break;
                default:
                    asset = null;
                    break;
            }
            if (asset == null || !type.IsInstanceOfType(asset))
            {
                return null;
            }
            asset.name = Path.GetFileNameWithoutExtension(file);
            loaded[key] = asset;
            return asset;
        }

        // {"m_Script": "ClassName", "field": value, ...}: the script's public (or [SerializeField]) fields are set from the JSON values.
        static Object LoadScriptableObject(string file)
        {
            // Unity writes its own .asset files as YAML that names the script by GUID; this stub
            // reads only the JSON form described above.
            using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(file)))
            {
                Type type = FindScript(doc.RootElement.GetProperty("m_Script").GetString());
                if (type == null)
                {
                    return null;
                }
                ScriptableObject asset = (ScriptableObject)Activator.CreateInstance(type, true);
                JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
                options.Converters.Add(new JsonStringEnumConverter());
                foreach (JsonProperty p in doc.RootElement.EnumerateObject())
                {
                    FieldInfo f = type.GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                    if (p.Name != "m_Script" && f != null)
                    {
                        f.SetValue(asset, JsonSerializer.Deserialize(p.Value.GetRawText(), f.FieldType, options));
                    }
                }
                return asset;
            }
        }

        static Type FindScript(string name)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type t in types)
                {
                    if (t != null && t.Name == name && t.IsSubclassOf(typeof(ScriptableObject)))
                    {
                        return t;
                    }
                }
            }
            return null;
        }

        internal static void Forget()
        {
            loaded.Clear();
        }
    }

    public class TextAsset : Object
    {
        byte[] data;

        internal TextAsset(byte[] data)
        {
            this.data = data;
        }

        public byte[] bytes
        {
            get { return data; }
        }
    }
}
