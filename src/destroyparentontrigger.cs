/*
 * Removes a projectile when this trigger touches Ground, Wall or Roof and leaves an impact effect
 * at the contact point. The effect comes from the inspector, or from the "bulletps" Resources
 * prefab when that is unset.
 */
using UnityEngine;

[System.Serializable]
public class destroyparentontrigger : MonoBehaviour {
	public GameObject ps;

	// Use this for initialization
	public virtual void Start () {
		if(ps==null) ps = Resources.Load ("bulletps") as GameObject;

	}
	public virtual void OnTriggerEnter2D (Collider2D other) {
	if (other.gameObject.tag == "Ground" || other.gameObject.tag == "Wall" || other.gameObject.tag == "Roof"){
			if (ps) {
				GameObject pp = Instantiate (ps, transform.position, Quaternion.identity);
				pp.SetActive (true);
				pp.transform.parent = null;	
				pp.GetComponent<ParticleSystem> ().Play ();
			}
			// This destroys the parent, so the component has to sit on a child of the projectile.
			Destroy (transform.parent.gameObject);
		}	
	}	
}
