/*
 * Runs the player helicopter's weapons and cockpit HUD. Each frame, Update reads keys and static
 * fire flags and fires guns, rockets or guided missiles through their timers. It also reruns
 * UpdateCrosshair, which prunes the target list built in Start and sets the static target that
 * homing missiles read. OnGUI draws health dots, target count, money and both crosshairs from that
 * state. Collisions subtract damage from the static HealthValue, and in levels 3 or 10 hitting a
 * Mountain-tagged object pauses time and sets the failed state.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Helicopter_Weapon_Script : MonoBehaviour
{
	
	Transform mTransform;
	
	public GameObject gun_Emitter_Object_Right;
	public GameObject gun_Emitter_Object_Left;
	public GameObject GunRaycast;
	public GameObject bullet_Impact_Prefab;
	
	/// <summary>
	/// weapon_Fire_Timer grows by Time.deltaTime each Update, and FireBullets fires only once it
	/// reaches this delay, then resets it to zero. Start forces the delay to 0.1, so there is at
	/// most one bullet pair per 0.1 s and never more than one per frame.
	/// </summary>
	public float weapon_Fire_Delay;
	private float weapon_Fire_Timer;
	
	/// <summary>
	/// Start overwrites this default with 0.3, so FireRockets launches at most one rocket pair per
	/// 0.3 seconds of accumulated Bomb_Fire_Timer.
	/// </summary>
	public float Bomb_Fire_Delay = 0.10f;
	public float Bomb_Fire_Timer;

	
	public GameObject RightMissileTube;
	public GameObject LeftMissileTube;
	
	public Transform RightWeapon;
	public Transform LeftWeapon;
	public bool isRightMissileTube = true;
	
	public GameObject MissilePrefab;
	public GameObject RocketPrefab;
	public GameObject BulletPrefab;

	public GameObject Missile;

	public int LifeTimeBullet = 6;
	
	public GameObject AlliedJetFighter_Prefab;
	public Transform JetFighter_Position;
	
	private float w;
	private float h;
	private Texture2D CrossHairTex;
	/// <summary>
	/// Last world point hit by the ray from raycastTransform. It is left unchanged on frames where
	/// that ray hits nothing, so the crosshair stays on the previous point.
	/// </summary>
	public Vector3 CrossHairTargetPos;
	private Vector3 CrossHairPos;
	private Texture2D MissileCrossHairTex;
	private Vector3 MissileCrossHairPos;
	
	/// <summary>
	/// Written by UpdateCrosshair and read by homing missiles when their fuse delay ends. Being
	/// static, one value is shared by every instance of this script.
	/// </summary>
	[NonSerialized]
	public static Transform target;

	private float targetDistance;
	/// <summary>
	/// Limit in screen pixels for targetDistance, past which the lock marker is hidden; it is also
	/// the divisor that sizes that marker in OnGUI.
	/// </summary>
	private float minTargetDistance = 4000;

	private Camera mCamera;
	/// <summary>
	/// Filled by GetTargetObjects from Start; UpdateTargetObjects and UpdateCrosshair only remove
	/// or reorder entries.
	/// </summary>
	public UnityScript.Lang.Array TargetObjects;
	private float CrossHairTimer;
	private float CrossHairTimerDelay = 0.01f;
	private bool TargetVisible;
	
	/// <summary>
	/// Count taken at load time; OnGUI subtracts the live list length from it to show how many
	/// targets are gone.
	/// </summary>
	public int No_of_Targets;
	
	public int DropBombsCount = 1;
	public int GuidedMissileCount = 2;
	
	// healthbar
	public Transform targetTransform;
	public Transform raycastTransform;
	
	private Texture2D HealthBarTex;
	private Texture2D HealthBarDotTex;
	private Texture2D HealthBarDotTexAlart;
	
	/// <summary>
	/// Static health, loaded from PlayerPrefs in Start, reduced by OnCollisionEnter and shown by
	/// OnGUI in steps of 10.
	/// </summary>
	[NonSerialized]
	public static float HealthValue = 0;



	public GUIStyle TextGUISTyle;

	/// <summary>
	/// Checked each Update alongside the keys, so while either flag stays true the matching weapon
	/// keeps firing at its timer's rate.
	/// </summary>
	[NonSerialized]
	public static bool fireBullets, fireRockets;

	private int HelicopterRank;
	
	RaycastHit hit;
	[NonSerialized]
	public static bool Allied;
	[NonSerialized]
	public static bool BattelShip;

	bool ShowAd;
		
	public virtual void  Awake ()
	{
		mTransform = transform;
		
		AppLevelData.GetInstance();
	}
	
	public virtual void  Start ()
	{
		Allied = false;
		BattelShip = false;
		// PlayerPrefs.GetInt returns 0 when the key is missing, which would start the HUD with no
		// health dots.
		HealthValue = PlayerPrefs.GetInt("TotalHealth");

		ShowAd = false;
		AppLevelData.doller = 0;
			
		TextGUISTyle.font = Resources.Load("grandnational") as Font;
		weapon_Fire_Delay = 0.1f;
		Bomb_Fire_Delay = 0.3f;
		HelicopterRank = (int)AppLevelData.HelicoptersRank[AppLevelData.PlayerHelicopter];
		
		w = Screen.width;
		h = Screen.height;
		
		CrossHairTex = (Texture2D)Resources.Load("TargetPoint");
		MissileCrossHairTex = (Texture2D)Resources.Load("TargetLockedPoint");
		HealthBarTex = (Texture2D)Resources.Load("GamePlay/HealthBar");
		HealthBarDotTex = (Texture2D)Resources.Load("GamePlay/HealthDot");
		HealthBarDotTexAlart = (Texture2D)Resources.Load("GamePlay/HealthDotRed");
		
		mCamera = GameObject.Find("main_Camera").camera;
		
		GetTargetObjects();
	}
	
	public virtual void  Update ()
	{
		// Only in scene index 5, a ray through the top-centre of the main camera's view sets the
		// static Allied and BattelShip flags from the tag it hits. If the ray hits nothing, both
		// flags keep their previous values.
		if (Application.loadedLevel == 5)
		{
			Ray ray = Camera.main.ViewportPointToRay(new Vector3(0.5F, 0.85F, 0));
			if (Physics.Raycast(ray, out hit)) 
			{
				Debug.DrawLine(transform.position, hit.point, Color.red);
				if (hit.collider.tag.Equals("Allied")) 
					Allied = true;
				else 
					Allied = false;

				if (hit.collider.tag.Equals("target"))
					BattelShip = true;
				else
					BattelShip = false;

			}
		}
		// Muzzle flashes are cleared every frame and switched back on only by FireBullets when a
		// shot goes out, so each flash lasts one frame.
		gun_Emitter_Object_Right.particleEmitter.emit = false;
		gun_Emitter_Object_Left.particleEmitter.emit = false;
		weapon_Fire_Timer += Time.deltaTime;

		// There is no cooldown here, so holding f calls FireMissile every frame and spends the
		// guided missiles on consecutive frames.
		if (Input.GetKey("f"))
			FireMissile();
		
		Bomb_Fire_Timer += Time.deltaTime;

		if (Input.GetKey("b") || fireRockets)
			FireRockets();

		if (Input.GetKey("v") || fireBullets)
			FireBullets();
		
		
		// StartCoroutine runs UpdateCrosshair up to its first yield at once, so pruning and
		// selection finish inside this call.
		if (CrossHairTimer >= CrossHairTimerDelay)
		{
			CrossHairTimer = 0f;
			StartCoroutine("UpdateCrosshair");
		}
		CrossHairTimer += Time.deltaTime;
		RaycastHit crossHairHit= new RaycastHit();
		if (Physics.Raycast(raycastTransform.position, raycastTransform.forward, out crossHairHit))	
			CrossHairTargetPos = crossHairHit.point;
		
		// Screen y counts from the bottom; OnGUI and UpdateCrosshair flip it with h - y because
		// GUI coordinates grow downward.
		CrossHairPos = mCamera.WorldToScreenPoint(CrossHairTargetPos);
	}
	
	public virtual void  GetTargetObjects ()
	{
		TargetObjects = new UnityScript.Lang.Array();
		
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("target"))
			TargetObjects.push(go);
		
		No_of_Targets = TargetObjects.length;
	}
	
	public virtual void  UpdateTargetObjects ()
	{
		// Walks from the end so that RemoveAt does not shift entries not yet checked. It drops
		// destroyed objects, which compare equal to null, and objects retagged Finish.
		for (int i = TargetObjects.length - 1; i >= 0; i--)
			if ((TargetObjects[i] as GameObject) == null || (TargetObjects[i] as GameObject).CompareTag("Finish"))
				TargetObjects.RemoveAt(i);
	}
	
	/// <summary>
	/// One bubble pass over screen distance to the crosshair. On each pair, the closer entry is
	/// moved to the higher index, so the last entry ends up nearest. With two or more entries
	/// selectedIndex ends at length - 1; with one entry it stays 0. Destroyed and retagged entries
	/// are dropped first, so the pass and the HUD count see only live targets.
	/// </summary>
	public virtual IEnumerator  UpdateCrosshair ()
	{
		UpdateTargetObjects();
		Vector2 Pos;
		Pos.x = CrossHairPos.x;
		Pos.y = (h - CrossHairPos.y);
		
		int selectedIndex = 0;
		
		for (int i = 0; i < (TargetObjects.length - 1); i++)
		{
			GameObject target1 = TargetObjects[i] as GameObject;
			GameObject target2 = TargetObjects[i + 1] as GameObject;
			
			if (target1 == null || target2 == null)
				UpdateTargetObjects();

			Vector3 pos1 = mCamera.WorldToScreenPoint(target1.transform.position);
			Vector2 Pos1;
			Pos1.x = pos1.x;
			Pos1.y = (h - pos1.y);
			
			float distance1 = Vector2.Distance(Pos,Pos1);
			
			Vector3 pos2 = mCamera.WorldToScreenPoint(target2.transform.position);
			Vector2 Pos2;
			Pos2.x = pos2.x;
			Pos2.y = (h - pos2.y);

			
			float distance2 = Vector2.Distance(Pos,Pos2);
			
			// targetDistance ends as the screen distance of the entry left at i + 1, which after
			// the last step is the selected one. For example, distances 300 and 120 keep their
			// order and give 120. With a single entry it keeps its old value.
			if (distance1 < distance2)
			{
				targetDistance = distance1;
				selectedIndex = i + 1;
				GameObject temp = target2;
				TargetObjects[i + 1] = target1;
				TargetObjects[i] = temp;
			}
			else
			{
				targetDistance = distance2;
				selectedIndex = i + 1;

			}
		}
		
		// With no live targets, target keeps its old value, but TargetVisible becomes false so the
		// lock marker is hidden.
		if (TargetObjects.length > 0)
		{
			target = (TargetObjects[selectedIndex] as GameObject).transform;
			
			MissileCrossHairPos = mCamera.WorldToScreenPoint(target.position);
			RaycastHit hitInfo = new RaycastHit();
			// The target counts as hidden only when the line from the camera first hits a
			// Terrain-tagged collider; any other hit, or no hit, counts as visible.
			if (Physics.Linecast(mCamera.transform.position, target.position, out hitInfo))
			{
				if (hitInfo.collider.tag.Equals("Terrain"))
					TargetVisible = false;
				else
					TargetVisible = true;

			}else
				TargetVisible = true;
		}
		else
			TargetVisible = false;
		
		yield return null;
	}
	
	public virtual void  FireMissile ()
	{
			// Each call uses one missile, plays the chosen tube's sound and spawns at that tube
			// with the helicopter's rotation; Missile holds only the latest one.
			if (GuidedMissileCount > 0){
			if (isRightMissileTube)
			{
				GuidedMissileCount--;
				RightMissileTube.audio.Play();
				isRightMissileTube = false;
				Missile = (GameObject)(Instantiate(MissilePrefab, RightMissileTube.transform.position, mTransform.rotation));
			}
			else
			{
				GuidedMissileCount--;
				LeftMissileTube.audio.Play();
				isRightMissileTube = true;
				Missile = (GameObject)(Instantiate(MissilePrefab, LeftMissileTube.transform.position, mTransform.rotation));
			}
			}
	}
	
	public virtual void  FireBullets ()
	{
		if (weapon_Fire_Timer >= weapon_Fire_Delay)
		{
			weapon_Fire_Timer = 0f;
			
			//Play Fire Sound
			gun_Emitter_Object_Right.audio.Play();
			
			//activate the muzzle flash graphic
			gun_Emitter_Object_Right.particleEmitter.emit = true;
			gun_Emitter_Object_Left.particleEmitter.emit = true;
			
			Quaternion tempRotation = raycastTransform.rotation;
			
			Instantiate(BulletPrefab, gun_Emitter_Object_Right.transform.position, tempRotation);
			Instantiate(BulletPrefab, gun_Emitter_Object_Left.transform.position, tempRotation);
		}
	}
	
	public virtual void  FireRockets ()
	{
		if (Bomb_Fire_Timer >= Bomb_Fire_Delay)
		{
			Bomb_Fire_Timer = 0f;
			
			// Rockets spawn turned 90 degrees about the helicopter's up axis relative to its
			// heading.
			Quaternion mQuaternion = mTransform.rotation * Quaternion.Euler(0,90,0);
			//Play Fire Sound
			RightWeapon.audio.Play();
			LeftWeapon.audio.Play();
			
			Instantiate(RocketPrefab, RightWeapon.position, mQuaternion);
			Instantiate(RocketPrefab, LeftWeapon.position, mQuaternion);
		}
	}
	
	public virtual void  AlliedAttack ()
	{
		// With the default count of 1, only the first call spawns a jet fighter, at
		// JetFighter_Position with no rotation.
		if (DropBombsCount > 0)
		{
			DropBombsCount--;
			Instantiate(AlliedJetFighter_Prefab, JetFighter_Position.position, Quaternion.identity);
		}
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  )
	{
		// Unity names spawned objects with a (Clone) suffix, so damage is keyed on the prefab
		// name: 10, 5, 5 or 3. For example, 100 health after two rockets and one bullet becomes
		// 87.
		if (collision.gameObject.name.Equals("MissilePrefab(Clone)"))
		{
			HealthValue -= 10;
		}
		
		else if (collision.gameObject.name.Equals("GuideMissilePrefab(Clone)"))
		{
			HealthValue -= 5;
		}
		
		else if (collision.gameObject.name.Equals("RocketPrefab(Clone)"))
		{
			HealthValue -= 5;
		}
		
		else if (collision.gameObject.name.Equals("Rifle_Bullet(Clone)"))
		{
			HealthValue -= 3;
		}
		// In scenes 3 and 10, the first contact with a Mountain-tagged object shows an
		// interstitial, sets time scale to 0 to halt time-driven updates and marks the game
		// failed. ShowAd blocks repeats.
		if (Application.loadedLevel == 3 || Application.loadedLevel == 10)
		if (collision.other.tag.Equals("Mountain") && !ShowAd) {
			ShowAd = true;
			print ("Showing Heyzap Ad at level Failed......");
			AdsManager.ShowAdmobInterstitial();
			Time.timeScale = 0f;
			GamePlayGUI.gameState =  GameStates.FAILED;
		}
	}
	
	public virtual void  OnGUI ()
	{
		// The bar group is 18% of screen width wide and 2% of screen width tall; rectangles inside
		// it are relative to its corner.
		Rect HealthBarRect =  new Rect (w * 0.76f, h *0.02f, w * 0.18f, w*0.02f);
		GUI.BeginGroup (HealthBarRect);
		
		float HealthBarRectWidth = HealthBarRect.width;
		float HealthBarRectHeight = HealthBarRect.height;
		
		
		GUI.DrawTexture(new Rect(0,0, HealthBarRectWidth * 0.96f, HealthBarRectHeight), HealthBarTex);
		
		// One dot is drawn per 10 health, each 8% of bar width further right, and below 20 the
		// first two use the alert texture. So 15 gives two red dots, 35 gives four normal dots and
		// 100 gives ten.
		if (HealthValue < 20){
			if (HealthValue > 0)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.15f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTexAlart);
			if (HealthValue > 10)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.23f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTexAlart);
		}
		else{
			if (HealthValue > 0)
				GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.15f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
			if (HealthValue > 10)
				GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.23f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
		}

		if (HealthValue > 20)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.31f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
		if (HealthValue > 30)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.39f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
		if (HealthValue > 40)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.47f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
		if (HealthValue > 50)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.55f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
		if (HealthValue > 60)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.63f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
		if (HealthValue > 70)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.71f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
		if (HealthValue > 80)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.79f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
		if (HealthValue > 90)
			GUI.DrawTexture(new Rect (HealthBarRectWidth * 0.87f, HealthBarRectHeight * 0.36f, HealthBarRectWidth * 0.07f, HealthBarRectWidth * 0.03f), HealthBarDotTex);
		
		GUI.EndGroup();
		
		TextGUISTyle.fontSize = AppLevelData.GetFontSize(40);
		TextGUISTyle.normal.textColor = Color.white;
		// For example, 10 targets found at load with 7 still live reads Targets (3-10).
		GUI.Label(new Rect (w*0.79f, h*0.07f, w*0.18f, w*0.02f), "Targets ("+ (No_of_Targets -  TargetObjects.length) + "-" +No_of_Targets +")", TextGUISTyle);
		
		GUI.Label(new Rect(w * 0.805f, h * 0.1f, w * 0.18f, w* 0.02f), "Doller $" + AppLevelData.doller, TextGUISTyle);

		// The crosshair square is 4% of screen width, shifted left by 2% and up by 0.4% of screen
		// width from the projected point.
		GUI.DrawTexture(new Rect(CrossHairPos.x - Screen.width * 0.05f * 0.4f, h - CrossHairPos.y - Screen.width*0.04f*0.1f, Screen.width * 0.04f, Screen.width * 0.04f), CrossHairTex);
		if (TargetVisible && !(targetDistance > minTargetDistance))
			if (HelicopterRank == 2)
		{
			// Size shrinks linearly with screen distance: a = targetDistance / 40 and b = (100 -
			// a) * 0.0005. So 0 px gives 5% of screen width, 400 px gives 4.5% and 4000 px gives
			// 0.
			float a = 100/minTargetDistance * targetDistance;
			float b = (100 - a)*0.0005f;
			GUI.DrawTexture(new Rect(MissileCrossHairPos.x - Screen.width * b* 0.5f, h - MissileCrossHairPos.y - Screen.width*b*0.5f, Screen.width * b, Screen.width * b), MissileCrossHairTex);
			
		}
	}
	
	public virtual void Main ()
	{
	}

}
