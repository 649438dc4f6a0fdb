using UnityEngine;

namespace Pritaza
{
/// <summary>
/// Wraps a Java object from pritaza.TM. Each getter passes its second argument to Java as the
/// default.
/// </summary>
public class
Container
{
	static AndroidJavaClass tm = null;
	public static AndroidJavaClass
	getTM()
	{
		if (tm == null) {
			tm = new AndroidJavaClass("pritaza.TM");
		}
		return tm;
	}

	public static Container
	openContainer(string container_id)
	{
		AndroidJavaObject	c = getTM().CallStatic<AndroidJavaObject>("openContainer", new object[] {container_id});
		// A null from Java yields null instead of a wrapper.
		if (c == null) {
			return null;
		}
		return new Container(c);
	}
	
	private AndroidJavaObject	container;
	private
	Container(AndroidJavaObject c)
	{
		container = c;
	}

	public string
	getString(string key, string value)
	{
		return container.Call<string>("getString", new object[] {key, value});
	}

	public bool
	getBoolean(string key, bool value)
	{
		return container.Call<bool>("getBoolean", new object[] {key, value});
	}

	public long
	getLong(string key, long value)
	{
		return container.Call<long>("getLong", new object[] {key, value});
	}

	public double
	getDouble(string key, double value)
	{
		return container.Call<double>("getDouble", new object[] {key, value});
	}
};
};	// end of the namespace: Pritaza
