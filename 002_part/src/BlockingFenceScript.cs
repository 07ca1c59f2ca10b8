using UnityEngine;

public class BlockingFenceScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // The fence starts hidden and shows only while something is touching it.
        renderer.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    public  void OnCollisionEnter(Collision collision)
    {
        
            renderer.enabled = true;
    }
    public  void OnCollisionExit(Collision collision)
    {
        renderer.enabled = false;
    }

   

}
