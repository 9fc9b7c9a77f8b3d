/*
 * Adds a starting-weapon sentence, picked by the integer stored under pref, to the Text's original
 * content and refreshes it every 0.2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class weaponstextstarting : MonoBehaviour {

		public string pref;
		string txt ;
		string[] weaponTexts = new string[] {"START WITH A SWORD.", "START WITH A HAMMER.", "START WITH A SPEAR.", "START WITH A GUN."} ;

		void Awake () {

			// Cached once, so each refresh replaces the suffix instead of stacking it.
			txt= GetComponent<Text>().text;
		}
		
		
		void OnEnable() {
		
			Cycle();
		}
		


	void Cycle(){
		GetComponent<Text>().text =txt+weaponTexts[PlayerPrefs.GetInt(pref)];
		StartCoroutine(boucle()); 
	}
	
	
	IEnumerator boucle() {
		
		        yield return new WaitForSeconds (.2f);
		// Cycle starts a new coroutine each time, which keeps the refresh loop running.
		Cycle();
		}


}
