/*
 * Steers a spawned missile toward the target chosen by Helicopter_Weapon_Script. After fuseDelay
 * it plays the launch clip and copies that static target, and until then FixedUpdate does nothing.
 * After that, each physics step resets velocity to forward speed and turns at most turn degrees
 * toward a point 2 units above the target. It explodes on any collision not tagged Terrain and is
 * otherwise destroyed 10 seconds after Start.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class HomingMissile_Script : MonoBehaviour
{
	public float missileVelocity = 100f;
	public float turn = 20;
	public float fuseDelay;
	public ParticleSystem smokePrefab;
	
	private Rigidbody homingMissile;
	public AudioClip missileClip;
	
	private Transform target;
	private Vector3 targetPos;
	
	private string targetTag;
	
	public GameObject explosion_Prefab;
	public AudioClip clip;
	
	public virtual void  Start ()
	{
		homingMissile = transform.rigidbody;
		targetTag = "target";
		
		StartCoroutine(Fire());
		Invoke("DestroyObject",10);
	}
	
	
	public virtual IEnumerator Fire ()
	{
		yield return new WaitForSeconds(fuseDelay);
		AudioSource.PlayClipAtPoint(missileClip, transform.position);
		// The target is copied only once, so later changes to the shared field do not redirect
		// this missile.
		target = Helicopter_Weapon_Script.target;
		
	}
	
	public virtual void  FixedUpdate ()
	{
		
		if (target == null || homingMissile == null)
			return;
		
		targetPos = new Vector3(target.position.x, target.position.y + 2, target.position.z);
		
		homingMissile.velocity = transform.forward * missileVelocity;
		
		Quaternion targetRotation = Quaternion.LookRotation(targetPos - transform.position);
		homingMissile.MoveRotation(Quaternion.RotateTowards(transform.rotation, targetRotation, turn));
		
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  )
	{
		if (collision.gameObject.tag == targetTag || !collision.gameObject.tag.Equals("Terrain"))
		{
			
			AudioSource.PlayClipAtPoint(clip, collision.transform.position);
			Instantiate(explosion_Prefab, collision.collider.transform.position, transform.rotation);
			smokePrefab.emissionRate = 0;
			Destroy(gameObject);
		}
		
	}
	
	public virtual IEnumerator PlayAudio ()
	{
		transform.audio.Play();
		yield return null;
	}
	
	public virtual void  DestroyObject ()
	{
		Destroy(gameObject);
	}
	
	public virtual void Main ()
	{
	}

}
