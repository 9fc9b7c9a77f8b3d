/*
 * Lets a player cycle through four weapon models with left and right buttons and saves the choice
 * under the characterchooser prefix plus "weapon". On enable it shows the saved weapon. Each
 * frame, selecting an arrow plays a sound, steps the index, shows only that model and saves it.
 * Selection then moves back to center, so each press steps once.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class weaponchooser :MonoBehaviour {

	public Button right ;
	public Button left;
	public Button center;
	public GameObject[] weapons ;
	public characterchooser cc ;
	private int weaponIndex;
	public AudioSource ao ;

	public string pref="";
	void OnEnable () {

		string weaponKey=cc.pref+"weapon";
		weaponIndex= PlayerPrefs.GetInt(weaponKey);
		foreach(GameObject weapon in weapons){
			weapon.SetActive(false);
		}
			
		weapons[weaponIndex].SetActive(true);
		// Update acts only while pref is non-empty; OnDisable clears it.
		pref=cc.pref+"weapon";
	}
	
	// Update is called once per frame
	void Update () {
				if(pref!=""){
		if( EventSystem.current.currentSelectedGameObject == right.gameObject) {

					ao.Play();
					weaponIndex++;
					// Wraps forward, so index 3 becomes 0.
					weaponIndex=weaponIndex%4;
					foreach(GameObject weapon in weapons){
						weapon.SetActive(false);
					}
					weapons[weaponIndex].SetActive(true);
					PlayerPrefs.SetInt(pref,weaponIndex);

					EventSystem.current.SetSelectedGameObject(center.gameObject);

					}else if( EventSystem.current.currentSelectedGameObject == left.gameObject) {

					ao.Play();
				weaponIndex--;
				// Wraps backward, so index 0 becomes 3.
				if(weaponIndex<0){weaponIndex=3 ;}
				weaponIndex=weaponIndex%4;
				foreach(GameObject weapon in weapons){
					weapon.SetActive(false);
				}
				weapons[weaponIndex].SetActive(true);
				PlayerPrefs.SetInt(pref,weaponIndex);
				
				EventSystem.current.SetSelectedGameObject(center.gameObject);
			}



				}
	}
	void OnDisable () {pref="";}
}
