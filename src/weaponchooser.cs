using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class weaponchooser :MonoBehaviour {

	public Button right ;
	public Button left;
	public Button center;
	public GameObject[] weapons ;
	public characterchooser cc ;
	private int i;
	public AudioSource ao ;

	public string pref="";
	void OnEnable () {

		string p=cc.pref+"weapon";
		// A missing key reads 0. The stored value must index weapons.
		i= PlayerPrefs.GetInt(p);
		foreach(GameObject x in weapons){
			x.SetActive(false);
		}
			
		weapons[i].SetActive(true);
		// pref is set last and cleared on disable. Update acts only while it is non-empty.
		pref=cc.pref+"weapon";
	}
	
	// Update is called once per frame
	void Update () {
				if(pref!=""){
		// Selecting an arrow acts as the press. Moving selection back to center gives one step per
		// selection.
		if( EventSystem.current.currentSelectedGameObject == right.gameObject) {

					ao.Play();
					i++;
					// Wraps 3 to 0, so weapons needs at least four entries.
					i=i%4;
					foreach(GameObject x in weapons){
						x.SetActive(false);
					}
					weapons[i].SetActive(true);
					PlayerPrefs.SetInt(pref,i);

					EventSystem.current.SetSelectedGameObject(center.gameObject);

					}else if( EventSystem.current.currentSelectedGameObject == left.gameObject) {

					ao.Play();
				i--;
				// Left from 0 wraps to 3.
				if(i<0){i=3 ;}
				i=i%4;
				foreach(GameObject x in weapons){
					x.SetActive(false);
				}
				weapons[i].SetActive(true);
				PlayerPrefs.SetInt(pref,i);
				
				EventSystem.current.SetSelectedGameObject(center.gameObject);
			}



				}
	}
	void OnDisable () {pref="";}
}
