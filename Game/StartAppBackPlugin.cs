/*
 * Loads a StartApp ad on start, and when Escape is released it quits the app unless StartApp's
 * onBackPressed returns true.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour
{

	void Start()
	{
		StartApp.StartAppWrapper.loadAd();
	}

	void Update()
	{
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
			{	
				exit();
			}
		}
	}
	
	void exit(){
		Application.Quit();
	}
}
