using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class textdefiner : MonoBehaviour {
	public Text txt;
	public bool check;
	public string stringHU= "player2Human";
	public string stringAI= "player2AI";
	// Update is called once per frame
	void Update () {
		//this script simply writes text about the selected playerprefs value so these variables need to be set correctly
		
	if(PlayerPrefs.GetInt(stringHU)==1) 
				txt.text = "Human"; 
			else if (PlayerPrefs.GetInt(stringAI)==1)
				txt.text = "AI";
		else if(PlayerPrefs.GetInt(stringAI)==0&&PlayerPrefs.GetInt(stringHU)==0){
					// With neither set, a slot that may be empty shows "none"; any other slot is
					// forced back to Human.
					if(check) txt.text = "none";
					else PlayerPrefs.SetInt(stringHU,1);}
	}
}
