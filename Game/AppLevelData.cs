using System.Collections;
using UnityEngine;

/// <summary>
/// What the scenes share: the chosen aircraft, each aircraft's weapon rank and the money earned in
/// the level being played.
/// </summary>
public class AppLevelData
{
	public static string PlayerHelicopter = "Gunship";
	public static Hashtable HelicoptersRank;
	// The pref key under which the Mi24's lock is saved; 1 means owned.
	public static string MI24_LOCKED_KEY = "Mi24";
	public static int doller;

	private static AppLevelData instance;

	public static AppLevelData GetInstance ()
	{
		if (instance == null)
		{
			instance = new AppLevelData();
			// Ranks in the order of the main menu's aircraft; they pick the weapons each one has.
			HelicoptersRank = new Hashtable();
			HelicoptersRank["Gunship"] = 1;
			HelicoptersRank["BlackHawk"] = 2;
			HelicoptersRank["Mi24"] = 3;
			HelicoptersRank["Tiger"] = 4;
			HelicoptersRank["F16"] = 5;
		}
		return instance;
	}

	/// <summary>
	/// Font sizes are given for a 1280-pixel-wide screen and scaled to this one.
	/// </summary>
	public static int GetFontSize (int size)
	{
		return size * Screen.width / 1280;
	}
}
