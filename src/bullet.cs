/*
 * Handles a projectile or weapon hitbox striking a body part. It ignores colliders that share its
 * own tag. For counted hits it knocks back the struck player, credits damage to the shooter's
 * stats counter on the mastergame object, plays a rate-limited hit sound and spawns particle
 * effects. The struck part's sprite colour works as its state: each hit moves it along the tints
 * checked in order, and some of those steps raise the owner's deathcount. gunScript.Awake sets the
 * tag and playerparent on the templates before they are instantiated, and OnDisable clears the
 * per-use state so instances can be reused.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bullet : MonoBehaviour {

	public AudioSource swordFxflesh;
	public AudioSource swordFxcol;
	public bool limited;
	public int limit = 10;
	/// <summary>
	/// Counts hits that turned a white part red, and is compared against limit; it only rises when
	/// limited is set.
	/// </summary>
	private int hitCount;
	/// <summary>
	/// Sound lock: stays true for one second after a flesh sound, so a burst of quick hits plays
	/// the sound once.
	/// </summary>
	public bool coolaudio = false;
	public bool bulletephemere;
	public GameObject shards;
	[HideInInspector]public Vector3 initpos;
	private GameObject pp;
	public GameObject explosion2;
	public ParticleSystem pps;
	[HideInInspector]public float bulletspeed;
	/// <summary>
	/// Owner object; gunScript.Awake sets it to the shooter's movingplayer object, and campaign
	/// health penalties read its enemyScript.
	/// </summary>
	public GameObject playerparent;

	// Use this for initialization
	public virtual void Start () {
	
		initpos = transform.position;

	}
	public virtual void OnTriggerEnter2D (Collider2D other) {

		// Tags identify the owner, so a projectile never affects parts tagged the same as itself.
		if (other.gameObject.tag != gameObject.tag) {
			// Only layer 23 colliders count, and a limited projectile stops dealing hits once hitCount
			// reaches limit; hitCount only grows when limited is set.
			if (other.gameObject.layer == 23 && hitCount < limit) {

				if (other.GetComponentInParent<movingplayer>()) {
					other.GetComponentInParent<movingplayer>().vibre(0.2f);
					// The push goes to the player's root Rigidbody2D, pointing from the projectile
					// to the player at 800 units of force, but only when the struck collider
					// itself has a Rigidbody2D.
					if (other.GetComponent<Rigidbody2D>()) other.GetComponentInParent<movingplayer>().gameObject.GetComponent<Rigidbody2D>().AddForce((other.GetComponentInParent<movingplayer>().gameObject.transform.position - transform.position).normalized * 800);
				}	


					gamechooser mastergame = GameObject.Find ("mastergame").GetComponent <gamechooser>();
					// Only the counter matching this projectile's tag, player1 to player4, is
					// raised; any other tag credits no one.
					if (gameObject.tag == "player1") mastergame.statcounterplayer1.GetComponent<statscounter>().damagedealt = mastergame.statcounterplayer1.GetComponent<statscounter>().damagedealt + 1;
					if (gameObject.tag == "player2") mastergame.statcounterplayer2.GetComponent<statscounter>().damagedealt = mastergame.statcounterplayer2.GetComponent<statscounter>().damagedealt + 1;
					if (gameObject.tag == "player3") mastergame.statcounterplayer3.GetComponent<statscounter>().damagedealt = mastergame.statcounterplayer3.GetComponent<statscounter>().damagedealt + 1;
					if (gameObject.tag == "player4") mastergame.statcounterplayer4.GetComponent<statscounter>().damagedealt = mastergame.statcounterplayer4.GetComponent<statscounter>().damagedealt + 1;
					// In campaign with the repost preference at 1, each counted hit spawns the
					// owner's damagerepost effect and takes one point from the owner's enemyScript
					// health.
					if (mastergame.gametype == "campaign" && PlayerPrefs.GetInt("repost") == 1) if (playerparent) if (playerparent.GetComponent<enemyScript>()) {
					Instantiate (playerparent.GetComponent<enemyScript>().damagerepost, playerparent.GetComponent<enemyScript>().damagerepost.transform.position, Quaternion.identity).SetActive(true);
					playerparent.GetComponent<enemyScript>().health = playerparent.GetComponent<enemyScript>().health - 1;
				}
				if (other.GetComponentInParent<movingplayer>()) other.GetComponentInParent<movingplayer>().lasttouchedobject = gameObject.tag;

				// The flesh sound plays only when the collision sound is silent and the lock is
				// open; resetaudio reopens the lock.
				if(!swordFxcol.isPlaying && !coolaudio ){
					swordFxflesh.Play();
					coolaudio = true;
					StartCoroutine(resetaudio());
				}
				
					if (other.GetComponent<SpriteRenderer>()) {

						// A part tinted (0.26, 0.5, 1) gets the shards effect and any other tint
						// gets explosion2; the instance is unparented so it outlives this
						// projectile.
						if (other.GetComponent<SpriteRenderer>().color != new Color (0.26f, 0.5f, 1f, 1f))
							pp = Instantiate (explosion2, other.transform.position, Quaternion.identity);
						else
							pp = Instantiate (shards, other.transform.position, Quaternion.identity);
						
						pp.transform.parent = null;
						pp.SetActive (true);
						pp.GetComponent<ParticleSystem> ().Play ();			

						// A white part turns red (0.9, 0, 0), raises deathcount and plays blood;
						// bx caches the blood instance in ps, so later hits replay it instead of
						// spawning another.
						if (other.GetComponent<SpriteRenderer> ().color == new Color (1, 1, 1, 1)) {

							GameObject bloodPrefab = other.GetComponentInParent<movingplayer> ().bloodspit;
					
							GameObject bloodEffect = null;
							if (other.GetComponent<bx> ().ps == null) {
								bloodEffect = Instantiate (bloodPrefab, other.gameObject.transform.position, Quaternion.identity);
								other.GetComponent<bx> ().ps = bloodEffect;
								bloodEffect.transform.parent = other.gameObject.transform;
							} else {
								bloodEffect = other.GetComponent<bx> ().ps;
							}
							bloodEffect.GetComponent<ParticleSystem> ().Play ();
							other.gameObject.GetComponentInParent<movingplayer> ().deathcount = other.gameObject.GetComponentInParent<movingplayer> ().deathcount + 1;
							other.GetComponent<SpriteRenderer> ().color = new Color (0.9f, 0f, 0f, 1f);
							if (limited)
								hitCount = hitCount + 1;
							other.GetComponent<bx> ().enabled = true;

						}

						// This runs after the white branch, so a (0.26, 0.5, 1) part only drops to
						// white on this hit and the next hit turns it red; in campaign with
						// damagingenemies at 1, the owner also loses one health.
						if (other.GetComponent<SpriteRenderer> ().color == new Color (0.26f, 0.5f, 1f, 1f)) {
							other.GetComponent<SpriteRenderer> ().color = new Color (1f, 1f, 1f, 1f);


							if (mastergame.gametype == "campaign" && PlayerPrefs.GetInt("damagingenemies") == 1) if (playerparent) if (playerparent.GetComponent<enemyScript>()) {
								Instantiate (playerparent.GetComponent<enemyScript>().damagerepost, playerparent.GetComponent<enemyScript>().damagerepost.transform.position, Quaternion.identity).SetActive(true);
								playerparent.GetComponent<enemyScript>().health = playerparent.GetComponent<enemyScript>().health - 1;
							}
						}

						// A grey (0.8) part also goes red and raises deathcount, but it replays
						// the first child that carries a blood component instead of spawning an
						// effect.
						if (other.GetComponent<SpriteRenderer> ().color == new Color (0.8f, 0.8f, 0.8f, 1f)) {
							
							other.gameObject.GetComponentInParent<movingplayer> ().deathcount = other.gameObject.GetComponentInParent<movingplayer> ().deathcount + 1;
							int childCount = other.transform.childCount;
							for (int i = 0; i < childCount; i++) {
								if (other.transform.GetChild (i).GetComponent<blood>())	{
								other.transform.GetChild (i).GetComponent<ParticleSystem>().Play ();		
									break;		
								}
							}
						
							other.GetComponent<SpriteRenderer> ().color = new Color (0.9f, 0f, 0f, 1f);

						

						}


					
					}
					// bulletephemere projectiles are destroyed after their first counted hit,
					// whatever the collider's sprite.
					if (bulletephemere)	Destroy (gameObject);



			}
		}

		// This runs on every trigger, counted or not, so an Enemy-tagged projectile that has used
		// up its limit is removed at its next contact.
		if (hitCount >= limit && gameObject.tag == "Enemy") {
			Destroy (gameObject);
		}
	}

	public virtual void OnDisable(){
		// Resets the hit count and the sound lock (disabling stops resetaudio) so a pooled
		// projectile starts fresh when re-enabled.
		hitCount = 0;
		coolaudio = false;
	}

	/// <summary>
	/// Reopens the sound lock one second after it was closed.
	/// </summary>
	public virtual IEnumerator resetaudio(){
		yield return new WaitForSeconds(1);
		coolaudio = false;

	}
}
