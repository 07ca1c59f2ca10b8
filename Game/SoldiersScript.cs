using System;
using UnityEngine;

[Serializable]
public class SoldiersScript : MonoBehaviour
{
	/// <summary>
	/// Set by the shell and bomb blasts; the soldier dies on the next Update.
	/// </summary>
	public bool Destroyed;

	public virtual void Update ()
	{
		// The tag marks the soldier dead, so it dies once.
		if (Destroyed && !gameObject.CompareTag("Finish"))
		{
			// Retagged first, so the weapon script's clean-up drops it from the target list.
			gameObject.tag = "Finish";
			Helicopter_Weapon_Script HelicopterWeaponScript = GameObject.FindGameObjectWithTag("Player").GetComponent("Helicopter_Weapon_Script") as Helicopter_Weapon_Script;
			HelicopterWeaponScript.UpdateTargetObjects();
			AppLevelData.doller += 50;
		}
	}
}
