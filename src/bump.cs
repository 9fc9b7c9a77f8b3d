/*
 * A launch pad. Any player touching it has its root Rigidbody2D velocity replaced by dirangle
 * times power, with an optional particle burst and its own sound.
 */
using UnityEngine;


[System.Serializable]
public class bump : MonoBehaviour {
	public float power;
	public GameObject ps;
	public Vector2 dirangle;
	/// <summary>
	/// The default direction is straight up, so power alone sets the launch speed: power 20 gives
	/// velocity (0, 20).
	/// </summary>
	public bump(){
		dirangle = new Vector2(0,1);
	}
	public virtual void OnTriggerEnter2D (Collider2D other) {
		if (other.GetComponentInParent<movingplayer>()) {
			other.GetComponentInParent<movingplayer>().gameObject.GetComponent<Rigidbody2D>().velocity = dirangle * power; 
			if (ps) {
			GameObject pp = Instantiate (ps, ps.transform.position, Quaternion.identity);
			pp.SetActive (true);
			pp.GetComponent<ParticleSystem>().Play ();
			}
			GetComponent<AudioSource>().Play();
		}
	}	
}
