/*
 * Reacts when a thrown weapon's trigger touches ground, wall, roof, objects on layers 24 or 29, or
 * another weapon's trigger. It plays a sound, then reads per-game-type PlayerPrefs flags to choose
 * one reaction: send the weapon back toward where it was when enabled, bounce it off the surface
 * up to three times, or switch the trigger off. The reactions share the check, hitGuard and
 * bounceCount fields, and they set the revient flag on the parent swordscript. The weapon root is
 * the collider's parent's parent and carries the Rigidbody2D.
 */
using UnityEngine;
using System.Collections;

public class swordtestingcolliders : MonoBehaviour {
    public bool collidingwithlevel;
    public AudioSource sound;
	/// <summary>
	/// World position of the weapon root when this component was enabled; boomerang aims back at
	/// it.
	/// </summary>
	private Vector3 initpos;
    /// <summary>
    /// Once true, the next reaction coroutine goes to its else branch and deactivates the trigger
    /// instead of moving the weapon.
    /// </summary>
    private bool check;
    private bool hitGuard;
    /// <summary>
    /// Counts bounces; when it reaches 3, check is set and the next contact ends the bounce chain.
    /// </summary>
    private int bounceCount;
	private gamechooser master;
	private Collider2D hitCollider;
	public ParticleSystem ps;



    public virtual void OnEnable() {
		// The game type read here becomes part of the PlayerPrefs keys below.
		master = (gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser));
		// Recorded on each enable, so every throw returns to its own start point.
		initpos = transform.parent.transform.parent.transform.position;
		StartCoroutine(startr ());
    }
    public virtual void OnTriggerEnter2D(Collider2D other) {
		// Touching another object that has this component also counts as a hit, so two weapons
		// that meet both react.
		if (other.gameObject.tag == "Ground" || other.gameObject.tag == "Wall" || other.gameObject.tag == "Roof" || other.gameObject.layer == 24 || other.gameObject.layer == 29 || other.gameObject.GetComponent(typeof(swordtestingcolliders))) {
			sound.Play ();
			// The key is the flag name plus the game type; for "campaign" it reads
			// "boomerangswordcampaign". Boomerang wins when both flags are 1.
			if (PlayerPrefs.GetInt ("boomerangsword" + master.gametype) == 1) {
				// hitGuard is true for 0.1 s after a reaction starts, so several trigger contacts in
				// one hit start only one coroutine.
				if(!hitGuard)StartCoroutine (boomerang ());
			} else if (PlayerPrefs.GetInt ("bounces" + master.gametype) == 1) {
				if (!hitGuard) {
					// Stored because bounce reads this collider's tag to choose which axis to
					// reflect.
					hitCollider=other;
					StartCoroutine (bounce ());
				}
			} else {
                // Weapon against weapon with neither flag set: the other weapon is marked as hit
                // and switched off, then this one is switched off by the lines below.
                if (other.gameObject.GetComponent(typeof(swordtestingcolliders))) {
					if((swordscript)other.gameObject.GetComponentInParent(typeof(swordscript))) ((swordscript)other.gameObject.GetComponentInParent(typeof(swordscript))).revient=false;
					(other.gameObject.GetComponent(typeof(swordtestingcolliders)) as swordtestingcolliders).collidingwithlevel=true;
                    other.gameObject.SetActive(false);
					ps.Play();
                } else if ((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript)) && other.gameObject.isStatic)((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript))).lastcol=other.transform;
				if((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript))) ((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript))).revient=false;
				this.collidingwithlevel = true;
				this.gameObject.SetActive(false);
			}

        }
    }
		


    /// <summary>
    /// Reflects the weapon's velocity and pushes it away again, with gravity off for 0.6 s so the
    /// rebound travels straight.
    /// </summary>
    public virtual IEnumerator bounce() {
		
        if (!check) {
            hitGuard = true;
            bounceCount += 1;
            if((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript))) ((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript))).revient = true;
            StartCoroutine(checker());
			GameObject weaponRoot = transform.parent.transform.parent.gameObject;
            // The incoming velocity is read before it is zeroed, because the reflection is built
            // from it.
            Vector2 initdir = (weaponRoot.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).velocity;
            (weaponRoot.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).velocity = new Vector3(0, 0, 0);
            (weaponRoot.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).gravityScale = 0;
            var dir = new Vector2();
            // Default rule flips the larger axis; velocity (3, -1) has |x| > |y|, so dir = (-3,
            // -1) normalized, about (-0.95, -0.32).
            if (Mathf.Abs(initdir.x) > Mathf.Abs(initdir.y)) dir = new Vector2(-initdir.x, initdir.y).normalized; else dir = new Vector2(initdir.x, -initdir.y).normalized;
            // Surface tags override the default: Ground and Roof flip y and Wall flips x, so only
            // layer or weapon hits use the larger-axis rule.
            if (hitCollider.gameObject.tag == "Ground") dir = new Vector2(initdir.x, -initdir.y).normalized; else if (hitCollider.gameObject.tag == "Wall") dir = new Vector2(-initdir.x, initdir.y).normalized; else if (hitCollider.gameObject.tag == "Roof") dir = new Vector2(initdir.x, -initdir.y).normalized;
			if ((transform.parent.transform.parent.gameObject).name == "lance(Clone)") {
				// Atan2 gives radians and 57.29578 turns them into degrees; the +90 aligns the
				// lance with dir. For dir (1, 0) the angle is 90.
				var angle = Mathf.Atan2 (dir.y, dir.x) * 57.29578f + 90;
				transform.parent.transform.parent.transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
			}
			(weaponRoot.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).AddForce(dir * 400.0f);
			// On the third bounce, check is set before the wait, so a contact during the wait
			// already takes the deactivate branch.
			if (bounceCount >= 3)check = true;
            yield return new WaitForSeconds(0.6f);
            // The weapon may be destroyed during the wait, so weaponRoot is checked before restoring
            // gravity.
            if (weaponRoot) (weaponRoot.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).gravityScale = 1;
			if (bounceCount >= 3)check = true;
		} else {
			this.collidingwithlevel = true;
            ((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript))).revient = false;
            this.gameObject.SetActive(false);

        }
    }
    /// <summary>
    /// Sends the weapon once toward initpos with gravity off for 0.6 s; later contacts deactivate
    /// the trigger.
    /// </summary>
    public virtual IEnumerator boomerang() {
		
        if (!check) {
            hitGuard = true;
            ((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript))).revient = true;
            StartCoroutine(checker());
			GameObject weaponRoot = transform.parent.transform.parent.gameObject;
            (weaponRoot.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).velocity = new Vector3(0, 0, 0);
            // Unit vector from the root's current position back to its start point. The Vector3 is
            // passed to AddForce as a 2D vector, so z is dropped.
            var dir = (initpos - weaponRoot.transform.position).normalized;
            (weaponRoot.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).gravityScale = 0;
			if ((transform.parent.transform.parent.gameObject).name == "lance(Clone)") {
				var angle = Mathf.Atan2 (dir.y, dir.x) * 57.29578f + 90;
				transform.parent.transform.parent.transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
			}
            (weaponRoot.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).AddForce(dir * 500.0f);
            // Set right away, so only a single return trip can happen per enable.
            check = true;
            yield return new WaitForSeconds(0.6f);
            if(weaponRoot)(weaponRoot.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).gravityScale = 1;
        
		} else {
			this.collidingwithlevel = true;
            ((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript))).revient = false;
            this.gameObject.SetActive(false);

        }
        check = true;
    }
	/// <summary>
	/// Clears hitGuard 0.1 s after a reaction starts, which opens the trigger to the next hit.
	/// </summary>
	public virtual IEnumerator checker() {
		yield return new WaitForSeconds (0.1f);
		hitGuard = false;
	}
	/// <summary>
	/// Half a second after enabling, marks the parent swordscript's revient as true, if there is
	/// one.
	/// </summary>
	public virtual IEnumerator startr() {
		yield return new WaitForSeconds (0.5f);
		if((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript)))((swordscript)this.gameObject.GetComponentInParent(typeof(swordscript))).revient=true;
	}
}
