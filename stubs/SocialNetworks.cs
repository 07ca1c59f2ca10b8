// Stand-in for the share plugin, which needs a phone's share sheet: it prints what it shares and
// keeps the last share.
using UnityEngine;

public static class SocialNetworks
{
	public static string LastTitle, LastUrl;

	public static void ShareURL (string title, string url)
	{
		LastTitle = title;
		LastUrl = url;
		Host.Say("Share: " + title + " " + url);
	}

	internal static void Reset ()
	{
		LastTitle = LastUrl = null;
	}
}
