/*
 * Marks team play on the gamechooser of mastergame while enabled; disabling clears it only if
 * AiMenu is active.
 */
using UnityEngine;

[System.Serializable]
public class team : MonoBehaviour {

	public GameObject AiMenu;
	void OnEnable ()
	{
		GameObject.Find("mastergame").GetComponent<gamechooser>().team = true;
		}
	void OnDisable () {
		if(AiMenu.activeInHierarchy)
		GameObject.Find("mastergame").GetComponent<gamechooser>().team = false;
		}
	}
