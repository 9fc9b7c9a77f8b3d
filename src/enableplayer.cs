/*
 * On enable, activates player, then disables this component again.
 */
using UnityEngine;

public class enableplayer : MonoBehaviour {
	public GameObject player;
	void OnEnable () {
		player.SetActive(true);
		this.enabled = false;
	}
}
