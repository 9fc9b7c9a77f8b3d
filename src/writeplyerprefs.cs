/*
 * Shows the saved pref in the Text once, at awake. With time set, a stored 125 reads 12.5s.
 */
using UnityEngine;
using UnityEngine.UI;

public class writeplyerprefs : MonoBehaviour {

public string pref;

public bool time;

	// Use this for initialization
	void Awake () {

		if (time) {

			GetComponent<Text> ().text = "" + PlayerPrefs.GetFloat(pref)/10+"s";

		} else {

			GetComponent<Text>().text = ""+PlayerPrefs.GetInt(pref);

				}
	}
	

}
