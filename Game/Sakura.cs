/*
 * On start, a coroutine waits four seconds and then deactivates the object assigned to Mission.
 */
using UnityEngine;
using System.Collections;

public class Sakura : MonoBehaviour {
	
	public GameObject Mission;
	// Use this for initialization
void Start () {
		StartCoroutine(HideMission());
	}
	
	IEnumerator HideMission() {
		
		yield return new WaitForSeconds(4f );
		// Mission must be assigned before the four seconds end.
		Mission.SetActive(false);
	}
}
