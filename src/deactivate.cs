/*
 * desactive turns off every object in Gos, then fires "overridefade" on this object's Animator.
 */
using UnityEngine;

public class deactivate : MonoBehaviour {
	public GameObject[] Gos;

	void desactive()
	{
		foreach (GameObject go in Gos)
		{
			go.SetActive(false);
		}
		GetComponent<Animator>().SetTrigger("overridefade");
	}

}
