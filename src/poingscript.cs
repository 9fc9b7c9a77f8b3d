/*
 * Applies one punch per activation. While check is set and stopcc is clear, touching a layer 23
 * collider with a different tag under a movingplayer zeroes that player's velocity and knocks it
 * away from the puncher. It also spawns dirt particles and moves the hit part on through a
 * colour-coded state. Touching a "brascollider" sets stopcc, which cancels knockback until the
 * next activation. OnEnable rearms check, stopcc and partsHit, and check turns off once more than
 * three parts with a SpriteRenderer have been hit.
 */
using System;
using UnityEngine;
using Rewired;

[Serializable]
public class poingscript : MonoBehaviour
{
	public bool check = false;
	
	public float speed;
	
	public GameObject psdirt0;
	public GameObject psdirt1;
	public bool stopcc;
	public AudioSource poingsfx;
	
	
	public Material mms;
	public Material sprite;
	
	movingplayer movin;
	/// <summary>
	/// Counts the hit parts with a SpriteRenderer during this activation, whether or not their
	/// colour changed.
	/// </summary>
	int partsHit;
	
	public virtual void  Start() {
		// The puncher's position is the origin of the knockback direction.
		movin = (GetComponentInParent(typeof(movingplayer)) as movingplayer);
		
		sprite = Resources.Load("sprites") as Material;
		mms = Resources.Load("carreshield") as Material;
		
	}
	
	void  OnTriggerEnter2D(Collider2D other) {
		// This check runs even when check is false, so a block still spawns dirt after the punch
		// is spent.
		if (other.tag == "brascollider") {
			stopcc = true;
			var sd0 = Instantiate (psdirt1, other.transform.position, Quaternion.identity) as GameObject;
			sd0.transform.parent = null;
			sd0.SetActive (true);
			(sd0.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play ();
		}
		if (check == true) {
			if (other.tag != this.gameObject.tag && other.gameObject.layer == 23 && (other.GetComponentInParent(typeof(movingplayer)) as movingplayer) != null) {
				movingplayer comp = (other.GetComponentInParent(typeof(movingplayer)) as movingplayer);
				// The direction from the puncher to the hit part is normalized, so the force
				// always equals speed, however far apart they are.
				if (stopcc == false) {
					
        if (poingsfx) poingsfx.Play();
					(comp.gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).velocity = new Vector3 (0, 0, 0);
					(comp.gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).AddForce (speed * (other.transform.position - movin.transform.position).normalized);
					GameObject sd = Instantiate (psdirt0, other.transform.position, Quaternion.identity) as GameObject;
					sd.transform.parent = null;
					sd.SetActive (true);
					(sd.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play ();
					// Parts without a SpriteRenderer still get knocked back but are not counted.
					if ((other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer)) {
						// A white part becomes red, gets a blood effect cloned from the hit
						// player's children and parented to it, and adds to that player's
						// deathcount.
						if ((other.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color == new Color(1, 1, 1, 1)) {
							var bloodPrefab = (comp.gameObject.GetComponentInChildren(typeof(blood)) as blood).gameObject;
							var bloodEffect = Instantiate (bloodPrefab, other.gameObject.transform.position, Quaternion.identity) as GameObject;
							(other.GetComponent(typeof(bx)) as bx).ps = bloodEffect;
							bloodEffect.transform.parent = other.gameObject.transform;
							(bloodEffect.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play ();
							comp.deathcount += 1;
							(other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = new Color(0.9f, 0, 0, 1);
							(other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material = sprite;
							(other.GetComponent(typeof(bx)) as bx).enabled = true;
						}
						// Because this comes after the white check, a blue part only turns white
						// on this contact; a later contact can then turn it red.
						if ((other.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color == new Color(0.26f, 0.5f, 1, 1)) {
							(other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = new Color(1, 1, 1, 1);
							(other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material = sprite;
						}
						// Grey parts also turn red and add a death, but use their own child
						// particle system instead of a cloned blood effect.
						if ((other.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color == new Color(0.8f, 0.8f, 0.8f, 1)) {
							(other.gameObject.GetComponentInParent(typeof(movingplayer)) as movingplayer).deathcount += 1;
							(other.gameObject.GetComponentInChildren(typeof(ParticleSystem)) as ParticleSystem).Play ();
							(other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = new Color(0.9f, 0, 0, 1);
							(other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material = sprite;
						}
						partsHit++;
					}
					// For example, the fourth counted part makes partsHit 4, which turns check
					// off; further contacts do nothing until the object is re-enabled.
					if (partsHit > 3) {
						check = false;
						partsHit = 0;
					}
				}
			}
		}
	}
	
	public virtual void  OnEnable ()
	{
		stopcc = false;
		check = true;
		partsHit = 0;
	}
}
