// Stand-in for the StartApp ad wrapper, which can't be reached here: one ad is loaded, and the
// back key shows it if it is there.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		static bool loaded;

		public static void loadAd ()
		{
			loaded = true;
			Host.Say("StartApp: ad loaded");
		}

		/// <summary>Shows the loaded ad and answers true; false when none is loaded.</summary>
		public static bool onBackPressed (string gameObjectName)
		{
			if (!loaded)
				return false;
			loaded = false;
			Host.Say("StartApp: showing ad on back key (" + gameObjectName + ")");
			return true;
		}

		internal static void Reset ()
		{
			loaded = false;
		}
	}
}
