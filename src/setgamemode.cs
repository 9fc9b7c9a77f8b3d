using UnityEngine;

[System.Serializable]
public class setgamemode : MonoBehaviour {
//when a certain menu is activated the gametype is changed
	public string gamemode;

	void OnEnable ()
	{
		// Runs each time the menu is enabled, so the last enabled menu sets the game type.
		GameObject.Find("mastergame").GetComponent<gamechooser>().gametype = gamemode;
	}
}
