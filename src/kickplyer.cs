/*
 * A kick hitbox on a player. It nearly stops the target's horizontal motion, then pushes the
 * target away from the kicker's movingplayer. Players get the full force with a sound, and enemies
 * get a fifth of it and may be killed outright in campaign.
 */
using UnityEngine;

[System.Serializable]
public class kickplyer : MonoBehaviour {
	public float force;
	public ParticleSystem ps;
	public AudioSource sfx;

	/// <summary>
	/// The default force is 1000, so enemies get 200.
	/// </summary>
	public kickplyer(){
		force = 1000;
	}

	public virtual void OnTriggerEnter2D (Collider2D other) {

		Rigidbody2D rig;
		Vector2 normidir;
		if (other.GetComponent<movingplayer> () ) {

			if (other.GetComponent<Rigidbody2D> ()) {
				rig = other.GetComponent<Rigidbody2D> ();			

				Vector2 velocity = rig.velocity;
				// A target moving at x 500 keeps 5, so the kick direction dominates its motion.
				velocity.x = rig.velocity.x / 100;
				rig.velocity = velocity; //stop added velocity on kick so hero is not affected much


				// The direction runs from the kicker to the target: an offset of (3, 4) gives
				// (0.6, 0.8), which times 1000 pushes with (600, 800).
				normidir = new Vector2 (other.transform.position.x - GetComponentInParent<movingplayer>().gameObject.transform.position.x, other.transform.position.y - GetComponentInParent<movingplayer>().gameObject.transform.position.y).normalized;
				rig.AddForce (normidir * force);
				
				sfx.Play();
				ps.Play();

			}

		}
		else if (other.GetComponentInParent<enemyScript> () && other.GetComponentInParent<Rigidbody2D> ()){

			rig = other.GetComponentInParent<Rigidbody2D> ();			
			
			Vector2 velocity = rig.velocity;
			velocity.x = rig.velocity.x / 100;
			rig.velocity = velocity; //stop added velocity on kick so hero is not affected much
			
			
			normidir = new Vector2 (other.transform.position.x - GetComponentInParent<movingplayer>().gameObject.transform.position.x, other.transform.position.y - GetComponentInParent<movingplayer>().gameObject.transform.position.y).normalized;
			// Enemies are pushed with a fifth of force and no sound.
			rig.AddForce (normidir * (force/5));
			
			ps.Play();

			// The instant kill only applies when enemyScript is on the struck collider itself, not
			// just on a parent.
			if (GameObject.Find ("mastergame").GetComponent <gamechooser>().gametype == "campaign" && PlayerPrefs.GetInt("kickingkill") == 1) if (other.GetComponent<enemyScript>()) other.GetComponent<enemyScript>().health = 0;
			
			

		}

	}

}
