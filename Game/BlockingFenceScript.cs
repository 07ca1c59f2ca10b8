using UnityEngine;

public class BlockingFenceScript : MonoBehaviour {
    int touching;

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
        
            touching++;
            renderer.enabled = true;
    }
    public  void OnCollisionExit(Collision collision)
    {
        touching--;
        renderer.enabled = touching > 0;
    }

   

}
