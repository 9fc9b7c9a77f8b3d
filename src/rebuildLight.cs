/*
 * Each enable rebuilds the DynamicLight on 2DLight, if that object exists, and then deactivates
 * itself.
 */
using UnityEngine;

public class rebuildLight : MonoBehaviour {


	
	public void OnEnable () {

        if(GameObject.Find("2DLight"))
        {

        GameObject.Find("2DLight").GetComponent<DynamicLight>().Rebuild();

        }
        gameObject.SetActive(false);

	
	}
	

}
