/*
 * Each time this component is disabled, it destroys its object with one-in-two odds.
 */
using UnityEngine;

public class OndiSableDestroy : MonoBehaviour {
	

	void OnDisable()
	{
		int random;
		random = Random.Range (0, 2);
		if (random == 0) {
			Destroy (gameObject);
		}
	}
	
}
