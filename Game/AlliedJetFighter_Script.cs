/*
 * Flies an allied jet through three waypoints and drops a short string of bombs near the player's
 * crosshair point. Start reads the crosshair position from the player's Helicopter_Weapon_Script
 * and finds the JetStartingPos and JetEndPos scene objects. Update steers toward Destination,
 * which switches from the start point to the target, then to the end point, where the jet destroys
 * itself.
 */
using UnityEngine;


public class AlliedJetFighter_Script : MonoBehaviour
{
    Transform mTransform;
    Transform StartingPos;
    Transform EndPos; 
    Vector3 TargetPos;
    Vector3 Destination;
    Helicopter_Weapon_Script HelicopterWeaponScript;
    float Bombing_Timer;
    float Bombing_Timer_Delay;
    int Bomb_Count;
    bool StartFire;
    public GameObject Bomb_prefab;
    
	public virtual void Awake()
	{
	    mTransform = transform;
	}
	public virtual void Start()
	{
	    // With a delay this small, one bomb spawns per frame once bombing starts, until 10 have
	    // dropped.
	    Bombing_Timer_Delay = 0.001f;
	    HelicopterWeaponScript = (Helicopter_Weapon_Script) GameObject.FindGameObjectWithTag("Player").GetComponent("Helicopter_Weapon_Script");
	    
        TargetPos = HelicopterWeaponScript.CrossHairTargetPos;
        // The target takes the jet's current height, so the run stays level and the distance
        // checks against the target can pass.
        TargetPos = new Vector3(TargetPos.x, mTransform.position.y, TargetPos.z);
        StartingPos = GameObject.Find("JetStartingPos").transform;
        EndPos = GameObject.Find("JetEndPos").transform;
        Destination = StartingPos.position;
        // Invoke finds the method by name, so renaming PlaySound silences the jet; the clip starts
        // 4 seconds after spawn.
        Invoke("PlaySound", 4);
    }

    public virtual void Update()
    {
        // Changing Direction
        if (Vector3.Distance(mTransform.position, StartingPos.position) < 2 )
        {
            // MoveTowards never overshoots, so at 150.5 units per second the jet lands exactly on
            // each waypoint and these under-2 checks do fire.
            Destination = TargetPos;
        }
        else if (Vector3.Distance(mTransform.position, TargetPos) < 2)
        {
            Destination = EndPos.position;
        }
        else if (Vector3.Distance(mTransform.position, EndPos.position) <= 1)
        {
            DestroyGameObject();
        }
        // Changing Direction
        // Rotating
            Quaternion rotation = Quaternion.LookRotation(Destination - mTransform.position, Vector3.up);
            mTransform.rotation = Quaternion.Slerp(mTransform.rotation, rotation, Time.deltaTime*1.5f);
            
        // Rotating
        mTransform.position = Vector3.MoveTowards(mTransform.position, Destination, Time.deltaTime * 150.5f);

        // Drop Bombs
        if (Vector3.Distance(mTransform.position, TargetPos) < 10 )
        {
            // StartFire is never cleared, so bombing continues after the jet passes the target.
            StartFire = true;
        }
        Bombing_Timer += Time.deltaTime;

        if (!(Bombing_Timer < Bombing_Timer_Delay))
        {
            Bombing_Timer = 0;

            if (StartFire && Bomb_Count < 10)
            {
                // Even counts drop 2 units below and to the right, odd counts level and to the
                // left, both spreading forward: count 2 gives offset (1.98, -2, 1.8), count 3
                // gives (-2.97, 0, 2.7).
                if (Bomb_Count % 2 == 0)
                    Instantiate(Bomb_prefab,
                        mTransform.position + Vector3.up*-2f + Vector3.right*Bomb_Count*0.99f +
                        Vector3.forward*Bomb_Count*0.9f, transform.rotation);
                else
                    Instantiate(Bomb_prefab,
                        mTransform.position + Vector3.up*0f + Vector3.right*Bomb_Count*-0.99f +
                        Vector3.forward*Bomb_Count*0.9f, transform.rotation);
                Bomb_Count++;
            }
        }
    }
    public virtual void PlaySound()
    {
        audio.Play();
    }

    public virtual void DestroyGameObject()
    {
        Destroy(gameObject);
    }
}
