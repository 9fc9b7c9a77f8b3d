using UnityEngine;
using UnityEngine.UI;
public class timegamefinished : MonoBehaviour {

	public Text txt ;
	// Use this for initialization
	void Start () {

		// The summary only shows once level6done is 1. Otherwise this object hides itself.
		if( PlayerPrefs.GetInt("level6done")==1){

			gameObject.SetActive(true);

			// The six stored times are summed, divided by 10 and truncated. A sum of 37250 gives
			// totalSeconds=3725.
			int totalSeconds= (int)((PlayerPrefs.GetFloat("m1time")+PlayerPrefs.GetFloat("m2time")+PlayerPrefs.GetFloat("m3time")+PlayerPrefs.GetFloat("m4time")+PlayerPrefs.GetFloat("m5time")+PlayerPrefs.GetFloat("m6time"))/10);

			int deaths=  PlayerPrefs.GetInt("m1death")+PlayerPrefs.GetInt("m2death")+PlayerPrefs.GetInt("m3death")+PlayerPrefs.GetInt("m4death")+PlayerPrefs.GetInt("m5death")+PlayerPrefs.GetInt("m6death");

			Debug.Log(totalSeconds);

			// Hours keep only 0-9. totalSeconds=3725 gives 1 hour 2 minutes 5 seconds.
			int hr = (totalSeconds / 3600) % 10;
			int min = (totalSeconds / 60) % 60; 
			int sec = totalSeconds % 60;

			string duration ="";

			if(hr>0) {  duration ="" +hr+" hours "+ min+" minutes and "+sec+" seconds";}
			else {  duration ="" + min+" minutes and "+sec+" seconds"; } 
			txt.text="game finished in "+duration+"\nyou died "+deaths+" times.";


		}else {
			gameObject.SetActive(false);
		}



	
	}
	

}
