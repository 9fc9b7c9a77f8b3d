using UnityEngine;
using System.Collections;

[System.Serializable]
public class randomload : MonoBehaviour {
//this script is attached to a button in the random level load menu; this allows player to replay without going back to maplselector.

	bool started;
	float loadtime;
	// Use this for initialization
	IEnumerator Start () {
		// This coroutine needs mastergame to exist; Find returns null if it does not and
		// GetComponent then throws.
		string gametype = GameObject.Find ("mastergame").GetComponent<gamechooser>().gametype;
		//the button is deactivated when player plays campaign
		if(gametype=="campaign"){
			
			
			// Destroy takes effect at the end of the frame, so the coroutine still reaches the
			// wait below.
			Destroy(gameObject);}

			yield return new WaitForSeconds(0.5f);
			started = true;
	}
	
	// Update is called once per frame
	void Update () {
		//the rematch button from the system or any player loads a random map
		if(Rewired.ReInput.players.GetPlayer("SYSTEM").GetButtonDown("rematch")||Rewired.ReInput.players.GetPlayer(0).GetButtonDown ("rematch")||Rewired.ReInput.players.GetPlayer(1).GetButtonDown ("rematch")||Rewired.ReInput.players.GetPlayer(2).GetButtonDown ("rematch")||Rewired.ReInput.players.GetPlayer(3).GetButtonDown ("rematch")){
		// "random" is stored as the world so the loaded scene picks from the random pool.
		GameObject.Find("mastergame").GetComponent<gamechooser>().chosenworld = "random";
			if(started) StartCoroutine(load());
			else {
				// A rematch in the first half second waits 1s plus 0.2s before loading; later
				// presses wait 0.2s.
				loadtime = 1;
				StartCoroutine(load());}
		}
	}
	/// <summary>
	/// Both branches load scene 1.
	/// </summary>
	IEnumerator load(){
		GameObject.Find("mastergame").GetComponent<gamechooser>().loadingeffect.SetActive(true);
		yield return new WaitForSeconds(loadtime);
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find ("mastergame").GetComponent<gamechooser>().gametype=="campaign")
			Application.LoadLevel(1);
		else	
			Application.LoadLevel(1);
	}
}
