/*
 * Stage trigger under a ChangeCameraVector3. A player passing through it as a trigger advances the
 * stage index i by one, and a player colliding with it moves i back by one. Either way, changingI
 * turns all triggers off and this one deactivates itself; the camera's Update then reactivates the
 * trigger for the new stage.
 */
using UnityEngine;

public class triggercam : MonoBehaviour {
	void OnTriggerEnter2D (Collider2D other) {
        if (other.GetComponentInParent<cIdentifierforplayer>())
        {
            GetComponentInParent<ChangeCameraVector3>().i = GetComponentInParent<ChangeCameraVector3>().i + 1;
            GetComponentInParent<ChangeCameraVector3>().changingI();
            this.gameObject.SetActive(false);
        }

	}
    void OnCollisionEnter2D (Collision2D other) {
        if (other.gameObject.GetComponentInParent<cIdentifierforplayer>())
        {
            GetComponentInParent<ChangeCameraVector3>().i = GetComponentInParent<ChangeCameraVector3>().i - 1;
            GetComponentInParent<ChangeCameraVector3>().changingI();
            this.gameObject.SetActive(false);
        }

	}
}
