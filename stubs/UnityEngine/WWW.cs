// Part of the Unity engine stand-in: WWW, reading file:// addresses from disk and http(s) addresses with HttpClient.
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        static HttpClient client = new HttpClient();
        string url;
        string file;
        string cacheFile;
        byte[] data;
        string failure;
        Task<byte[]> download;

        public WWW(string url)
        {
            this.url = url;
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                // A query ("?p=417") is no part of the file's path.
                Open(url.Substring(7).Split('?')[0]);
            }
            else
            {
                download = client.GetByteArrayAsync(url);
            }
        }

        // A local file is read at once; a bundle folder has no bytes of its own.
        void Open(string path)
        {
            file = path;
            if (File.Exists(path))
            {
                data = File.ReadAllBytes(path);
            }
            else if (AssetBundle.FindFolder(path) != null)
            {
                data = new byte[0];
            }
            else
            {
                failure = "Couldn't open file " + path;
            }
        }

        public static WWW LoadFromCacheOrDownload(string url, int version)
        {
            if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
            {
                return new WWW(url);
            }
            string cached = Caching.FileFor(url, version);
            if (File.Exists(cached))
            {
                WWW local = new WWW("file://" + cached);
                local.url = url;
                return local;
            }
            WWW www = new WWW(url);
            www.cacheFile = cached;
            return www;
        }

        // Collects a finished download (into the cache, if it came through LoadFromCacheOrDownload).
        public bool isDone
        {
            get
            {
                if (download != null && download.IsCompleted)
                {
                    if (download.IsCompletedSuccessfully)
                    {
                        data = download.Result;
                        if (cacheFile != null)
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(cacheFile));
                            File.WriteAllBytes(cacheFile, data);
                            file = cacheFile;
                        }
                    }
                    else
                    {
                        failure = download.Exception.GetBaseException().Message;
                    }
                    download = null;
                }
                return data != null || failure != null;
            }
        }

        internal override bool keepWaiting
        {
            get { return !isDone; }
        }

        public float progress
        {
            get { return isDone ? 1f : 0f; }
        }

        public int bytesDownloaded
        {
            get { return isDone && data != null ? data.Length : 0; }
        }

        public string error
        {
            get { return isDone ? failure : null; }
        }

        public byte[] bytes
        {
            get { return isDone && data != null ? data : new byte[0]; }
        }

        public string text
        {
            get
            {
                byte[] b = bytes;
                int start = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return System.Text.Encoding.UTF8.GetString(b, start, b.Length - start);
            }
        }

        // Data that is not an image (nothing was read) gives Unity's small question-mark texture, blank here.
        public Texture2D texture
        {
            get
            {
                Texture2D t = Texture2D.Decode(bytes);
                if (t == null)
                    return new Texture2D(8, 8, TextureFormat.RGB24, false);
                t.name = Path.GetFileNameWithoutExtension(file ?? url);
                return t;
            }
        }

        // Nothing to read (the error tells why) gives no clip.
        public AudioClip GetAudioClip()
        {
            return error != null || LocalFile() == null ? null : AudioClip.Load(file);
        }

        public AssetBundle assetBundle
        {
            get { return LocalFile() == null ? null : AssetBundle.LoadFromFile(file); }
        }

        // The file the data came from; a download not kept in the cache is written to a temporary file.
        string LocalFile()
        {
            if (file == null && isDone && data != null)
            {
                file = Path.Combine(Path.GetTempPath(), "www-" + Guid.NewGuid().ToString("N") + Path.GetExtension(new Uri(url).AbsolutePath));
                File.WriteAllBytes(file, data);
            }
            return file;
        }

        public void Dispose()
        {
            data = null;
            download = null;
        }
    }
}
