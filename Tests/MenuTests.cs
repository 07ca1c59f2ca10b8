/*
 * These tests drive the main menu through taps, key presses and waits on the host. They then read
 * pref values, the shown ads, the drawn labels and the aircraft objects that can still be found.
 * Each test starts with Play.Menu or with Play.Reset, Play.Owned and Play.Load(0), and it waits
 * 1.1 s before using the arrows so that the slide-in has finished. The Store helper opens the
 * store and draws one frame so that its labels can be checked.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu (MainMenuScript), its store and its exit dialog.</summary>
public class MenuTests
{
	/// <summary>
	/// These are the screen points of the aircraft arrows in a 1280 by 720 screen, shared by the
	/// menu and the store.
	/// </summary>
	const float NextX = 1150, PrevX = 128, ArrowY = 360;

	static void Store ()
	{
		Host.Tap(220, 620);
		Host.Frame();
	}

	[Fact]
	public void FirstStartSavesTheDefaultsAndShowsTheGunship ()
	{
		Play.Menu();
		// After a first start, only the Gunship is owned, both totals are 0, health is 100 and
		// FirstStart is 1.
		Assert.Equal(new[] { 1, 0, 0, 0, 0 }, Scenes.Aircraft.Select(a => PlayerPrefs.GetInt(a, -1)));
		Assert.Equal(new[] { 0, 0, 100, 1 }, new[] { "TotalDoller", "TotalCoins", "TotalHealth", "FirstStart" }.Select(k => PlayerPrefs.GetInt(k, -1)));
		Assert.Equal(new[] { "Gunship" }, Scenes.Aircraft.Where(a => GameObject.Find(a) != null));
		Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
		Assert.Equal(new[] { "AdMob interstitial", "banner" }, AdsManager.Shown);
		Assert.True(Play.Drew("Total Dollers $0") && Play.Drew("Total Coins: 0"));
	}

	[Fact]
	public void ButtonsSlideInEasedOverOneSecond ()
	{
		Play.Reset();
		Play.Load(0);
		// The play button starts off screen at 1664, which is 1.3 × 1280.
		Assert.Equal(1664, Play.At("[MainMenu/play_off]")[0]);
		Host.Wait(0.5f);
		// Eased out: three quarters of the way at half the time.
		Assert.InRange(Play.At("[MainMenu/play_off]")[0], 1145, 1155);
		Host.Wait(0.6f);
		Assert.Equal(new[] { 977.9f, 532.8f }, Play.At("[MainMenu/play_off]"));
		Assert.Equal(new[] { 678.4f, 532.8f }, Play.At("[MainMenu/more_off]"));
		// Its end point is 2% of each screen side: 0.02 × 1280 = 25.6 and 0.02 × 720 = 14.4.
		Assert.Equal(new[] { 25.6f, 14.4f }, Play.At("[MainMenu/share_off]"));
	}

	[Fact]
	public void PlayLoadsTheLevelSelectionWithAClick ()
	{
		Play.Menu();
		AudioSource click = GameObject.Find("MainMenu").audio;
		Host.Tap(1070, 620);
		Assert.Single(click.played);
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("SelectionMenu"));
	}

	[Fact]
	public void ShareSendsTheTitleAndTheStoreLink ()
	{
		Play.Menu();
		Host.Tap(90, 50);
		Assert.False(string.IsNullOrEmpty(SocialNetworks.LastTitle));
		Assert.StartsWith("https://play.google.com/store/apps/details?id=", SocialNetworks.LastUrl);
	}

	[Fact]
	public void MoreOpensTheDevelopersPage ()
	{
		Play.Menu();
		Host.Tap(770, 620);
		Assert.Contains(Host.Log, l => l.StartsWith("OpenURL https://play.google.com/store/apps/developer?id="));
	}

	[Fact]
	public void SoundTogglesTheListener ()
	{
		Play.Menu();
		Host.Tap(510, 620);
		Host.Frame();
		Assert.True(AudioListener.pause);
		Assert.True(Play.Drew("[MainMenu/sound_off]"));
		Host.Tap(510, 620);
		Host.Frame();
		Assert.False(AudioListener.pause);
		Assert.True(Play.Drew("[MainMenu/sound_on]"));
	}

	[Fact]
	public void ArrowsStepOverOwnedAircraftOnly ()
	{
		Play.Reset();
		Play.Owned("Mi24", "F16");
		Play.Load(0);
		Host.Wait(1.1f);
		// The Prev arrow is hidden while the first aircraft is shown.
		Assert.False(Play.Drew("[MainMenu/Prev_off]"));
		// Starting from the Gunship, Next skips the unowned BlackHawk and lands on the Mi24.
		Host.Tap(NextX, ArrowY);
		Assert.Equal("Mi24", AppLevelData.PlayerHelicopter);
		Host.Frame();
		Assert.Equal(new[] { "Mi24" }, Scenes.Aircraft.Where(a => GameObject.Find(a) != null));
		// Next skips the locked Tiger to the F16, the last owned, where it hides; Prev skips back.
		Host.Tap(NextX, ArrowY);
		Assert.Equal("F16", AppLevelData.PlayerHelicopter);
		Host.Frame();
		Assert.False(Play.Drew("[MainMenu/Next_off]"));
		Host.Tap(PrevX, ArrowY);
		Assert.Equal("Mi24", AppLevelData.PlayerHelicopter);
		Host.Tap(PrevX, ArrowY);
		Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
		Assert.Equal(new[] { "Gunship" }, Scenes.Aircraft.Where(a => GameObject.Find(a) != null));
	}

	[Fact]
	public void StoreBrowsesAllFiveWithDetailsWeaponsAndPrices ()
	{
		Play.Reset();
		Play.Owned("BlackHawk");
		Play.Load(0);
		Host.Wait(1.1f);
		Host.Tap(NextX, ArrowY);
		Store();
		// The store opens on the first aircraft, whose label is Apache; it shows only the gun icon
		// and no bomb icon.
		Assert.True(Play.Drew("Apache") && Play.Drew("StoreMenu/Gun_Icon") && !Play.Drew("StoreMenu/DropBombs_icon"));
		Host.Tap(NextX, ArrowY);
		Host.Frame();
		// The owned BlackHawk shows no price, and browsing in the store also swaps the shown
		// aircraft object.
		Assert.True(Play.Drew("Black Hawk") && !Play.Drew("$500") && Play.Drew("StoreMenu/DropBombs_icon") && !Play.Drew("StoreMenu/Missils_icon"));
		Assert.NotNull(GameObject.Find("BlackHawk"));
		Host.Tap(NextX, ArrowY);
		Host.Tap(NextX, ArrowY);
		Host.Tap(NextX, ArrowY);
		Host.Frame();
		Assert.True(Play.Drew("F-16") && Play.Drew("1000 Coins") && Play.Drew("StoreMenu/Big_Missile_Icon") && !Play.Drew("[MainMenu/Next_off]"));
		Host.Tap(PrevX, ArrowY);
		Host.Frame();
		Assert.True(Play.Drew("Tiger") && Play.Drew("500 Coins "));
		Host.Tap(150, 90);
		Host.Frame();
		Assert.True(Play.Drew("[MainMenu/play_off]"));
		// Closing the store puts the Gunship back, even though the BlackHawk was selected before
		// the store opened.
		Assert.Equal(new[] { "Gunship" }, Scenes.Aircraft.Where(a => GameObject.Find(a) != null));
		Assert.Equal("Gunship", AppLevelData.PlayerHelicopter);
	}

	[Fact]
	public void DollarPurchaseTakesThePriceOnlyWhenItIsCovered ()
	{
		Play.Reset();
		Play.Owned();
		PlayerPrefs.SetInt("TotalDoller", 600);
		Play.Load(0);
		Host.Wait(1.1f);
		Store();
		Host.Tap(NextX, ArrowY);
		// Tapping buy on the BlackHawk takes 500: 600 − 500 leaves 100.
		Host.Tap(620, 340);
		Assert.Equal(1, PlayerPrefs.GetInt("BlackHawk"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalDoller"));
		// The Mi24 costs 1000: with 100 left nothing changes.
		Host.Tap(NextX, ArrowY);
		Host.Tap(620, 340);
		Assert.Equal(0, PlayerPrefs.GetInt("Mi24"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalDoller"));
		Host.Tap(150, 90);
		// After the store closes, the bought BlackHawk is the next owned aircraft.
		Host.Tap(NextX, ArrowY);
		Assert.Equal("BlackHawk", AppLevelData.PlayerHelicopter);
	}

	[Fact]
	public void CoinsUnlockTheTigerAndTheF16AtOnce ()
	{
		Play.Reset();
		Play.Owned();
		PlayerPrefs.SetInt("TotalCoins", 1600);
		Play.Load(0);
		Host.Wait(1.1f);
		Store();
		// Three Next taps land on the Tiger, and coins that cover its price unlock it on arrival
		// with no buy tap: 1600 − 500 = 1100, then the F16 takes 1000 more.
		for (int i = 0; i < 3; i++)
			Host.Tap(NextX, ArrowY);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("Tiger"));
		Assert.Equal(1100, PlayerPrefs.GetInt("TotalCoins"));
		Host.Tap(NextX, ArrowY);
		Host.Frame();
		Assert.Equal(1, PlayerPrefs.GetInt("F16"));
		Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void UnlockAdPaysTenCoinsOnce ()
	{
		Play.Menu();
		Store();
		for (int i = 0; i < 3; i++)
			Host.Tap(NextX, ArrowY);
		// The ad reward is 10 coins, far below the Tiger's 500, so the Tiger stays locked.
		Host.Tap(1160, 140);
		Host.Wait(0.2f);
		Assert.Equal("Unity interstitial", AdsManager.Shown.Last());
		Assert.Equal(10, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(0, PlayerPrefs.GetInt("Tiger"));
	}

	[Fact]
	public void EscapeShowsTheExitDialogThenOneAdMobAdAndQuitQuits ()
	{
		Play.Menu();
		AdsManager.Shown.Clear();
		Host.Key("escape", 0);
		Assert.True(Play.Drew("MainMenu/Exit_title"));
		Assert.Equal(new[] { "Unity interstitial" }, AdsManager.Shown);
		// The dialog shows one interstitial at once and the other one 0.5 s later.
		Host.Wait(0.5f);
		Assert.Equal(new[] { "Unity interstitial", "AdMob interstitial" }, AdsManager.Shown);
		Host.Tap(430, 600);
		Assert.Equal("True", PlayerPrefs.GetString("Quit"));
		Assert.True(Host.Quit);
	}

	[Fact]
	public void TryMeOpensThePromotedGameAndReturnsToTheMenu ()
	{
		Play.Menu();
		Host.Key("escape", 0);
		// The promoted-game button opens the store page and returns to the menu without quitting.
		Host.Tap(840, 600);
		Host.Frame();
		Assert.StartsWith("OpenURL https://play.google.com/store/apps/details?id=", Host.Log.Last());
		Assert.True(Play.Drew("[MainMenu/play_off]"));
		Assert.False(Host.Quit);
	}
}
