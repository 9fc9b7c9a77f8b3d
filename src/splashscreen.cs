/*
 * Shows a splash screen for eight seconds, then hands over to the main menu by showing the cursor,
 * enabling the menu's Select component and starting the music. When first use is set, a proceed
 * press from the system player or players 0 to 3 skips ahead and destroys the splash object.
 * Loading scene 0 runs the same handover. Each playSound method plays one assigned source.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Rewired;

public class splashscreen : MonoBehaviour {

	public GameObject mainmenu;
	public GameObject musics;
	public GameObject hidecursor;
	
	public AudioSource fx1;
	public AudioSource fx2;
	public AudioSource fx3;
	public AudioSource fx4;
	public AudioSource fx5;
	
	/// <summary>
	/// Unity calls this after a scene loads; only scene index 0 triggers the handover.
	/// </summary>
	private void OnLevelWasLoaded (int level) {
		if (level == 0) {
			hidecursor.GetComponent<hidecursorMainMenu>().enabled=true;
			Cursor.visible=true;
			mainmenu.SetActive(true);
			gameObject.SetActive(false);
			musics.SetActive(true);
			Time.timeScale = 1;
			mainmenu.GetComponent<Select>().enabled=true;
		}
	}
	
	void Update () {
		// Skipping needs firstuse set to 1; GetInt returns 0 for a missing key.
		if (PlayerPrefs.GetInt("firstuse")==1) {
		
			if (ReInput.players.GetPlayer("SYSTEM").GetButtonDown("proceed") || ReInput.players.GetPlayer(0).GetButtonDown("proceed") || ReInput.players.GetPlayer(1).GetButtonDown("proceed") || ReInput.players.GetPlayer(2).GetButtonDown("proceed") || ReInput.players.GetPlayer(3).GetButtonDown("proceed")) {
				hidecursor.GetComponent<hidecursorMainMenu>().enabled=true;
				Cursor.visible=true;
				mainmenu.SetActive(true);
				gameObject.SetActive(false);
				musics.SetActive(true);
				Time.timeScale = 1;
				mainmenu.GetComponent<Select>().enabled=true;
				Destroy(this.gameObject);
			}
		}
	}
	
	void Start () {
        StartCoroutine(splashing());
	}
	
	public void playSound1(){	
		fx1.Play();
	}
	
	public void playSound2(){	
		fx2.Play();
	}
	
	public void playSound3(){	
		fx3.Play();
	}
	
	public void playSound4(){	
		fx4.Play();
	}
	
	public void playSound5(){	
		fx5.Play();
	}

	IEnumerator splashing() {
		Cursor.visible=false;
		yield return new WaitForSeconds(8f);
		hidecursor.GetComponent<hidecursorMainMenu>().enabled=true;
		Cursor.visible=true;
		mainmenu.GetComponent<Select>().enabled=true;
		this.gameObject.SetActive(false);
		musics.SetActive(true);
	}
}
