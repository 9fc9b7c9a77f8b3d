/*
 * On each enable, shows missions when the pref key stores 1, otherwise the tutorial.
 */
using UnityEngine;
using UnityEngine.UI;


public class missionUnlocked : MonoBehaviour {
	
	public string pref;
	public GameObject tuto;
	public GameObject missions;
	
	
	void OnEnable () {
	
		if ( PlayerPrefs.GetInt(pref) == 1) {
			missions.SetActive(true);
		}else{
			tuto.SetActive(true);
		}
		
	}
}
