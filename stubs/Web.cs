// Stand-in for the Unity engine: WWW over files and APK archives, asset bundles in the stand-in's
// own plain format (a text file, one asset name a line) and JsonUtility.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>Reads file://PATH, or jar:file://ARCHIVE!/ENTRY from a zip archive as on Android.</summary>
    public class WWW : YieldInstruction, IDisposable
    {
        byte[] data;
        AssetBundle bundle;

        public WWW(string url)
        {
            try
            {
                data = Read(url);
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is InvalidDataException || e is NotSupportedException)
            {
                error = "Cannot read " + url + ": " + e.Message;
            }
        }

        static byte[] Read(string url)
        {
            if (url.StartsWith("jar:file://"))
            {
                string[] parts = url.Substring("jar:file://".Length).Split("!/", 2);
                using (ZipArchive archive = ZipFile.OpenRead(parts[0]))
                using (MemoryStream copy = new MemoryStream())
                {
                    ZipArchiveEntry entry = archive.GetEntry(parts[1]) ?? throw new FileNotFoundException(parts[1] + " is not in the archive");
                    using (Stream stream = entry.Open())
                    {
                        stream.CopyTo(copy);
                    }
                    return copy.ToArray();
                }
            }
            if (url.StartsWith("file://"))
            {
                return File.ReadAllBytes(url.Substring("file://".Length));
            }
            throw new NotSupportedException("only file:// and jar:file:// are read here");
        }

        public string error { get; }

        public AssetBundle assetBundle => bundle ?? (data == null ? null : bundle = new AssetBundle(data));

        public void Dispose() => data = null;
    }

    public class AssetBundle : Object
    {
        string[] assetNames;

        internal AssetBundle(byte[] data)
        {
            assetNames = Encoding.UTF8.GetString(data).Split('\n').Select(n => n.Trim()).Where(n => n.Length > 0).ToArray();
        }

        /// <summary>A prefab of that name, not in the scene, when the bundle lists it.</summary>
        public Object LoadAsset(string name) => assetNames.Contains(name) ? new GameObject(name, false) : null;

        /// <summary>Lets the bundle go; what was instantiated from it stays.</summary>
        public void Unload(bool unloadAllLoadedObjects) => assetNames = new string[0];
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
    }
}
