using UnityEngine;

public class iflevelloadedactivate : MonoBehaviour {

	public GameObject toactivate;

	void Awake(){


		// Shown only when this object wakes in scene index 1.
		if(Application.loadedLevel==1){


			toactivate.SetActive(true);
		}



	}

	void OnLevelWasLoaded(){
		
		
		// Any later load of another scene hides it.
		if(Application.loadedLevel!=1){
			toactivate.SetActive(false);
		}
	
	}
	}
