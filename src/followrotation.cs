using UnityEngine;


[System.Serializable]
public class followrotation : MonoBehaviour {

	public Transform epsw;

	// Update is called once per frame
	public virtual void Update () {
		// Copies the holder's rotation and x scale every frame so a flipped holder flips the
		// weapon.
		transform.rotation = epsw.rotation;
		var tempscale = epsw.localScale.x;
		// Build a new temporary vector
		var newScale = transform.localScale;
		newScale.x = tempscale;
		// Apply the new vector to our local scale.
		transform.localScale = newScale;
	}

	public virtual void OnDisable(){
		// On disable the weapon returns to x scale 0.6 and zero rotation z.
		var tempscale = 0.6f;
		// Build a new temporary vector
		var newScale = transform.localScale;
		newScale.x = tempscale;
		// Apply the new vector to our local scale.
		transform.localScale = newScale;




		var rotation = transform.rotation;
		// This writes the quaternion's z component directly, not an angle in degrees.
		rotation.z = 0f;
		transform.rotation = rotation;

	}
public virtual void reset(){
	// Runs once a second and only resets when both this and swordrotate are disabled; swordrotate
	// must be on the same object.
	if (!enabled && !GetComponent<swordrotate>().enabled) {
		var tempscale = 0.6f;
		// Build a new temporary vector
		var newScale = transform.localScale;
		newScale.x = tempscale;
		// Apply the new vector to our local scale.
		transform.localScale = newScale;

	


		var rotation = transform.rotation;
		rotation.z = 0f;
		transform.rotation = rotation;
		}
	}
	public virtual void Start() {
		InvokeRepeating("reset", 0, 1);
	}
}
