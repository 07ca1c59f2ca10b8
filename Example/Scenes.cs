/*
 * Builds each scene's objects in code so the host can load them by build index: Register adds
 * MainMenu, SelectionMenu and then twelve mission entries that all share the Mission builder.
 * Mission connects the player's Helicopter_Weapon_Script to its gun, tube and weapon parts, to
 * prefabs made through Host.Prefab and to the GUI script. It then places three soldier targets,
 * the allied jet's path markers, a mountain, a fence and a trigger. Box, Part, Gun, Shell and
 * Soldier are small helpers that position objects and attach colliders, audio or scripts.
 */
using UnityEngine;

/// <summary>
/// The build list, each scene's objects set up in code as the engine would load them from the
/// scene files: 0 MainMenu, 1 SelectionMenu, 2 to 13 the missions 1 to 12.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The order counts: the main menu gets one object per name in this order, each mission gives
	/// the player one child per name, and the tests read pref keys and find objects by these names.
	/// </summary>
	public static readonly string[] Aircraft = { "Gunship", "BlackHawk", "Mi24", "Tiger", "F16" };

	public static void Register ()
	{
		Host.AddScene("MainMenu", MainMenu);
		Host.AddScene("SelectionMenu", SelectionMenu);
		// The bounds are 1 to 12 inclusive, giving twelve missions after the two menus, and each
		// of them is built by the same Mission method.
		for (int i = 1; i <= 12; i++)
			Host.AddScene("Mission" + i, Mission);
	}

	public static void MainMenu ()
	{
		GameObject menu = new GameObject("MainMenu");
		// The menu's click plays through this source; MenuTests checks that tapping Play plays it
		// exactly once.
		menu.AddComponent<AudioSource>();
		MainMenuScript script = menu.AddComponent<MainMenuScript>();
		// The array is sized to Aircraft and filled in the same order, one empty object per name.
		script.Arr_Helicopters = new GameObject[Aircraft.Length];
		for (int i = 0; i < Aircraft.Length; i++)
			script.Arr_Helicopters[i] = new GameObject(Aircraft[i]);
		// PartsTests expects this plugin to log a loaded ad and to need two back presses before
		// the app quits.
		new GameObject("StartApp").AddComponent<StartAppBackPlugin>();
	}

	public static void SelectionMenu ()
	{
		GameObject menu = new GameObject("SelectionMenu");
		SelectionMenuScript script = menu.AddComponent<SelectionMenuScript>();
		script.BackgroundGUITex = menu.AddComponent<GUITexture>();
		script.LevelTexArr = new Texture2D[12];
		script.LevelHoverTexArr = new Texture2D[12];
		for (int i = 0; i < 12; i++)
		{
			// Index i holds level i + 1: i = 0 loads "SelectionMenu/level1" and
			// "SelectionMenu/level1_hover". A null result casts to null, but a loaded asset that
			// is not a texture throws.
			script.LevelTexArr[i] = (Texture2D)Resources.Load("SelectionMenu/level" + (i + 1));
			script.LevelHoverTexArr[i] = (Texture2D)Resources.Load("SelectionMenu/level" + (i + 1) + "_hover");
		}
	}

	/// <summary>
	/// The player hovers at (0, 20, 0) facing +z; its crosshair ray meets the ground near
	/// (0, 0, 53.5), where the soldiers stand. Ahead on its path: an Indicator trigger at z 20, a
	/// fence at z 40 and a mountain at z 100.
	/// </summary>
	public static void Mission ()
	{
		// The top face is at y 0, and the ground spans x -200 to 200 and z -150 to 450, so it lies
		// under the whole flight area.
		Box(new GameObject("Terrain"), new Vector3(0, -5, 150), new Vector3(400, 10, 600)).tag = "Terrain";

		GameObject player = new GameObject("Player");
		player.tag = "Player";
		player.transform.position = new Vector3(0, 20, 0);
		// Kinematic and without gravity, the player moves only when scripts set its transform.
		Rigidbody body = player.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		// The position is passed again only because Box always sets it; the collider is 4 by 3 by
		// 8 around the player.
		Box(player, player.transform.position, new Vector3(4, 3, 8));
		Helicopter_Weapon_Script weapons = player.AddComponent<Helicopter_Weapon_Script>();
		// Offsets are in world axes from (0, 20, 0), so the right gun sits at (3, 18, 5).
		weapons.gun_Emitter_Object_Right = Gun("GunEmitterRight", player, new Vector3(3, -2, 5));
		weapons.gun_Emitter_Object_Left = Gun("GunEmitterLeft", player, new Vector3(-3, -2, 5));
		weapons.gun_Emitter_Object_Right.AddComponent<ParticleEmitter>();
		weapons.gun_Emitter_Object_Left.AddComponent<ParticleEmitter>();
		weapons.RightMissileTube = Gun("RightMissileTube", player, new Vector3(3.5f, -1, 2));
		weapons.LeftMissileTube = Gun("LeftMissileTube", player, new Vector3(-3.5f, -1, 2));
		weapons.RightWeapon = Gun("RightWeapon", player, new Vector3(4.5f, -2, 3)).transform;
		weapons.LeftWeapon = Gun("LeftWeapon", player, new Vector3(-4.5f, -2, 3)).transform;
		weapons.GunRaycast = Part("GunRaycast", player, new Vector3(0, -2, 4));
		// Pitched 20° down from (0, 18, 4), the ray falls 18 units over 18 / tan 20° ≈ 49.5 units
		// and meets the ground at z ≈ 53.5.
		weapons.GunRaycast.transform.rotation = Quaternion.Euler(20, 0, 0);
		weapons.raycastTransform = weapons.GunRaycast.transform;
		// It has no parent, so the offset is the world position itself.
		weapons.JetFighter_Position = Part("JetFighterPosition", null, new Vector3(-100, 40, -100)).transform;
		// The missile and the bomb share this one explosion prefab.
		GameObject explosion = Host.Prefab("Explosion");
		weapons.BulletPrefab = Shell("BulletPrefab");
		weapons.RocketPrefab = Shell("RocketPrefab");
		weapons.MissilePrefab = Host.Prefab("MissilePrefab");
		weapons.MissilePrefab.AddComponent<Rigidbody>().useGravity = false;
		weapons.MissilePrefab.AddComponent<SphereCollider>().radius = 0.3f;
		HomingMissile_Script missile = weapons.MissilePrefab.AddComponent<HomingMissile_Script>();
		missile.smokePrefab = weapons.MissilePrefab.AddComponent<ParticleSystem>();
		missile.explosion_Prefab = explosion;
		missile.fuseDelay = 0.2f;
		// The bomb is reachable only through the jet's Bomb_prefab, and its Rigidbody keeps the
		// default gravity so that it falls.
		GameObject bomb = Host.Prefab("Bomb");
		bomb.AddComponent<Rigidbody>();
		bomb.AddComponent<SphereCollider>();
		bomb.AddComponent<Bomb_Script>().explosion_prefab = explosion;
		weapons.AlliedJetFighter_Prefab = Host.Prefab("AlliedJetFighter");
		weapons.AlliedJetFighter_Prefab.AddComponent<AudioSource>();
		weapons.AlliedJetFighter_Prefab.AddComponent<AlliedJetFighter_Script>().Bomb_prefab = bomb;
		Helicopter_Script flight = player.AddComponent<Helicopter_Script>();
		player.AddComponent<Indication>();
		// Each child sits at the player's position with F16_Store_Script; in a mission only the
		// chosen aircraft's child stays findable.
		foreach (string name in Aircraft)
			Part(name, player, Vector3.zero).AddComponent<F16_Store_Script>();
		// Placed at (0, 28, -20) and pitched down like the ray; the MainCamera tag lets
		// Camera.main find it.
		GameObject camera = Part("main_Camera", player, new Vector3(0, 8, -20));
		camera.tag = "MainCamera";
		camera.transform.rotation = Quaternion.Euler(20, 0, 0);
		camera.AddComponent<Camera>();

		GameObject gui = new GameObject("GamePlayGUI");
		gui.AddComponent<AudioSource>();
		GamePlayGUI script = gui.AddComponent<GamePlayGUI>();
		script.HelicopterScript = flight;
		script.HelicopterWeaponScript = weapons;

		// The soldiers stand around the crosshair point (0, 0, 53.5); with height 6 each box spans
		// y -1 to 5.
		Soldier("Marine_Troop_rifle", new Vector3(6, 2, 56));
		Soldier("Marine_Troop_rifle", new Vector3(-6, 2, 56));
		Soldier("Marine_Troop_RocketGun", new Vector3(0, 2, 62));
		Part("JetStartingPos", null, new Vector3(0, 40, -60));
		Part("JetEndPos", null, new Vector3(0, 40, 250));
		// The mountain spans y 0 to 40 with its near face at z 95; the player's box reaches it
		// when the player's centre is at z 91.
		Box(new GameObject("Mountain"), new Vector3(0, 20, 100), new Vector3(60, 40, 10)).tag = "Mountain";
		GameObject fence = new GameObject("Fence");
		fence.AddComponent<Renderer>();
		fence.AddComponent<BlockingFenceScript>();
		// The fence spans y 15 to 35 across x -15 to 15, so a player flying at y 20 runs into it.
		Box(fence, new Vector3(0, 25, 40), new Vector3(30, 20, 1));
		GameObject indicator = Box(new GameObject("Indicator"), new Vector3(0, 20, 20), new Vector3(10, 6, 1));
		indicator.tag = "Indicator";
		// As a trigger, the Indicator reports the player entering but does not stop it.
		indicator.collider.isTrigger = true;
		new GameObject("Sakura").AddComponent<Sakura>().Mission = new GameObject("Mission");
	}

	/// <summary>Places the object with a box collider of that size.</summary>
	public static GameObject Box (GameObject g, Vector3 position, Vector3 size)
	{
		g.transform.position = position;
		// It returns the same object so callers can chain a tag or keep it.
		g.AddComponent<BoxCollider>().size = size;
		return g;
	}

	/// <summary>A child at an offset from its parent's position.</summary>
	static GameObject Part (string name, GameObject parent, Vector3 offset)
	{
		GameObject part = new GameObject(name);
		// The offset is added in world axes and is not rotated by the parent. The parent is set
		// afterwards, and setting a parent keeps the world position.
		part.transform.position = (parent == null ? Vector3.zero : parent.transform.position) + offset;
		part.transform.parent = parent == null ? null : parent.transform;
		return part;
	}

	/// <summary>A part that plays the sound of what it fires.</summary>
	static GameObject Gun (string name, GameObject parent, Vector3 offset)
	{
		GameObject gun = Part(name, parent, offset);
		gun.AddComponent<AudioSource>();
		return gun;
	}

	static GameObject Shell (string name)
	{
		GameObject shell = Host.Prefab(name);
		shell.AddComponent<Rigidbody>();
		// Bullets and rockets share this setup: a 0.25 radius sphere, a Rigidbody with gravity and
		// BulletProjectile.
		shell.AddComponent<SphereCollider>().radius = 0.25f;
		shell.AddComponent<BulletProjectile>();
		return shell;
	}

	/// <summary>A target, frozen in place until a blast clears its constraints.</summary>
	static void Soldier (string name, Vector3 position)
	{
		GameObject soldier = Box(new GameObject(name), position, new Vector3(2, 6, 2));
		soldier.tag = "target";
		// FreezeAll keeps the soldier from moving until a blast clears the constraints.
		soldier.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		soldier.AddComponent<SoldiersScript>();
	}
}
