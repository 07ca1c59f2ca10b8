/*
 * These tests cover the smaller mission scripts and the back key, each through a scene loaded by
 * Play. Some build their objects directly, such as a rifle-bullet prefab or a bare MissileHit
 * object, and then check velocities, removal times, health, log lines or the tags that a ray
 * detects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The smaller scripts of the missions and the back key.</summary>
public class PartsTests
{
	[Fact]
	public void LevelFiveRayFollowsTheTagUnderIt ()
	{
		Play.Mission(5);
		// This is the ray through the point at 50% of the width and 85% of the height of the view,
		// and the box is placed 15 units along it.
		Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5f, 0.85f, 0));
		GameObject ship = Play.Box("Ship", "Allied", ray.origin + ray.direction * 15, new Vector3(2, 2, 2));
		Host.Frame();
		Assert.True(Helicopter_Weapon_Script.Allied && !Helicopter_Weapon_Script.BattelShip);
		ship.tag = "target";
		Host.Frame();
		// Retagging the box as target switches the flags from Allied to BattelShip.
		Assert.True(!Helicopter_Weapon_Script.Allied && Helicopter_Weapon_Script.BattelShip);
		Play.Mission(2);
		Play.Box("Ship", "Allied", ray.origin + ray.direction * 15, new Vector3(2, 2, 2));
		Host.Frame();
		// On mission index 2 the same box sets nothing.
		Assert.False(Helicopter_Weapon_Script.Allied);
	}

	static GameObject RifleBullet (Vector3 at)
	{
		GameObject prefab = Host.Prefab("Rifle_Bullet");
		prefab.AddComponent<Rigidbody>().useGravity = false;
		prefab.AddComponent<SphereCollider>().radius = 0.1f;
		// The bullet flies without gravity and leaves an Impact clone when it hits.
		prefab.AddComponent<Rifle_Bullet_Script>().explosion_Prefab = Host.Prefab("Impact");
		return (GameObject)Object.Instantiate(prefab, at, Quaternion.identity);
	}

	[Fact]
	public void RifleBulletFliesAtThePlayerHitsOnceAndIsGone ()
	{
		Play.Mission();
		GameObject bullet = RifleBullet(new Vector3(0, 20, 30));
		Host.Frame();
		// Starting 30 units ahead of the player, the bullet flies back along -z at 100 units a
		// second.
		Assert.Equal(-100, bullet.rigidbody.velocity.z, 1);
		Host.Wait(0.4f);
		Assert.True(bullet == null);
		Assert.Single(GameObject.FindGameObjectsWithTag("Untagged"), g => g.name == "Impact(Clone)");
		// It hits within 0.4 s, leaving one impact, and takes 3 health.
		Assert.Equal(97, Helicopter_Weapon_Script.HealthValue);
		GameObject miss = RifleBullet(new Vector3(0, 20, 130));
		Helicopter_Weapon_Script.HealthValue = 100;
		GameObject.Find("Player").transform.position = new Vector3(0, 20, 300);
		Host.Wait(0.9f);
		Assert.True(miss != null);
		Host.Wait(0.2f);
		// With the player moved out of its way, the bullet lives about a second: it is still there
		// at 0.9 s and gone by 1.1 s.
		Assert.True(miss == null);
	}

	[Fact]
	public void MissileHitPushesForwardEveryFrame ()
	{
		Play.Mission();
		GameObject missile = new GameObject("Missile");
		missile.transform.rotation = Quaternion.Euler(0, 90, 0);
		missile.AddComponent<Rigidbody>().useGravity = false;
		missile.AddComponent<MissileHit>();
		Host.Wait(0.1f);
		Vector3 before = missile.rigidbody.velocity;
		Host.Frame();
		// 1000 forward and -0.1 up, relative to its yaw, for one 0.02 s step.
		Assert.Equal(20, missile.rigidbody.velocity.x - before.x, 3);
		Assert.Equal(-0.002f, missile.rigidbody.velocity.y - before.y, 4);
		// Frames drawn while paused add no thrust: one step after the resume adds one step's push.
		Host.Tap(1235, 30);
		Host.Wait(0.2f);
		before = missile.rigidbody.velocity;
		Host.Tap(345, 415);
		Host.Wait(0.04f);
		Assert.Equal(20, missile.rigidbody.velocity.x - before.x, 3);
	}

	[Fact]
	public void FenceShowsOnlyWhileTouched ()
	{
		Play.Mission();
		Renderer fence = GameObject.Find("Fence").renderer;
		Assert.False(fence.enabled);
		// Holding forward for 2 s at speed 20 brings the player's front to the fence's face at z
		// 39.5; half a second more takes the player past the fence.
		Host.Hold(95, 520, 2);
		Assert.True(fence.enabled);
		Host.Hold(95, 520, 0.5f);
		Assert.False(fence.enabled);
	}

	[Fact]
	public void SakuraHidesTheMissionBannerAfterFourSeconds ()
	{
		Play.Mission();
		Host.Wait(3.9f);
		Assert.NotNull(GameObject.Find("Mission"));
		Host.Wait(0.2f);
		// The banner object is removed between 3.9 and 4.1 s after the mission starts.
		Assert.Null(GameObject.Find("Mission"));
	}

	[Fact]
	public void IndicationLogsItsStartAndTriggers ()
	{
		Play.Mission();
		// Indication logs three lines when it starts, followed by one more line, which is skipped
		// here.
		Assert.Equal(new[] { "Player", "Player (UnityEngine.Transform)", "rotation value is ......:0" }, Host.Log.Skip(Host.Log.Count - 4).Take(3));
		Transform player = GameObject.Find("Player").transform;
		player.rotation = Quaternion.Euler(0, 90, 0);
		// With the player yawed 90°, entering the Indicator logs the enter line, the rotation and
		// a second enter line.
		player.position = GameObject.Find("Indicator").transform.position;
		Host.Frame();
		Assert.Equal(new[] { "Trigger Enter...Indicator", "rotation value is ......:90", " Yes Trigger Enter...Indicator" }, Host.Log.Skip(Host.Log.Count - 3));
	}

	[Fact]
	public void FirstBackKeyShowsTheStartAppAdAndTheNextQuits ()
	{
		Play.Menu();
		Assert.Contains("StartApp: ad loaded", Host.Log);
		Host.Key("escape", 0);
		// The first back press shows the plugin's ad instead of quitting; only the second press
		// quits.
		Assert.Contains(Host.Log, l => l.StartsWith("StartApp: showing ad"));
		Assert.False(Host.Quit);
		Host.Key("escape", 0);
		Assert.True(Host.Quit);
	}
}
