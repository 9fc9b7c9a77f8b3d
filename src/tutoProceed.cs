/*
 * After 0.5 s, waits for a "proceed" press from the SYSTEM player or players 0 to 3. It then fires
 * "fadeout", shows LoadGo after another 0.5 s, and loads scene 2 at the end of the following
 * frame.
 */
using UnityEngine;
using System.Collections;
using Rewired;
using UnityEngine.SceneManagement;

public class tutoProceed : MonoBehaviour {

	public GameObject LoadGo;
	void Start () {
		StartCoroutine(wait());
	}
	IEnumerator wait()
	{
		yield return new WaitForSeconds(0.5f);
		while (!ReInput.players.GetPlayer("SYSTEM").GetButtonDown("proceed") && !ReInput.players.GetPlayer(0).GetButtonDown("proceed")&& !ReInput.players.GetPlayer(1).GetButtonDown("proceed")&& !ReInput.players.GetPlayer(2).GetButtonDown("proceed")&& !ReInput.players.GetPlayer(3).GetButtonDown("proceed"))
		{
			yield return new WaitForEndOfFrame();
		}
		GetComponent<Animator>().SetTrigger("fadeout");
		yield return new WaitForSeconds(0.5f);
		LoadGo.SetActive(true);
		yield return new WaitForEndOfFrame();
		SceneManager.LoadScene(2);
	}
}
