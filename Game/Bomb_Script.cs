/*
 * Bomb that, on its first collision, spawns one explosion effect, destroys itself and pushes every
 * rigidbody within 15 units away with force 10000 and an upward modifier of 3.
 */
using UnityEngine;


public class Bomb_Script: MonoBehaviour {
    public GameObject explosion_prefab;
    public bool exploded = false;


    /// <summary>
    /// The first contact point runs the blast below, so one collision with several contacts applies
    /// the force once.
    /// </summary>
    public  void OnCollisionEnter(Collision collision)
    {
       
       foreach (ContactPoint contact in collision.contacts) 
        { 
            if(!exploded)
           {
             exploded = true;
             Instantiate(explosion_prefab, contact.point, Quaternion.identity); 
          }
            // Destroy is deferred to the end of the frame, so the blast below still runs.
            DestroyObject();
 

            float radius = 15;
            float power = 10000;
            Vector3 explosionPos = contact.point;
            Collider[] colliders = Physics.OverlapSphere(explosionPos, radius);

            foreach (Collider hit in colliders)
            {
                if (hit && hit.rigidbody)
                {
                    // Colliders with either soldier name get their SoldiersScript marked Destroyed
                    // before being pushed.
                    if (hit.name.Equals("Marine_Troop_rifle") ||
                        hit.name.Equals("Marine_Troop_RocketGun"))
                    {
                        SoldiersScript Sol = hit.gameObject.GetComponent("SoldiersScript") 
                                             as SoldiersScript;
                        Sol.Destroyed = true;
                    }

                    // Clearing the constraints lets the explosion force move and spin bodies that
                    // were frozen.
                    hit.rigidbody.constraints = RigidbodyConstraints.None;

                    hit.rigidbody.AddExplosionForce(power, explosionPos,
                        radius, 3.0f);
                }
            }
            break;
        }
    }

    public  void DestroyObject()
    {
        Destroy(gameObject);
    }

    
}
