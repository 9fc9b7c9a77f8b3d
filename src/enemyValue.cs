/*
 * Holds the weight an enemy counts for against WavesController's live-enemy cap and in its
 * recount.
 */
using UnityEngine;

[System.Serializable]
public class enemyValue : MonoBehaviour {
	public int value;
}
