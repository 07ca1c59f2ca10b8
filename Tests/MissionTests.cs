/*
 * These tests load missions through Play.Mission, then push time, taps, keys and health values
 * through the host and check the HUD, the weapons, the targets, the ads and the saved progress.
 * Die, Watch and KillAll are shortcuts for dying, pressing the watch-ad button and destroying all
 * soldiers. Many checks rest on the layout that Scenes.Mission builds: the player at (0, 20, 0),
 * the crosshair on the ground near z 53.5 and three soldiers around it. FloatNear compares float
 * arrays within 0.05.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>A mission as GamePlayGUI and Helicopter_Weapon_Script run it.</summary>
public class MissionTests
{
	static void Die ()
	{
		// Zero health is enough; the following frame turns it into a failed state.
		Helicopter_Weapon_Script.HealthValue = 0;
		Host.Frame();
	}

	static void Watch ()
	{
		// The same button first shows an ad and revives the player, then a second tap resumes
		// play.
		Host.Tap(620, 465);
	}

	static void KillAll ()
	{
		// SoldiersScript acts on Destroyed during Update, so one frame retags and pays for each
		// soldier.
		foreach (GameObject soldier in Play.Soldiers)
			soldier.GetComponent<SoldiersScript>().Destroyed = true;
		Host.Frame();
	}

	[Fact]
	public void OnlyTheChosenAircraftFlies ()
	{
		// Index 2 is the first mission, and here it is flown with the Tiger.
		Play.Mission(2, "Tiger");
		Assert.Equal(new[] { "Tiger" }, Scenes.Aircraft.Where(a => GameObject.Find(a) != null));
	}

	[Fact]
	public void HudShowsHealthTargetsMoneyAndTheCrosshair ()
	{
		Play.Mission();
		Host.Frame();
		Assert.Equal(10, Play.Count("GamePlay/HealthDot"));
		Assert.True(Play.Drew("Targets (0-3)") && Play.Drew("Doller $0"));
		Helicopter_Weapon_Script w = Play.Weapons;
		// The crosshair point lies on the terrain's top face at y 0.
		Assert.Equal(0, w.CrossHairTargetPos.y, 2);
		Vector3 p = GameObject.Find("main_Camera").camera.WorldToScreenPoint(w.CrossHairTargetPos);
		// GUI y runs downward, so the screen y is flipped with 720 − p.y before the label's fixed
		// offsets are applied.
		Assert.Equal(new[] { p.x - 25.6f, 720 - p.y - 5.12f }, Play.At("TargetPoint"), new FloatNear());
	}

	/// <summary>
	/// The rows fit ceil(health / 10) dots, drawn red at 15 and below: 35 gives 4 white dots, 15
	/// gives 2 red, 5 gives 1 red and 0 gives none.
	/// </summary>
	[Theory]
	[InlineData(100, 10, 0)]
	[InlineData(35, 4, 0)]
	[InlineData(20, 2, 0)]
	[InlineData(15, 0, 2)]
	[InlineData(5, 0, 1)]
	[InlineData(0, 0, 0)]
	public void HealthDotsFollowTheirThresholds (float health, int dots, int alerts)
	{
		Play.Mission();
		Helicopter_Weapon_Script.HealthValue = health;
		// Each health row is drawn in the PAUSED state.
		GamePlayGUI.gameState = GameStates.PAUSED;
		Host.Frame();
		Assert.Equal(dots, Play.Count("GamePlay/HealthDot"));
		Assert.Equal(alerts, Play.Count("GamePlay/HealthDotRed"));
	}

	[Fact]
	public void MachineGunFiresTwoShellsEveryTenthOfASecond ()
	{
		Play.Mission();
		ParticleEmitter flash = Play.Weapons.gun_Emitter_Object_Right.particleEmitter;
		Host.Wait(0.2f);
		Host.Press("v", true);
		Host.Frame();
		// The muzzle flash emits for one frame only.
		Assert.True(flash.emit);
		Host.Frame();
		Assert.False(flash.emit);
		// Two shells every 0.1 s make about 10 in 0.48 s; 8 is also accepted, depending on where
		// the frames fall.
		Assert.InRange(Play.Spawned("BulletPrefab(Clone)", 0.48f).Count, 8, 10);
		Host.Press("v", false);
		Host.Wait(0.3f);
		Assert.Empty(Play.Spawned("BulletPrefab(Clone)", 0.3f));
		// The on-screen fire button fires just like holding v: 4 to 6 shells in 0.2 s.
		Host.Touch(1185, 630, true);
		Assert.InRange(Play.Spawned("BulletPrefab(Clone)", 0.2f).Count, 4, 6);
	}

	[Fact]
	public void RocketsFireTwoEveryThirdOfASecondYawed ()
	{
		Play.Mission();
		Host.Wait(0.4f);
		Host.Touch(1040, 650, true);
		var rockets = Play.Spawned("RocketPrefab(Clone)", 0.58f);
		// Two rockets at 0 s and two more at about 0.33 s; the next pair would come at about 0.67
		// s, outside the 0.58 s window.
		Assert.Equal(4, rockets.Count);
		Vector3 heading = rockets.First().transform.forward;
		// Each rocket's heading is +x, so it is yawed 90° from the player's +z heading.
		Assert.Equal(new[] { 1f, 0, 0 }, new[] { heading.x, heading.y, heading.z }, new FloatNear());
	}

	[Fact]
	public void ShellBlastsTheSoldiersNearTheCrosshair ()
	{
		Play.Mission();
		Helicopter_Weapon_Script w = Play.Weapons;
		// From the right gun at (3, 18, 5) to the crosshair is about 52 units, which is under 300,
		// so the flight takes 0.2 s and is over before the 0.3 s wait ends.
		GameObject shell = (GameObject)Object.Instantiate(w.BulletPrefab, w.gun_Emitter_Object_Right.transform.position, Quaternion.identity);
		GameObject[] soldiers = Play.Soldiers;
		Host.Wait(0.3f);
		Assert.True(shell == null);
		Assert.All(soldiers, s => Assert.True(s.GetComponent<SoldiersScript>().Destroyed));
		Assert.All(soldiers, s => Assert.Equal(RigidbodyConstraints.None, s.rigidbody.constraints));
		Assert.All(soldiers, s => Assert.True(s.rigidbody.velocity.magnitude > 0));
	}

	[Fact]
	public void ShellReachesItsMarkInFourTenthsOrTwoTenthsOfASecond ()
	{
		Play.Mission();
		Helicopter_Weapon_Script w = Play.Weapons;
		foreach (float distance in new[] { 400f, 100f })
		{
			Vector3 from = w.CrossHairTargetPos + new Vector3(0, 0, -distance);
			GameObject shell = (GameObject)Object.Instantiate(w.BulletPrefab, from, Quaternion.identity);
			Host.Frame();
			// The speed is distance divided by flight time: 400 / 0.4 = 1000 and 100 / 0.2 = 500,
			// with 300 as the limit between the two times.
			Assert.Equal(distance / (distance < 300 ? 0.2f : 0.4f), shell.rigidbody.velocity.z, 0);
		}
	}

	[Fact]
	public void DeadSoldierIsRetaggedDroppedAndPaid ()
	{
		Play.Mission();
		GameObject soldier = Play.Soldiers[0];
		soldier.GetComponent<SoldiersScript>().Destroyed = true;
		Host.Wait(0.1f);
		Assert.Equal("Finish", soldier.tag);
		// Retagging as Finish drops the soldier from the list, leaving 2 of 3, and pays 50.
		Assert.Equal(2, Play.Weapons.TargetObjects.length);
		Assert.Equal(50, AppLevelData.doller);
	}

	[Fact]
	public void NearestTargetOnScreenIsLockedUnlessTerrainHidesIt ()
	{
		Play.Mission(2, "BlackHawk");
		Host.Wait(0.1f);
		Camera camera = GameObject.Find("main_Camera").camera;
		Vector3 cross = camera.WorldToScreenPoint(Play.Weapons.CrossHairTargetPos);
		// The nearest target is measured in screen space from the crosshair, not in world space.
		GameObject nearest = Play.Soldiers.OrderBy(s => (camera.WorldToScreenPoint(s.transform.position) - cross).sqrMagnitude).First();
		Assert.Equal(nearest.transform, Helicopter_Weapon_Script.target);
		Assert.True(Play.Drew("TargetLockedPoint"));
		Vector3 eye = camera.transform.position;
		// A small box tagged Terrain, placed a tenth of the way from the camera to the target,
		// hides the target and releases the lock.
		Play.Box("Hill", "Terrain", eye + (nearest.transform.position - eye) * 0.1f, new Vector3(2, 2, 2));
		Host.Wait(0.1f);
		Assert.False(Play.Drew("TargetLockedPoint"));
		// Targets destroyed outright leave the list too: the locked one and its neighbour at once,
		// then the last.
		UnityScript.Lang.Array list = Play.Weapons.TargetObjects;
		GameObject kept = list[0] as GameObject;
		Object.Destroy(list[1] as GameObject);
		Object.Destroy(list[2] as GameObject);
		Host.Wait(0.04f);
		// The list drops targets destroyed outright within 0.04 s, and the lock moves to the one
		// that is left.
		Assert.Equal(1, list.length);
		Assert.Equal(kept.transform, Helicopter_Weapon_Script.target);
		Object.Destroy(kept);
		Host.Wait(0.1f);
		Assert.True(Play.Drew("Targets (3-3)"));
		// Completing mission index 2 saves Level 3, just as completing index 3 saves 4 further
		// down.
		Assert.Equal(3, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void GuidedMissilesLeaveRightThenLeftAndHitTheTarget ()
	{
		Play.Mission(2, "Mi24");
		Helicopter_Weapon_Script w = Play.Weapons;
		// The first guided missile leaves the right tube; pressing f fires the second one from the
		// left, which uses up the count.
		Host.Tap(1070, 530);
		GameObject first = w.Missile;
		Assert.Equal(w.RightMissileTube.transform.position, first.transform.position);
		Host.Key("f", 0.1f);
		Assert.Equal(w.LeftMissileTube.transform.position, w.Missile.transform.position);
		Assert.Equal(0, w.GuidedMissileCount);
		Host.Wait(1);
		Assert.True(first == null && w.Missile == null);
		// Both missiles hit within 1 s, each leaving one explosion clone.
		Assert.Equal(2, GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "Explosion(Clone)"));
	}

	[Fact]
	public void MissilePassesTerrainAndIsRemovedAfterTenSeconds ()
	{
		Play.Mission(2, "Mi24");
		KillAll();
		Helicopter_Weapon_Script.target = null;
		// It starts at ground level, y 0, inside the terrain's box, and it still neither explodes
		// nor dies before its 10-second life ends.
		GameObject missile = (GameObject)Object.Instantiate(Play.Weapons.MissilePrefab, new Vector3(0, 0, -100), Quaternion.identity);
		Host.Wait(9.9f);
		Assert.True(missile != null);
		Host.Wait(0.2f);
		Assert.True(missile == null);
		Assert.DoesNotContain(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Explosion(Clone)");
	}

	[Fact]
	public void AlliedJetBombsTheCrosshairOnce ()
	{
		Play.Mission(2, "BlackHawk");
		Host.Frame();
		Vector3 mark = Play.Weapons.CrossHairTargetPos;
		// Calling the jet uses up the only bomb run, so the second tap further down spawns no jet.
		Host.Tap(1190, 490);
		Assert.Equal(0, Play.Weapons.DropBombsCount);
		GameObject jet = GameObject.Find("AlliedJetFighter(Clone)");
		float overMark = float.MaxValue, overStart = float.MaxValue;
		var bombs = new System.Collections.Generic.HashSet<GameObject>();
		// Up to 250 steps of 0.02 s, about 5 s, while the jet flies; the HashSet counts each bomb
		// once across the steps.
		for (int i = 0; i < 250 && jet != null; i++)
		{
			bombs.UnionWith(Play.Spawned("Bomb(Clone)", 0.02f));
			if (jet != null)
			{
				overMark = System.Math.Min(overMark, Vector3.Distance(jet.transform.position, new Vector3(mark.x, 40, mark.z)));
				overStart = System.Math.Min(overStart, Vector3.Distance(jet.transform.position, GameObject.Find("JetStartingPos").transform.position));
			}
		}
		Assert.True(jet == null);
		// The jet comes within 2 units of both its start marker and the point 40 units above the
		// crosshair.
		Assert.True(overMark < 2 && overStart < 2);
		Assert.Equal(10, bombs.Count);
		Host.Wait(3);
		Assert.Empty(Play.Soldiers);
		Host.Tap(1190, 490);
		Assert.Null(GameObject.Find("AlliedJetFighter(Clone)"));
	}

	[Fact]
	public void BombExplodesOnceAndBlastsWithinFifteen ()
	{
		Play.Mission();
		GameObject prefab = Play.Weapons.AlliedJetFighter_Prefab.GetComponent<AlliedJetFighter_Script>().Bomb_prefab;
		// Dropped where a soldier stands on the ground: two contacts at once.
		GameObject bomb = (GameObject)Object.Instantiate(prefab, new Vector3(6, 0, 56), Quaternion.identity);
		Host.Frame();
		Assert.True(bomb == null);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Explosion(Clone)");
		Host.Frame();
		Assert.Empty(Play.Soldiers);
	}

	[Theory]
	[InlineData("MissilePrefab(Clone)", 10)]
	[InlineData("GuideMissilePrefab(Clone)", 5)]
	[InlineData("RocketPrefab(Clone)", 5)]
	[InlineData("Rifle_Bullet(Clone)", 3)]
	[InlineData("Stone", 0)]
	public void ContactsTakeHealthByWhatHits (string name, float loss)
	{
		Play.Mission();
		// The box sits on the player and carries one of the names; the health lost depends only on
		// that name: 10, 5, 5, 3 or 0.
		Play.Box(name, "Untagged", new Vector3(0, 20, 0), new Vector3(1, 1, 1));
		Host.Frame();
		Assert.Equal(100 - loss, Helicopter_Weapon_Script.HealthValue);
	}

	[Fact]
	public void MountainFailsLevelsThreeAndTenOnly ()
	{
		Play.Mission(2);
		// Holding forward for 5 s at 20 units a second covers 100 units and meets the mountain's
		// face at z 95.
		Host.Hold(95, 520, 5);
		Assert.Equal(GameStates.PLAY, GamePlayGUI.gameState);
		Play.Mission(3);
		AdsManager.Shown.Clear();
		Host.Hold(95, 520, 5);
		Assert.Equal(GameStates.FAILED, GamePlayGUI.gameState);
		Assert.Equal(0, Time.timeScale);
		// Failing freezes time and shows one interstitial.
		Assert.Equal(new[] { "AdMob interstitial" }, AdsManager.Shown);
		GameObject.Find("Player").transform.position = new Vector3(0, 60, 0);
		Host.Frame();
		GameObject.Find("Player").transform.position = new Vector3(0, 20, 92);
		Host.Frame();
		// Touching the mountain again after failing shows no further ad.
		Assert.Equal(new[] { "AdMob interstitial" }, AdsManager.Shown);
	}

	[Fact]
	public void DeathBelowZeroFreezesAndOffersRestartOrMenu ()
	{
		Play.Mission();
		// Health below zero also counts as a death; two frames draw the failed screen.
		Helicopter_Weapon_Script.HealthValue = -2;
		Host.Frame();
		Host.Frame();
		Assert.Equal(0, Time.timeScale);
		Assert.True(Play.Drew("GamePlay/Failed_title"));
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
		Assert.Equal("Unity interstitial", AdsManager.Shown.Last());
		GameObject old = GameObject.Find("Player");
		// Restart reloads the same index with a new player object; Menu loads index 0 and puts the
		// time scale back to 1.
		Host.Tap(450, 300);
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(old == null && GameObject.Find("Player") != null);
		Host.Frame();
		Die();
		Host.Tap(830, 300);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void EveryFourthDeathShowsTheOtherInterstitial ()
	{
		Play.Mission();
		for (int death = 1; death <= 4; death++)
		{
			Die();
			Assert.Equal(death, PlayerPrefs.GetInt("GameOver"));
			// The GameOver pref counts deaths, and every fourth death shows the other
			// interstitial; two Watch taps revive the player between deaths.
			Assert.Equal(death == 4 ? "interstitial" : "Unity interstitial", AdsManager.Shown.Last());
			Watch();
			Watch();
		}
	}

	[Fact]
	public void WatchingAnAdRevivesThenResumes ()
	{
		Play.Mission();
		Die();
		Watch();
		Assert.Equal("Unity interstitial", AdsManager.Shown.Last());
		Assert.Equal(100, Helicopter_Weapon_Script.HealthValue);
		// After the revive the Health pref reads "No", and the state stays FAILED until the second
		// Watch tap.
		Assert.Equal("No", PlayerPrefs.GetString("Health"));
		Assert.Equal(GameStates.FAILED, GamePlayGUI.gameState);
		Watch();
		Host.Frame();
		Assert.Equal(GameStates.PLAY, GamePlayGUI.gameState);
		Assert.Equal(1, Time.timeScale);
		Die();
		Assert.Equal(2, PlayerPrefs.GetInt("GameOver"));
	}

	[Fact]
	public void PauseFreezesAndMutesUntilResume ()
	{
		Play.Mission();
		AudioSource audio = Play.Gui.audio;
		// The pause button is at the top right; the pause panel's buttons at y 415 are resume at
		// 345, restart at 650 and menu at 930.
		Host.Tap(1235, 30);
		Host.Frame();
		Assert.Equal("AdMob interstitial", AdsManager.Shown.Last());
		Assert.Equal(0, Time.timeScale);
		Assert.True(audio.mute);
		Host.Tap(345, 415);
		Host.Frame();
		Assert.Equal(1, Time.timeScale);
		Assert.False(audio.mute);
		GameObject old = GameObject.Find("Player");
		Host.Tap(1235, 30);
		Host.Tap(650, 415);
		Assert.True(old == null && GameObject.Find("Player") != null);
		Host.Tap(1235, 30);
		Host.Tap(930, 415);
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void CompletingLevelThreeSavesProgressUnlocksTheMi24AndBanksTheMoney ()
	{
		Play.Mission(3);
		KillAll();
		Host.Frame();
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));
		// Completing the third level, index 3, unlocks the Mi24 under its pref key.
		Assert.Equal(1, PlayerPrefs.GetInt("Mi24"));
		Assert.True(Play.Drew("GamePlay/MissionComplete") && Play.Drew("GamePlay/TapToFinish"));
		Host.Wait(0.4f);
		// The TapToFinish label blinks: it is shown at first, hidden at 0.4 s and shown again by
		// 0.85 s.
		Assert.False(Play.Drew("GamePlay/TapToFinish"));
		Host.Wait(0.45f);
		Assert.True(Play.Drew("GamePlay/TapToFinish"));
		Host.Tap(640, 60);
		Host.Frame();
		// Tapping the screen banks the mission's money, 3 soldiers × 50 = 150.
		Assert.Equal(150, PlayerPrefs.GetInt("TotalDoller"));
		Assert.Equal("Unity interstitial", AdsManager.Shown.Last());
		Assert.True(Play.Drew("GamePlay/Accomplished_title"));
		GameObject old = GameObject.Find("Player");
		Host.Tap(650, 415);
		Assert.True(old == null && Application.loadedLevel == 3);
		Host.Frame();
		KillAll();
		Host.Tap(640, 60);
		Host.Tap(345, 415);
		// The accomplished panel's first button loads the next index.
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void ReplayingAnEarlierLevelKeepsTheSavedLevel ()
	{
		Play.Mission(2);
		PlayerPrefs.SetInt("Level", 6);
		KillAll();
		// Completing an earlier mission never lowers the saved Level and unlocks nothing.
		Assert.Equal(6, PlayerPrefs.GetInt("Level"));
		Assert.Equal(0, PlayerPrefs.GetInt("Mi24"));
	}

	[Fact]
	public void FlightButtonsMoveAlongTheHeading ()
	{
		Play.Mission();
		Transform player = GameObject.Find("Player").transform;
		Host.Hold(95, 520, 1);
		// One second forward at speed 20 moves z from 0 to 20; then half a second backward returns
		// 10, and the height stays at 20.
		Assert.Equal(20, player.position.z, 0);
		Host.Hold(130, 650, 0.5f);
		Assert.Equal(10, player.position.z, 0);
		Assert.Equal(20, player.position.y, 3);
	}
}

/// <summary>
/// Equality within 0.05. GetHashCode always returns 0 so that any two floats counted as equal also
/// share a hash, which a tolerance-based Equals could not promise otherwise.
/// </summary>
class FloatNear : System.Collections.Generic.IEqualityComparer<float>
{
	public bool Equals (float a, float b)
	{
		return System.Math.Abs(a - b) < 0.05f;
	}

	public int GetHashCode (float f)
	{
		return 0;
	}
}
