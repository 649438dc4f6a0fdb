/*
 * Set of strings that saves to and loads from Base64 text through Utils with compression on. Load
 * replaces the current contents; LoadFrom builds a new set.
 */
using UnityEngine;

namespace Pritaza {
public class 
StringSet
{
	private System.Collections.Generic.HashSet<string>  set = new System.Collections.Generic.HashSet<string>();

	public bool
	Contains(string key)
	{
		return set.Contains(key);
	}
	
	public void
	Add(string key)
	{
		set.Add(key);
	}

	public void
	Remove(string key)
	{
		set.Remove(key);
	}

	public void
	Clear()
	{
		set.Clear();
	}

	public string
	Save()
	{
		string[] list = new string[set.Count];
		int i = 0;
		foreach (string item in set) {
			list[i] = item;
			++i;
		}

		// Compression is on here, so _Load must decode with true to match.
		return Pritaza.Utils.encode(list, true);
	}

	public void
	Load(string data)
	{
		set.Clear();
		_Load(data);
	}

	public static StringSet
	LoadFrom(string data)
	{
		StringSet	newSelf = new StringSet();
		newSelf._Load(data);
		return newSelf;
	}

	private void
	_Load(string data)
	{
		string[] list = (string[])Pritaza.Utils.decode(data, true);
		foreach (string item in list) {
			set.Add(item);
		}
	}
};
	
};		// end of the namespace: Pritaza
