using UnityEngine;
using System.Collections;

public class checkcontrols : MonoBehaviour {
	public GameObject gamepad;
	public GameObject keyboard;

	void Start () {
		StartCoroutine(control());
	}

	IEnumerator control()
	{
		// After 0.1 s, shows the gamepad (1) or keyboard (0) hint for the campaign's first player.
		// Any value other than 0 or 1 changes nothing.
		yield return new WaitForSeconds(0.1f);
		if (PlayerPrefs.GetInt("player1controllerCampaign") == 1)
		{
			gamepad.SetActive(true);
			keyboard.SetActive(false);
		}
		if (PlayerPrefs.GetInt("player1controllerCampaign") == 0)
		{
			gamepad.SetActive(false);
			keyboard.SetActive(true);
		}
	}
}
