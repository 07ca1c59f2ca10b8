using UnityEngine;
using Xunit;

/// <summary>The twelve-tile and eight-tile level selections.</summary>
public class SelectionTests
{
	[Fact]
	public void TwelveTilesLoadUnlockedLevelsOnTouch ()
	{
		Play.Reset();
		Play.Load(1);
		Assert.Equal(new[] { "Unity interstitial", "banner" }, AdsManager.Shown);
		// Tile 2 is locked while the saved level is 1.
		Host.Tap(486, 200);
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(11, Play.Count("StoreMenu/lock"));
		// Tile 1 stands from y 147 to 262: a touch just below it loads nothing, one near its top does.
		Host.Tap(156, 266);
		Assert.Equal(1, Application.loadedLevel);
		Host.Tap(156, 160);
		Assert.Equal(2, Application.loadedLevel);
		Play.Load(1);
		Host.Tap(128, 610);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void EightTilesLoadTheirOwnSceneNumber ()
	{
		Play.Reset();
		Host.AddScene("EightTiles", () =>
		{
			GameObject menu = new GameObject("EightTiles");
			SelectionMenuScript1 script = menu.AddComponent<SelectionMenuScript1>();
			script.BackgroundGUITex = menu.AddComponent<GUITexture>();
			script.LevelTexArr = new Texture2D[8];
		});
		PlayerPrefs.SetInt("Level", 2);
		Play.Load(14);
		Assert.True(Play.Drew("Mission - 1") && Play.Drew("Mission - 8"));
		Assert.Equal(6, Play.Count("SelectionMenu/lock"));
		Host.Tap(750, 290);
		Assert.Equal(14, Application.loadedLevel);
		Host.Tap(500, 290);
		Assert.Equal(2, Application.loadedLevel);
		Play.Load(14);
		Host.Tap(70, 35);
		Assert.Equal(0, Application.loadedLevel);
	}
}
