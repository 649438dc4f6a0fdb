using UnityEngine;

using System;

namespace Pritaza
{
public class 
OpenUrl
{
	public static void
	SendEmail(string to_email, string subject, string content)
	{
		// Subject and body are URI-escaped, but the address is inserted as given.
		string url = "mailto:" + to_email + "?subject=" + Uri.EscapeDataString(subject) + "&body=" + Uri.EscapeDataString(content);
		Application.OpenURL(url);
	}

	public static void
	OpenFacebookPage(string page_id)
	{
	}
}	// end of the class OpenUrl

}	// end of the namespace: Pritaza
