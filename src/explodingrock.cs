/*
 * A breakable object: any trigger contact detaches the ps child so it survives the destroy, plays
 * it and removes this object.
 */
using UnityEngine;


[System.Serializable]
public class explodingrock : MonoBehaviour {
	public GameObject ps;
	public virtual void OnTriggerEnter2D () {
		ps.transform.parent = null;
		ps.SetActive(true);
		ps.GetComponent<ParticleSystem>().Play();
		Destroy (gameObject);
	}
}
