using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes on a fresh engine and plays them as the example does.
/// GUI points for the 1280 x 720 screen that the jobs name.
/// </summary>
public static class Play
{
	public static void Reset ()
	{
		Host.Reset(1280, 720, null);
		Host.Output = TextWriter.Null;
		Scenes.Register();
	}

	public static void Load (int scene)
	{
		Host.Load(scene);
		Host.Frame();
	}

	/// <summary>The main menu, its first start done and its buttons slid in.</summary>
	public static void Menu ()
	{
		Reset();
		Load(0);
		Host.Wait(1.1f);
	}

	/// <summary>A first start on the main menu, then the mission scene with the chosen aircraft.</summary>
	public static void Mission (int scene = 2, string aircraft = "Gunship")
	{
		Menu();
		AppLevelData.PlayerHelicopter = aircraft;
		Load(scene);
	}

	public static void Owned (params string[] aircraft)
	{
		PlayerPrefs.SetInt("FirstStart", 1);
		PlayerPrefs.SetInt("TotalHealth", 100);
		foreach (string a in new[] { "Gunship" }.Concat(aircraft))
			PlayerPrefs.SetInt(a, 1);
	}

	public static Helicopter_Weapon_Script Weapons { get { return GameObject.Find("Player").GetComponent<Helicopter_Weapon_Script>(); } }
	public static GamePlayGUI Gui { get { return GameObject.Find("GamePlayGUI").GetComponent<GamePlayGUI>(); } }
	public static GameObject[] Soldiers { get { return GameObject.FindGameObjectsWithTag("target"); } }

	public static bool Drew (string what)
	{
		return Host.Drawn.Exists(d => d.EndsWith(what));
	}

	public static int Count (string what)
	{
		return Host.Drawn.Count(d => d.EndsWith(what));
	}

	/// <summary>Where the last thing drawn as what stood on screen: x, y.</summary>
	public static float[] At (string what)
	{
		string d = Host.Drawn.Last(s => s.EndsWith(what));
		return d.Substring(d.IndexOf('(') + 1).Split(')')[0].Split(", ").Take(2).Select(f => float.Parse(f, CultureInfo.InvariantCulture)).ToArray();
	}

	/// <summary>Runs frames and gathers every live object of that name seen on any of them.</summary>
	public static HashSet<GameObject> Spawned (string name, float seconds)
	{
		HashSet<GameObject> seen = new HashSet<GameObject>();
		for (int i = 0; i < seconds / Host.FrameStep; i++)
		{
			Host.Frame();
			seen.UnionWith(GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == name));
		}
		return seen;
	}

	public static GameObject Box (string name, string tag, Vector3 position, Vector3 size)
	{
		GameObject g = Scenes.Box(new GameObject(name), position, size);
		g.tag = tag;
		return g;
	}
}
