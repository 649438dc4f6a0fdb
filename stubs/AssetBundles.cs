// Stand-in for the AssetBundles manager that U5RemoteBundleLoader calls, written from its calls:
// bundles and the manifest bundle (named after the platform folder) are fetched with the engine's
// WWW from the source url's platform folder, versioned by the manifest's hashes.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AssetBundles
{
    public class LoadedAssetBundle
    {
        public AssetBundle m_AssetBundle;
        public LoadedAssetBundle(AssetBundle assetBundle) { m_AssetBundle = assetBundle; }
    }

    public class AssetBundleLoadManifestOperation : CustomYieldInstruction
    {
        readonly WWW www;
        internal AssetBundleLoadManifestOperation(WWW www) { this.www = www; }

        public override bool keepWaiting
        {
            get
            {
                if (!www.isDone) return true;
                if (www.assetBundle != null)
                    AssetBundleManager.manifest = www.assetBundle.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
                return false;
            }
        }
    }

    public class AssetBundleLoadAssetOperation : CustomYieldInstruction
    {
        readonly string bundleName, assetName;
        readonly Type type;
        UnityEngine.Object asset;

        internal AssetBundleLoadAssetOperation(string bundleName, string assetName, Type type)
        {
            this.bundleName = bundleName;
            this.assetName = assetName;
            this.type = type;
        }

        public override bool keepWaiting
        {
            get
            {
                if (AssetBundleManager.GetDownloading().ContainsKey(bundleName)) return true;
                string error;
                LoadedAssetBundle loaded = AssetBundleManager.GetLoadedAssetBundle(bundleName, out error);
                if (loaded != null) asset = loaded.m_AssetBundle.LoadAsset(assetName, type);
                return false;
            }
        }

        public T GetAsset<T>() where T : UnityEngine.Object { return asset as T; }
    }

    public class AssetBundleManager : MonoBehaviour
    {
        /// <summary>
        /// The platform folder is fixed to android here, unlike Unity's AssetBundleManager, which
        /// names it after the platform the game runs on.
        /// </summary>
        const string Platform = "android";
        static string baseUrl;
        internal static AssetBundleManifest manifest;
        static Dictionary<string, WWW> downloading = new Dictionary<string, WWW>();
        static Dictionary<string, LoadedAssetBundle> loaded = new Dictionary<string, LoadedAssetBundle>();
        static Dictionary<string, string> errors = new Dictionary<string, string>();

        public static string AbsolutePath_ { get { return baseUrl + Platform + "/"; } }

        public static void SetSourceAssetBundleURL(string url) { baseUrl = url.EndsWith("/") ? url : url + "/"; }

        public static AssetBundleLoadManifestOperation Initialize()
        {
            if (GameObject.Find("AssetBundleManager") == null)
                DontDestroyOnLoad(new GameObject("AssetBundleManager", typeof(AssetBundleManager)));
            return new AssetBundleLoadManifestOperation(new WWW(AbsolutePath_ + Platform));
        }

        public static void LoadAssetBundleEx(string assetBundleName)
        {
            // Without a manifest this returns with no log, and no dependency of the bundle is
            // loaded; Unity's AssetBundleManager logs an error when the manifest is missing and
            // loads each dependency the manifest lists.
            if (manifest == null || loaded.ContainsKey(assetBundleName) || downloading.ContainsKey(assetBundleName)) return;
            errors.Remove(assetBundleName);
            downloading[assetBundleName] = WWW.LoadFromCacheOrDownload(AbsolutePath_ + assetBundleName, manifest.GetAssetBundleHash(assetBundleName), 0);
        }

        public static Dictionary<string, WWW> GetDownloading() { return downloading; }

        public static LoadedAssetBundle GetLoadedAssetBundle(string assetBundleName, out string error)
        {
            errors.TryGetValue(assetBundleName, out error);
            LoadedAssetBundle bundle;
            loaded.TryGetValue(assetBundleName, out bundle);
            return bundle;
        }

        public static AssetBundleLoadAssetOperation LoadAssetAsync(string assetBundleName, string assetName, Type type)
        {
            LoadAssetBundleEx(assetBundleName);
            return new AssetBundleLoadAssetOperation(assetBundleName, assetName, type);
        }

        void Update()
        {
            foreach (var pair in downloading.Where(d => d.Value.isDone).ToList())
            {
                downloading.Remove(pair.Key);
                if (!string.IsNullOrEmpty(pair.Value.error)) errors[pair.Key] = pair.Value.error;
                else if (pair.Value.assetBundle == null) errors[pair.Key] = pair.Key + " is not an asset bundle";
                else loaded[pair.Key] = new LoadedAssetBundle(pair.Value.assetBundle);
            }
        }
    }
}
