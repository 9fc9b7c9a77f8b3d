/*
 * After 0.1 s, shows the gamepad object when "campaignController" is saved as 0 and the keyboard
 * object when it is 1; any other value leaves both unchanged.
 */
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
		yield return new WaitForSeconds(0.1f);
		if (PlayerPrefs.GetInt("campaignController") == 0)
		{
			gamepad.SetActive(true);
			keyboard.SetActive(false);
		}
		if (PlayerPrefs.GetInt("campaignController") == 1)
		{
			gamepad.SetActive(false);
			keyboard.SetActive(true);
		}
	}
}
