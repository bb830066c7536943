// Part of the Unity engine stand-in: AssetBundle as a folder of asset files, and the Caching of downloaded files.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public sealed class AssetBundle : Object
    {
        static List<string> open = new List<string>();
        string folder;
        List<Object> assets = new List<Object>();

        // The folder path, or a folder named like the file without its extension.
        internal static string FindFolder(string path)
        {
            if (Directory.Exists(path))
            {
                return Path.GetFullPath(path);
            }
            string bare = Path.ChangeExtension(path, null);
            return Directory.Exists(bare) ? Path.GetFullPath(bare) : null;
        }

        public static AssetBundle LoadFromFile(string path)
        {
            string folder = FindFolder(path);
            if (folder == null)
            {
                Debug.LogError("Unable to open archive file: " + path);
                return null;
            }
            if (open.Contains(folder))
            {
                Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                return null;
            }
            open.Add(folder);
            AssetBundle bundle = new AssetBundle();
            bundle.folder = folder;
            bundle.name = Path.GetFileName(path);
            return bundle;
        }

        /// <summary>
        /// The request is already done when it is returned, with the bundle loaded at once, unlike
        /// Unity, which loads the bundle over later frames.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            AssetBundleCreateRequest request = new AssetBundleCreateRequest();
            request.bundle = LoadFromFile(path);
            request.done = true;
            return request;
        }

        // By file name or path within the folder, with or without extension, letters matched without regard to case.
        public Object LoadAsset(string name, Type type)
        {
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
            {
                string rel = Path.GetRelativePath(folder, file).Replace('\\', '/');
                if (Matches(rel, name) || Matches(Path.ChangeExtension(rel, null), name))
                {
                    Object asset = Resources.LoadFile(file, type);
                    if (asset != null)
                    {
                        assets.Add(asset);
                        return asset;
                    }
                }
            }
            return null;
        }

        static bool Matches(string rel, string name)
        {
            return rel.Equals(name, StringComparison.OrdinalIgnoreCase) || rel.EndsWith("/" + name, StringComparison.OrdinalIgnoreCase);
        }

        public T LoadAsset<T>(string name) where T : Object
        {
            return LoadAsset(name, typeof(T)) as T;
        }

        public void Unload(bool unloadAllLoadedObjects)
        {
            open.Remove(folder);
            if (unloadAllLoadedObjects)
            {
                foreach (Object asset in assets)
                {
                    asset.destroyed = true;
                }
            }
            destroyed = true;
        }

        internal static void Forget()
        {
            open.Clear();
        }
    }

    // Downloads kept in persistentDataPath/Caching by address and version.
    public sealed class Caching
    {
        public static bool ready
        {
            get { return true; }
        }

        public static bool ClearCache()
        {
            if (Directory.Exists(Folder))
            {
                Directory.Delete(Folder, true);
            }
            return true;
        }

        internal static string Folder
        {
            get { return Path.Combine(Host.persistentDataPath ?? ".", "Caching"); }
        }

        internal static string FileFor(string url, int version)
        {
            string hash = Convert.ToHexString(System.Security.Cryptography.SHA1.HashData(System.Text.Encoding.UTF8.GetBytes(url)));
            return Path.Combine(Folder, hash + "_" + version + Path.GetExtension(new Uri(url).AbsolutePath));
        }
    }
}
