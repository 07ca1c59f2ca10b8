/*
 * Launches a projectile on a ballistic arc that reaches the player's crosshair point in a fixed
 * time, then on first contact pushes nearby rigidbodies with a small blast. Start reads the target
 * from Helicopter_Weapon_Script, picks the flight time and hands the launch velocity from
 * calculateBestThrowSpeed to the rigidbody.
 */
using System;
using UnityEngine;


public class BulletProjectile : MonoBehaviour {

    float TimeToTarget = 0.4f;
    private Vector3 targetPos;
    private Animator animator;

    // Use this for initialization

    public virtual void Start () {
        Helicopter_Weapon_Script HelicopterWeaponScript =
            GameObject.FindGameObjectWithTag("Player").GetComponent("Helicopter_Weapon_Script"
            ) as Helicopter_Weapon_Script;
        targetPos = HelicopterWeaponScript.CrossHairTargetPos;
        // Squared lengths are compared to avoid a square root: targets closer than 300 units get
        // 0.2 seconds of flight instead of 0.4.
        if ( (targetPos - transform.position).sqrMagnitude < 300*300)
            TimeToTarget = 0.2f;
        Vector3 v2 = calculateBestThrowSpeed(transform.position, targetPos, TimeToTarget);

        // VelocityChange adds this velocity directly, regardless of the body's mass.
        rigidbody.AddForce(v2, ForceMode.VelocityChange);
    }

    public  Vector3 calculateBestThrowSpeed(Vector3 origin,
        Vector3 target, float timeToTarget)
    {
        Vector3 toTarget = target - origin;

        Vector3 toTargetXZ = toTarget;
        toTargetXZ.y = 0;

        float  y = toTarget.y;
        float  xz = toTargetXZ.magnitude;

        float t = timeToTarget;
        // Vertical speed offsets the drop from gravity over t, while horizontal speed stays
        // constant. For a target 100 units away at the same height, with t of 0.2 and gravity
        // 9.81, v0xz is 500 and v0y is about 0.98.
        float  v0y = y/t + 0.5f*Physics.gravity.magnitude*t;
        float  v0xz = xz/t;

        Vector3 result = toTargetXZ.normalized;
        result *= v0xz;
        result.y = v0y;

        return result;
    }
    public virtual void OnCollisionEnter(Collision collision)
    {
        foreach(ContactPoint contact in collision.contacts)
        { 
            // Both destroys are deferred, so the blast for the first contact still runs this frame.
            Destroy(gameObject); 
            Destroy(this);
            
            // Radius 10 and power 1000, a smaller blast than the bomb's.
            float radius = 10;
            float power = 1000;
            Vector3 explosionPos = contact.point;
            Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);

            foreach(Collider hit in colliders)
            {
                if(hit && hit.rigidbody)
                {
                    if (hit.name.Equals("Marine_Troop_rifle") ||
                        hit.name.Equals("Marine_Troop_RocketGun"))
                    {
                        SoldiersScript Sol = hit.gameObject.GetComponent("SoldiersScript"
                            ) as SoldiersScript;
                        Sol.Destroyed = true;
                    }

                    hit.rigidbody.constraints = RigidbodyConstraints.None;

                    hit.rigidbody.AddExplosionForce(power, explosionPos,
                        radius, 3.0f);
                }
            }
            break;
        }
    }

    public virtual void DestroyObject()
    {
        Destroy(gameObject);
        Destroy(this);
    }

    
}
