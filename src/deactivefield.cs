/*
 * When a collider named "ss" whose parent sits at the scene root enters, the particle field stops
 * and col is destroyed.
 */
using UnityEngine;

public class deactivefield : MonoBehaviour {

	public ParticleSystem ps;
    public GameObject col;
    
    void OnTriggerEnter2D (Collider2D other) {
        if (other.name == "ss" && other.transform.parent.transform.parent == null)
        {
            ps.Stop();
            Destroy(col);
        }
	}
}
