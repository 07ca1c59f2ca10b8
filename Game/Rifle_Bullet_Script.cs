/*
 * Fires an enemy bullet at the Player-tagged object with a random jitter, then removes it after
 * one second or on first contact, spawning one explosion.
 */
using System;
using UnityEngine;

[Serializable]
public class Rifle_Bullet_Script : MonoBehaviour
{
	public GameObject explosion_Prefab;
	private Vector3 Destination;
	private bool Exploded;

	public virtual void  Start ()
	{
		Exploded = false;
		Destination = GameObject.FindGameObjectWithTag("Player").transform.position;
		// The random factor scales the bullet's own position, not the direction, so spread grows
		// with distance from world origin.
		Quaternion rotation = Quaternion.LookRotation(Destination - transform.position * UnityEngine.Random.Range(0.98f,1.03f), Vector3.up);
		transform.rotation = rotation;
		transform.rigidbody.AddRelativeForce(Vector3.forward * 5000);
		Invoke("DestroyObject",1);
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  )
	{
		
		foreach (ContactPoint contact in collision.contacts)
		{
			if (!Exploded){
				Exploded = true;
				Instantiate(explosion_Prefab, contact.point, transform.rotation);
			}
			Destroy(gameObject);
		}
	}
	
	public virtual void  DestroyObject ()
	{
		Destroy(gameObject);
	}
	
	public virtual void Main ()
	{
	}

}
