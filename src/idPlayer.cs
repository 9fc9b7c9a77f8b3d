using UnityEngine;

/// <summary>
/// Input player id of the online player avatar, set by NetworkManager when it spawns it.
/// </summary>
public class idPlayer : MonoBehaviour {
	public int playerId;
}
