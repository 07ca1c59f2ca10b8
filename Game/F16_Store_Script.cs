/*
 * Hides this store item unless its name matches the chosen player helicopter.
 */
using UnityEngine;

public class F16_Store_Script : MonoBehaviour
{

    public  void Awake()
    {
        if (AppLevelData.PlayerHelicopter != gameObject.name)
            gameObject.SetActive(false);
    }

   
    
}
