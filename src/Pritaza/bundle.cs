/*
 * Loads Unity asset bundles for the android platform. BundlePath joins URL parts with a slash.
 * RemoteBundleLoader reads a bundle.json list of name, version and crc entries under root/android,
 * downloads each listed bundle or takes it from Unity's cache, and keeps them in a name-keyed
 * table that the Load methods read. It reports progress only for bundles not yet cached, and on
 * failure it unloads what it loaded and stays not ready. NoticeBundleLoader is a persistent
 * component that reads an AssetBundleManifest, uses each bundle's hash as its cache version, and
 * loads one asset per call.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Pritaza {
    public class BundlePath {
        public const string PlatformAndroid    = "android";
        public const string PlatformIOS        = "ios";
        public const string PlatformTVOS       = "tvos";
        public const string PlatformWebGL      = "webgl";
        public const string PlatformStandalone = "standalone";

        public const string PathSeparator      = "/";

        /// <summary>
        /// Fixed value; RemoteBundleLoader always appends it to its root.
        /// </summary>
        public const string CurrentPlatform    = "android";

        public static string Combine(string p1, string p2) {
            // No trimming is done, so a p1 ending in a slash yields a double slash.
            return p1 + PathSeparator + p2;
        }
    
        public static string Combine(string p1, string p2, string p3) {
            return p1 + PathSeparator + p2 + PathSeparator + p3;
        }
    }

    public class RemoteBundleLoader : IBundleLoader {
        public RemoteBundleLoader (string url_root) {
            // Example: root bundles becomes bundles/android, and a bundle named ui is then fetched
            // from bundles/android/ui.unity3d.
            root = BundlePath.Combine (url_root, BundlePath.CurrentPlatform);
        }
        
        public bool IsReady() {
            // True only after a Setup run loaded every bundle; a failed run leaves bundle_cache
            // unchanged.
            return bundle_cache != null;
        }
        
        public IEnumerator Setup(OnSetupProgress callback, List<string> load_manual = null) {
            string bundle_json = null;
            // Arguments are progress, loaded count, total count and bundle name; this first call
            // reports zeros before anything is known.
            callback (0, 0, 0, null);
            using (var www = new WWW(BundlePath.Combine(root, "bundle.json"))) {
                yield return www;
                if (!string.IsNullOrEmpty(www.error)) {
                    // A download error, a non-array JSON root, or any entry missing name, version
                    // or crc ends Setup with no final callback.
                    yield break;
                }
                bundle_json = www.text;
            }

            var cache = new Hashtable ();

            var info = MiniJSON.jsonDecode(bundle_json) as ArrayList;
            if (info == null) {
                yield break;
            }

            // The first pass only counts bundles whose version is not in Unity's cache. Example: 3
            // entries with 1 already cached gives total_bundle 2.
            var not_cached = new Hashtable ();
            foreach (Hashtable b in info) {
                if (!b.Contains("name") || !b.Contains("version") || !b.Contains("crc")) {
                    yield break;
                }
                var name = b["name"] as string;
                // JSON numbers decode as double, so they are cast to double before narrowing to
                // int here and to uint for crc.
                var version = (int)((double)b["version"]);
                var url = BundlePath.Combine(root, name + ".unity3d");
                if (Caching.IsVersionCached(url, version) == true) {
                    continue;
                }
                not_cached.Add(url, b);
            }

            int loaded_bundle = 0;
            int total_bundle = not_cached.Count;
            foreach (Hashtable b in info) {
                if (!b.Contains("name") || !b.Contains("version") || !b.Contains("crc")) {
                    yield break;
                }
                var name = b["name"] as string;
                var version = (int)((double)b["version"]);
                var crc = (uint)((double)b["crc"]);
                var url = BundlePath.Combine(root, name + ".unity3d");


                // Cached bundles still load, but they send no progress and don't advance
                // loaded_bundle.
                var report_progress = not_cached.Contains(url);
                using (var www = WWW.LoadFromCacheOrDownload(url, version, crc)) {
                    // Polls once per frame instead of yielding the request, so progress can be
                    // reported during the download.
                    while (www.isDone == false && string.IsNullOrEmpty(www.error)) {
                        if (report_progress) {
                            callback (www.progress, loaded_bundle, total_bundle, name);
                        }
                        yield return null; 
                    }
                    if (!string.IsNullOrEmpty(www.error)) {
                        // Unloads the bundles taken earlier in this run, keeping objects already
                        // loaded from them, then stops; bundle_cache keeps its previous value.
                        foreach (AssetBundle loaded in cache.Values) {
                            loaded.Unload(false);
                        }
                        yield break;
                    }

                    AssetBundle bundle = www.assetBundle;
                    if (bundle == null) {
                        foreach (AssetBundle loaded in cache.Values) {
                            loaded.Unload(false);
                        }
                        yield break;
                    }
                    // Keyed by bundle name, which is what the Load methods take as bundle_name.
                    cache[name] = bundle;
                }
                if (report_progress) {
                    loaded_bundle++;
                }
            }

            // Assigned only after every bundle loaded, so IsReady never sees a partial set.
            this.bundle_cache = cache;
            // Final report has loaded equal to total, for example 2 of 2.
            callback (1, total_bundle, total_bundle, null);

            yield return null;
        }

        public IEnumerator Load(string bundle_name, string asset_name, Type type, OnLoadFinish callback) {
            // Requires a finished Setup, because bundle_cache is only assigned there; an unknown
            // bundle name calls back with null.
            if (bundle_cache.Contains (bundle_name) == false) {
                callback (null);
                yield break;
            }

            UnityEngine.Object asset = null;
            AssetBundle bundle = bundle_cache[bundle_name] as AssetBundle;
            if (bundle != null) {
                // Loads asynchronously; request.asset is null when no asset matches the name and
                // type.
                AssetBundleRequest request = bundle.LoadAssetAsync(asset_name, type);
                yield return request;
                asset = request.asset;
            }
            callback (asset);
        }
    
        public IEnumerator LoadMainAsset(string bundle_name, string asset_name, Type type, OnLoadFinish callback) {
            if (bundle_cache.Contains (bundle_name) == false) {
                callback (null);
                yield break;
            }

            UnityEngine.Object asset = null;
            AssetBundle bundle = bundle_cache[bundle_name] as AssetBundle;
            if (bundle != null) {
                asset = bundle.mainAsset;
            }
            callback (asset);
        }

        public T Load<T>(string bundle_name, string asset_name) where T : UnityEngine.Object {
            if (bundle_cache.Contains (bundle_name) == false) {
                return default(T);
            }

            AssetBundle bundle = bundle_cache[bundle_name] as AssetBundle;
            if (bundle != null) {
                // Synchronous form of Load; a missing asset or a type mismatch gives null through
                // the as cast.
                return bundle.LoadAsset(asset_name, typeof(T)) as T;
            }
            return default(T);
        }

        public T LoadMainAsset<T>(string bundle_name, string asset_name) where T : UnityEngine.Object {
            if (bundle_cache.Contains (bundle_name) == false) {
                return default(T);
            }

            AssetBundle bundle = bundle_cache[bundle_name] as AssetBundle;
            if (bundle != null) {
                return bundle.mainAsset as T;
            }
            return default(T);
        }

        public void Unload(bool unloadAllLoadedObjects) {
            // unloadAllLoadedObjects true also destroys objects loaded from the bundles; the
            // entries remain in bundle_cache.
            foreach (DictionaryEntry kv in bundle_cache) {            
                ((AssetBundle)kv.Value).Unload(unloadAllLoadedObjects);
            }
        }

        public void SetupSkip(Action callback) {
        }

        public void Skip() {
        }

        private string root;
        private Hashtable bundle_cache;
    }
}


public class NoticeBundleLoader : MonoBehaviour 
{
    private UnityEngine.AssetBundleManifest _Manifest;
    private string _DataPath = string.Empty;

    static string GetPlatform() 
    {
        return "android_news";
    }

    public static NoticeBundleLoader New(string path)
    {
        // Reuses any GameObject named NoticeLoader, so repeated New calls share one component and
        // the last path given wins.
        var gameObj = GameObject.Find("NoticeLoader");
        if (gameObj == null)
        {
            gameObj = new GameObject("NoticeLoader", typeof(NoticeBundleLoader));
            DontDestroyOnLoad(gameObj);
        }
        
        var loader = gameObj.GetComponent<NoticeBundleLoader>();
        // No separator is added after path. Example: path data/ gives data/android_news/.
        loader._DataPath = path + GetPlatform() + "/";
        return loader;
    }

    public void Setup(System.Action< string[] > call_back)
    {
        StartCoroutine(SetupInternal(call_back));
    }

    IEnumerator SetupInternal(System.Action<string[]> call_back)
    {
        // The manifest bundle is named like the platform folder, for example
        // data/android_news/android_news.
        string manifest_path = _DataPath + GetPlatform();
        using var manifest = new WWW(manifest_path);
        yield return manifest;
        // On error the callback never runs and _Manifest stays null, so later LoadInternal calls
        // return at once.
        if (string.IsNullOrEmpty(manifest.error) == false)
            yield break;
        var re = manifest.assetBundle.LoadAssetAsync("AssetBundleManifest", typeof(UnityEngine.AssetBundleManifest));
        yield return re;
        if (re.isDone)
        {
            _Manifest = re.asset as UnityEngine.AssetBundleManifest;
            if (call_back != null)
            {
                call_back(_Manifest.GetAllAssetBundles());
            }
        }
        // Unload(false) frees the manifest bundle but keeps the AssetBundleManifest already held
        // in _Manifest.
        manifest.assetBundle.Unload(false);
    }

    public void LoadBundle(string bundle_name, string asset_name, System.Action<UnityEngine.Object> callback)
    {
        StartCoroutine(LoadInternal(bundle_name, asset_name, callback));
    }

    IEnumerator LoadInternal(string name, string asset_name, System.Action<UnityEngine.Object> callback) {

        if (_Manifest == null) {
            yield break;
        }

        var path = _DataPath + name;

        // The manifest hash acts as the cache version, so a changed bundle downloads again; a crc
        // of 0 skips the CRC check.
        using var www = WWW.LoadFromCacheOrDownload(path, _Manifest.GetAssetBundleHash(name), 0);
        yield return www;
        if (string.IsNullOrEmpty(www.error) && www.isDone)
        {
            var asset = www.assetBundle.LoadAssetAsync(asset_name);
            yield return asset;
            // The callback runs only when an asset was loaded; every failure is silent.
            if (asset.isDone && asset.asset != null)
            {
                if (callback != null)
                {
                    callback(asset.asset);
                }
            }
            // The bundle is unloaded after each call without destroying the returned asset, so the
            // next call loads it again.
            www.assetBundle.Unload(false);
        }
    }
}
