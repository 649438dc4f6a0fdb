/*
 * Starts a Java web view activity that opens the given URL, naming the listener for its callbacks.
 */
using UnityEngine;

namespace Pritaza
{
public class 
WebView
{
	static AndroidJavaClass	Native = null;

	static AndroidJavaClass
	getNative()
	{
		if (Native == null) {
			Native = new AndroidJavaClass("pritaza.WebViewActivity");
		}
		return Native;
	}

	public static void
	Launch(string listener, string url)
	{
		// The Java side takes url first and listener second, the reverse of this method's
		// parameters.
		getNative().CallStatic("launch", new object[] {url, listener});
	}
};

};		// end of the namespace: Pritaza
