/*
 * Writes debug lines to the console. On start it logs the object's name, its transform and its Y
 * rotation in degrees. On each trigger entry it logs the other object's name, and logs its own
 * rotation again when that object is tagged Indicator.
 */
using UnityEngine;

public class Indication : MonoBehaviour {

	// Use this for initialization
	void Start () {
        print(gameObject.name);
        print(gameObject.transform);
        print("rotation value is ......:" + gameObject.transform.rotation.eulerAngles.y);
	}

    void OnTriggerEnter(Collider other)
    {
        print("Trigger Enter..." + other.gameObject.name);

        // The tag is compared as a plain string, so other tags only get the first log line.
        if (other.gameObject.tag == "Indicator")
        {
            print("rotation value is ......:" + transform.rotation.eulerAngles.y);

            print(" Yes Trigger Enter..."+other.gameObject.name);
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
