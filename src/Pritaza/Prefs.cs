/*
 * Key/value store held in memory, with typed getters and setters that echo the PlayerPrefs API,
 * which Save turns into a string and the static Load rebuilds. Values are stored boxed in one
 * dictionary, so a getter must match the type used to set the key.
 */
using UnityEngine;

namespace Pritaza
{
public class 
Prefs
{
	System.Collections.Generic.Dictionary<string, object>  data_ = new System.Collections.Generic.Dictionary<string, object>();
	/// <summary>
	/// Parallel arrays stand in for the dictionary during serialization; key[i] pairs with val[i].
	/// Utils' binder accepts this nested type by name.
	/// </summary>
	[System.Serializable]
	class SerializeData {
		public string[] key;
		public object[] val;
	}

	public bool
	HasKey(string key)
	{
		return data_.ContainsKey(key);
	}

	public int
	GetInt(string key, int def)
	{
		object    val;
		if (!data_.TryGetValue(key, out val)) {
			return def;
		}
		// An unboxing cast, not a conversion: a key set with SetFloat and read here throws
		// InvalidCastException.
		return (int)val;
	}

	public void
	SetInt(string key, int val)
	{
		data_[key] = val;
	}

	public float
	GetFloat(string key, float def)
	{
		object    val;
		if (!data_.TryGetValue(key, out val)) {
			return def;
		}
		return (float)val;
	}
	
	public void
	SetFloat(string key, float val)
	{
		data_[key] = val;
	}

	public string
	GetString(string key, string def = null)
	{	
		object    val;
		if (!data_.TryGetValue(key, out val)) {
			return def;
		}
		return (string)val;
	}

	public void
	SetString(string key, string val)
	{
		data_[key] = val;
	}

	public void
	DeleteKey(string key)
	{
		data_.Remove(key);
	}

	public void
	DeleteAll()
	{
		data_.Clear();
	}

	public string
	Save()
	{
		int count = data_.Count;

		string[]    keyArray = new string[count];
		object[]    valArray = new object[count];

		int i = 0;
		foreach (var elm in data_) {
			keyArray[i] = elm.Key;
			valArray[i] = elm.Value;
			++i;
		}

		SerializeData   value = new SerializeData();
		value.key = keyArray;
		value.val = valArray;

		// Uncompressed; Load decodes with the same flag.
		return Pritaza.Utils.encode(value, false);
	}

	public static Prefs
	Load(string data)
	{
		Prefs newSelf = new Prefs();

		var dict = newSelf.data_;
		SerializeData   value = (SerializeData)Pritaza.Utils.decode(data, false);
		for (int i = 0, n = value.key.Length; i < n; ++i) {
			// Add throws if the data holds the same key twice.
			dict.Add(value.key[i], value.val[i]);
		}

		return newSelf;
	}
};
	
};		// end of the namespace: Pritaza
