/*
 * Implements IBundleLoader over AssetBundleManager. Setup points the manager at the remote root,
 * fetches list.json beside the bundles and downloads each listed bundle, reporting progress
 * through the callback. The decoded list stays in json_config, and Load accepts only bundle names
 * it contains. SetupSkip and Skip let a caller stop waiting: while a bundle with "need" 0
 * downloads, the skip callback fires once and IsReady turns true before Setup ends.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;

namespace Pritaza
{

public class
U5RemoteBundleLoader : IBundleLoader
{
	string root;

	bool	is_loaded_complete = false;
	bool	is_skip = false;
	System.Action	skip_callback = null;
	/// <summary>
	/// Decoded list.json: an array of objects with "name", "need" and optional "load"; null until
	/// Setup reads it.
	/// </summary>
	System.Collections.ArrayList	json_config;


	public
	U5RemoteBundleLoader(string url_root)
	{
		root = url_root;
	}

	public bool
	IsReady()
	{
		return is_loaded_complete;
	}

	public IEnumerator
	Setup(OnSetupProgress callback, System.Collections.Generic.List<string> load_manual = null)
	{
		AssetBundleManager.SetSourceAssetBundleURL(root);
		AssetBundleLoadManifestOperation request = AssetBundleManager.Initialize();
		if (request == null) {
			// If Initialize returns null, Setup ends without any callback and IsReady stays false.
			yield break;
		}
		yield return request;

		callback(0, 0, 0, null);			// 進度0%開始

		string path = AssetBundleManager.AbsolutePath_ + "list.json";
		MonoBehaviour.print(path);

		WWW list = new WWW(path);
		yield return list;


		// A failed list fetch ends Setup without the 100% callback.
		if (string.IsNullOrEmpty(list.error) == false) {
			yield break;
		}

		json_config = MiniJSON.jsonDecode(list.text) as System.Collections.ArrayList;
		if (json_config == null) {
			yield break;
		}
		for (int i = 0, n_value = json_config.Count; i < n_value; ++i) {
			System.Collections.Hashtable	item = json_config[i] as System.Collections.Hashtable;
			string		name = item["name"].ToString();
			int			need = System.Convert.ToInt32(item["need"]);
			bool		load = true;
			if (item["load"] != null) {
				load = System.Convert.ToBoolean(item["load"]);
			}

			// Any name in load_manual is loaded even when its "load" entry is false.
			if (load_manual != null) {
				for (int j = 0; j < load_manual.Count; ++j) {
					if (load_manual[j].Equals(name)) {
						load = true;
						break;
					}
				}
			}

			if (load == false) {
				continue;
			}

			AssetBundleManager.LoadAssetBundleEx(name);
			System.Collections.Generic.Dictionary<string, WWW>  downloading = AssetBundleManager.GetDownloading();
			WWW		www = null;
			// If the name is not in the downloading table, or its download is already done, the
			// loop body never runs and the next entry starts.
			while (downloading.TryGetValue(name, out www) && !www.isDone) {
				callback(www.progress, i, n_value, name);			// 進度
				if (string.IsNullOrEmpty(www.error) == false) {
					yield break;
				}

				yield return null;

				if (is_skip) {
					yield break;
				}

				// skip_callback is cleared after the call, so it fires at most once per SetupSkip.
				if (need == 0 && skip_callback != null) {
					is_loaded_complete = true;
					skip_callback();
					skip_callback = null;
				}

			}
		}

		// With 5 entries the last call reports (1.0, 5, 5, null).
		callback(1.0f, json_config.Count, json_config.Count, null);				// 進度100%結束
		is_loaded_complete = true;
		yield return null;
	}

	bool
	is_bundle_valid(string bundle_name)
	{
		for (int i = 0, n_value = json_config.Count; i < n_value; ++i) {
			System.Collections.Hashtable	item = json_config[i] as System.Collections.Hashtable;
			string		name = item["name"].ToString();
			if (bundle_name.Equals(name)) {
				return true;
			}
		}
		return false;
	}

	public IEnumerator
	Load(string bundle_name, string asset_name, System.Type type, OnLoadFinish callback)
	{
		if (is_bundle_valid(bundle_name) == false) {
			yield break;
		}

		AssetBundleLoadAssetOperation request = AssetBundleManager.LoadAssetAsync(bundle_name, asset_name, type);
		if (request != null) {
			yield return request;
		}

		yield return new WaitForEndOfFrame();

		if (callback != null) {
			// The callback gets null when no request was created.
			callback(request !=null ? request.GetAsset<Object>() : null);
		}
	}

	public IEnumerator
	LoadMainAsset(string bundle_name, string asset_name, System.Type type, OnLoadFinish callback)
	{
		return Load(bundle_name, asset_name, type, callback);
	}

	public T
	Load<T>(string bundle_name, string asset_name) where T: Object
	{
		if (is_bundle_valid(bundle_name) == false) {
			return null;
		}
		string error;
		LoadedAssetBundle asset = AssetBundleManager.GetLoadedAssetBundle(bundle_name, out error);
		// Either a missing bundle or a reported error yields null after logging.
		if (asset == null || error != null) {
			MonoBehaviour.print("U5RemoteBundleLoader[ERR][" + bundle_name + "][" + asset_name + "]: "+error);
			return null;
		}

		return asset.m_AssetBundle.LoadAsset<T>(asset_name);
	}

	public T LoadMainAsset<T>(string bundle_name, string asset_name) where T: Object
	{
		return Load<T>(bundle_name, asset_name);
	}

	public void
	Unload(bool unloadAllLoadedObjects)
	{
		/* NO thing, 由 BundleManager 自身管理 life time*/
	}

	public void
	SetupSkip(System.Action callback)
	{
		skip_callback = callback;
	}

	public void
	Skip()
	{
		is_skip = true;
	}
};

}	// end of the namespace: Pritaza

/* end of the file: U5RemoteBundleLoader.cs */
