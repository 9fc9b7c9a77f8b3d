/*
 * Each time it is enabled, makes the attached Button clickable only when all four player 3 and
 * player 4 keys read zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class grisee : MonoBehaviour {

	void OnEnable () {
		if(PlayerPrefs.GetInt("player3Human")!=0 || PlayerPrefs.GetInt("player3AI")!=0 || PlayerPrefs.GetInt("player4Human")!=0 || PlayerPrefs.GetInt("player4AI")!=0 ){
		GetComponent<Button>().interactable=false;
		}else {

			GetComponent<Button>().interactable=true;
		}
	}
	
}
