/*
 * Each enable fires the "onenable" trigger and, when expand is set, activates every object in
 * objects; destr deactivates them all.
 */
using UnityEngine;

public class launchanimonenabled : MonoBehaviour {

	public bool expand;
	public GameObject[] objects;

	// Use this for initialization
	void OnEnable () {

		GetComponent<Animator>().SetTrigger("onenable");
		if (expand)
		{
			foreach (GameObject go in objects)
			{
				go.SetActive(true);
			}
		}
	}

	public void destr()
	{
		foreach (GameObject go in objects)
		{
			go.SetActive(false);
		}
	}
}
