using UnityEngine;
using System.Collections;

[System.Serializable]
public class rematch : MonoBehaviour {
//when back button is pressed in game or random maps quits instead
	public GameObject GC;
	public GameObject QS;

	/// <summary>
	/// Shown before the scene change so the player sees loading feedback.
	/// </summary>
	public GameObject loadingGo;
	// Update is called once per frame
	void Update () {
		//when back button is pressed
		if(Rewired.ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel")||Rewired.ReInput.players.GetPlayer(0).GetButtonDown ("cancel")||Rewired.ReInput.players.GetPlayer(1).GetButtonDown ("cancel")||Rewired.ReInput.players.GetPlayer(2).GetButtonDown ("cancel")||Rewired.ReInput.players.GetPlayer(3).GetButtonDown ("cancel")){
			//game destroys core objects, loads titlescreen and destroys itself
			Destroy (GameObject.Find ("Rewired Input Manager"));
			// These objects outlive scene loads, so they are destroyed here to avoid duplicates
			// when the title scene creates them again.
			Destroy(GameObject.Find ("QualitySettingsMenu"));
				Destroy(GameObject.Find ("mastergame"));
			loadingGo.SetActive(true);
			StartCoroutine(load());
		}
	}
	IEnumerator load () {
		// Waiting for end of frame lets the destroys and the loading object take effect before
		// scene 0 loads.
		yield return new WaitForEndOfFrame();
		Application.LoadLevel(0);
	}
}
