/*
 * Holds an array of level objects set in the inspector, with no logic.
 */
using UnityEngine;

public class multiLevels : MonoBehaviour {

	public GameObject[] lvls;

}
