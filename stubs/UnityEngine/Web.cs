// Stand-in for the engine's web and asset bundle classes: WWW (file:// urls read the file, http(s)
// urls are answered in process by the server stand-ins in Servers/), WWWForm, AssetBundle (a zip
// archive, one asset an entry), AssetBundleRequest, AssetBundleManifest, Hash128 and Caching.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class WWWForm
    {
        internal Dictionary<string, string> fields = new Dictionary<string, string>();
        public void AddField(string fieldName, string value) { fields[fieldName] = value; }
        public void AddField(string fieldName, int value) { fields[fieldName] = value.ToString(); }
    }

    /// <summary>A request that is answered when made and reports done from the next frame on.</summary>
    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly int doneFrame = Host.frameCount + 1;
        readonly byte[] data;
        readonly string error_;
        AssetBundle bundle;

        public string url { get; private set; }

        public WWW(string url) : this(url, (WWWForm)null) { }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            if (url.StartsWith("file://"))
            {
                string path = url.Substring("file://".Length);
                if (File.Exists(path)) data = File.ReadAllBytes(path);
                else error_ = "Couldn't open file " + path;
            }
            else if (url.StartsWith("http://") || url.StartsWith("https://"))
            {
                string reply = Servers.Web.Answer(url, form != null ? form.fields : new Dictionary<string, string>());
                if (reply == null) error_ = "Cannot resolve destination host";
                else data = Encoding.UTF8.GetBytes(reply);
            }
            else error_ = "Unsupported URL";
        }

        WWW(string url, byte[] cached) { this.url = url; data = cached; }

        public bool isDone { get { return Host.frameCount >= doneFrame; } }
        /// <summary>
        /// Jumps straight from 0 to 1 in this stub, while Unity reports download progress in
        /// between.
        /// </summary>
        public float progress { get { return isDone ? 1f : 0f; } }
        public string error { get { return isDone ? error_ : null; } }
        public string text { get { return isDone && data != null ? Encoding.UTF8.GetString(data) : ""; } }
        public override bool keepWaiting { get { return !isDone; } }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle != null || !isDone || data == null) return bundle;
                // As in the engine, a bundle can't be loaded again while it is still loaded.
                if (AssetBundle.open.Contains(url)) Debug.LogError("The AssetBundle '" + url + "' can't be loaded because another AssetBundle with the same files is already loaded.");
                else if ((bundle = AssetBundle.FromBytes(data)) != null) AssetBundle.open.Add(bundle.url = url);
                return bundle;
            }
        }

        public void Dispose() { }

        /// <summary>
        /// The crc argument is ignored in this stub, while Unity compares a nonzero crc with the
        /// bundle it loads and fails on a mismatch; the cache here is an in-memory table, not
        /// Unity's disk cache.
        /// </summary>
        public static WWW LoadFromCacheOrDownload(string url, int version, uint crc = 0)
        {
            return LoadFromCache(url, version.ToString());
        }

        public static WWW LoadFromCacheOrDownload(string url, Hash128 hash, uint crc = 0)
        {
            return LoadFromCache(url, hash.ToString());
        }

        static WWW LoadFromCache(string url, string version)
        {
            byte[] cached = Caching.Get(url, version);
            if (cached != null) return new WWW(url, cached);
            var www = new WWW(url);
            if (www.error_ == null) Caching.Put(url, version, www.data);
            return www;
        }
    }

    /// <summary>Remembers the bundles that LoadFromCacheOrDownload fetched, by url and version.</summary>
    public static class Caching
    {
        static Dictionary<string, KeyValuePair<string, byte[]>> store = new Dictionary<string, KeyValuePair<string, byte[]>>();

        public static bool IsVersionCached(string url, int version) { return Get(url, version.ToString()) != null; }

        internal static byte[] Get(string url, string version)
        {
            KeyValuePair<string, byte[]> entry;
            return store.TryGetValue(url, out entry) && entry.Key == version ? entry.Value : null;
        }

        internal static void Put(string url, string version, byte[] data)
        {
            store[url] = new KeyValuePair<string, byte[]>(version, data);
        }
    }

    public struct Hash128
    {
        readonly string value;
        Hash128(string value) { this.value = value; }
        /// <summary>
        /// Keeps the text as given, while Unity parses it as hex into 128 bits, so ToString here
        /// gives back the text unchanged.
        /// </summary>
        public static Hash128 Parse(string hashString) { return new Hash128(hashString); }
        public override string ToString() { return value ?? ""; }
    }

    public class AssetBundle : Object
    {
        readonly List<KeyValuePair<string, byte[]>> entries = new List<KeyValuePair<string, byte[]>>();
        readonly List<Object> loaded = new List<Object>();
        internal static HashSet<string> open = new HashSet<string>();
        internal string url;

        internal static AssetBundle FromBytes(byte[] data)
        {
            try
            {
                var bundle = new AssetBundle();
                using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
                    foreach (var entry in zip.Entries)
                    {
                        var bytes = new MemoryStream();
                        using (var s = entry.Open()) s.CopyTo(bytes);
                        bundle.entries.Add(new KeyValuePair<string, byte[]>(entry.FullName, bytes.ToArray()));
                    }
                return bundle;
            }
            catch (InvalidDataException)
            {
                return null;
            }
        }

        public Object mainAsset { get { return entries.Count > 0 ? Asset(entries[0]) : null; } }

        public Object LoadAsset(string name, Type type)
        {
            var entry = entries.FirstOrDefault(e => e.Key == name || Path.GetFileNameWithoutExtension(e.Key) == name);
            Object asset = entry.Key == null ? null : Asset(entry);
            return asset != null && type.IsInstanceOfType(asset) ? asset : null;
        }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public AssetBundleRequest LoadAssetAsync(string name) { return LoadAssetAsync(name, typeof(Object)); }

        public AssetBundleRequest LoadAssetAsync(string name, Type type)
        {
            return new AssetBundleRequest { asset = LoadAsset(name, type) };
        }

        /// <summary>With true, the objects loaded from the bundle are destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            entries.Clear();
            open.Remove(url);
            if (unloadAllLoadedObjects) loaded.ForEach(Destroy);
        }

        Object Asset(KeyValuePair<string, byte[]> entry)
        {
            Object asset = entry.Key == "AssetBundleManifest" ? new AssetBundleManifest(Encoding.UTF8.GetString(entry.Value))
                : new TextAsset(Path.GetFileNameWithoutExtension(entry.Key), entry.Value);
            loaded.Add(asset);
            return asset;
        }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    /// <summary>Lists one bundle a line as "name hash".</summary>
    public class AssetBundleManifest : Object
    {
        readonly List<KeyValuePair<string, Hash128>> bundles = new List<KeyValuePair<string, Hash128>>();

        internal AssetBundleManifest(string text)
        {
            name = "AssetBundleManifest";
            foreach (string line in text.Split('\n'))
            {
                string[] parts = line.Trim().Split(' ');
                if (parts[0].Length > 0)
                    bundles.Add(new KeyValuePair<string, Hash128>(parts[0], Hash128.Parse(parts.Length > 1 ? parts[1] : "")));
            }
        }

        public string[] GetAllAssetBundles() { return bundles.Select(b => b.Key).ToArray(); }

        public Hash128 GetAssetBundleHash(string assetBundleName)
        {
            return bundles.FirstOrDefault(b => b.Key == assetBundleName).Value;
        }
    }
}
