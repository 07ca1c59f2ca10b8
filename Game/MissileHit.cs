using System;
using UnityEngine;

[Serializable]
public class MissileHit : MonoBehaviour
{
	public GameObject explosion_Prefab;
	public GameObject target;
	public virtual void  Start ()
	{
		target = GameObject.Find("mrap_cougar4x4_veh");
	}
	
	public virtual void  FixedUpdate ()
	{
		// Force is added per physics step, so total thrust does not depend on frame rate.
		transform.rigidbody.AddRelativeForce(0,- 0.1f,1000);
	}
	
	public virtual void  OnCollisionEnter ( Collision collision  )
	{
		
	}
	
	public virtual void Main ()
	{
	}
	
}
