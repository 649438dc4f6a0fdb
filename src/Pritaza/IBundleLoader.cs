using System.Collections;
using System.Collections.Generic;

namespace Pritaza
{
/// <summary>
/// Setup progress: (progress of the current bundle, index, count, bundle name); a null name marks
/// the start and the end.
/// </summary>
public delegate void OnSetupProgress(float progress, int index, int count, string name);

public delegate void OnLoadFinish(UnityEngine.Object asset);

public interface
IBundleLoader
{
	bool IsReady();
	IEnumerator Setup(OnSetupProgress callback, List<string> load_manual = null);
	IEnumerator Load(string bundle_name, string asset_name, System.Type type, OnLoadFinish callback);
	IEnumerator LoadMainAsset(string bundle_name, string asset_name, System.Type type, OnLoadFinish callback);
	T Load<T>(string bundle_name, string asset_name) where T : UnityEngine.Object;
	T LoadMainAsset<T>(string bundle_name, string asset_name) where T : UnityEngine.Object;
	void Unload(bool unloadAllLoadedObjects);
	void SetupSkip(System.Action callback);
	void Skip();
};

}	// end of the namespace: Pritaza
