/*
 * Short-lived hit object that strikes player hitboxes on layer 23 whose tag differs from its own.
 * OnEnable restarts a half-second lifetime. Each trigger contact pushes the struck player away,
 * credits damage to the owner's stats, plays a throttled sound and spawns particles. Sprite colour
 * acts as hitbox state: blue turns white, while white or grey turns red and adds a death. After
 * eight counted hits, or when the lifetime ends, the object disables itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class throwgunscript : MonoBehaviour {

	public AudioSource swordFxflesh;
	public AudioSource swordFxcol;

	public bool coolaudio;

	public GameObject shards;
	private GameObject pp;
	public GameObject explosion2;
	public ParticleSystem pps;
	private int limit;
	
	public virtual void OnEnable () {

		// Reset here because the object is disabled rather than destroyed, which also stops a
		// pending resetaudio. Re-enabling starts fresh with a new half-second lifetime.
		limit=0;
		coolaudio=false;
		pps.Play ();
		StartCoroutine (wait());
		}

	/// <summary>
	/// Disables the object after half a second, whether or not it hit anything.
	/// </summary>
	public virtual IEnumerator wait () {
		yield return new WaitForSeconds(0.5f);
			this.gameObject.SetActive (false);
		}

	public virtual void Update () {
		// The trigger guard below also stops hits past eight, so this only hides the object on the
		// next frame.
		if (limit>7)
		this.gameObject.SetActive (false);
		}

	public virtual void OnTriggerEnter2D ( Collider2D other  ){
		if (other.gameObject.tag!=this.gameObject.tag&&other.gameObject.layer==23&&limit<8){

			if (other.GetComponentInParent<movingplayer> ()) {
				// Push direction runs from this object to the player root and is scaled to
				// magnitude 5000.
				other.GetComponentInParent<movingplayer> ().vibre (0.2f);
				((Rigidbody2D)other.GetComponentInParent<movingplayer>().gameObject.GetComponent(typeof(Rigidbody2D))).AddForce((other.GetComponentInParent<movingplayer>().gameObject.transform.position-this.transform.position).normalized*5000);
			}
	gamechooser master = (gamechooser)GameObject.Find("mastergame").GetComponent(typeof(gamechooser));
			// The owner's tag selects which player's stats counter gets the damage credit.
			if(this.gameObject.tag=="player1")((statscounter)master.statcounterplayer1.GetComponent(typeof(statscounter))).damagedealt+=1;
			if(this.gameObject.tag=="player2")((statscounter)master.statcounterplayer2.GetComponent(typeof(statscounter))).damagedealt+=1;
			if(this.gameObject.tag=="player3")((statscounter)master.statcounterplayer3.GetComponent(typeof(statscounter))).damagedealt+=1;
			if(this.gameObject.tag=="player4")((statscounter)master.statcounterplayer4.GetComponent(typeof(statscounter))).damagedealt+=1;
			
			if (other.GetComponentInParent<movingplayer> ())((movingplayer)other.GetComponentInParent(typeof(movingplayer))).lasttouchedobject=this.gameObject.tag;
			
			// Flesh sound plays only if the collision sound is silent and no flesh sound started
			// in the last second.
			if(!swordFxcol.isPlaying&&!coolaudio){
				swordFxflesh.Play ();
				coolaudio=true;
				StartCoroutine(resetaudio());
			}
			
			if(other.GetComponent<SpriteRenderer>()){
				// The effect is chosen from the colour before this hit changes it, so blue
				// hitboxes get shards.
				if(((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color!=new Color(0.26f,0.5f,1,1))
					pp= (GameObject)GameObject.Instantiate (explosion2,other.transform.position,Quaternion.identity);
				else
					pp= (GameObject)GameObject.Instantiate (shards,other.transform.position,Quaternion.identity);
				
				pp.transform.parent=null;
				pp.SetActive (true);
				((ParticleSystem)pp.GetComponent(typeof(ParticleSystem))).Play();
				
				// White hitbox: attach blood from the player's blood child, count a death, turn
				// red and enable bx.
				if(((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color == new Color(1,1,1,1)){
					
					GameObject bloodPrefab= ((blood)((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject.GetComponentInChildren(typeof(blood))).gameObject;
					GameObject ps =(GameObject)GameObject.Instantiate(bloodPrefab,other.gameObject.transform.position,Quaternion.identity);
					((bx)other.GetComponent(typeof(bx))).ps =ps;
					ps.transform.parent=other.gameObject.transform;
					((ParticleSystem)ps.GetComponent(typeof(ParticleSystem))).Play();
					((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount+=1;
					((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).color = new Color(0.9f,0f,0f,1);
					((bx)other.GetComponent(typeof(bx))).enabled = true;
				}
				
				// This runs after the white check, so a blue hitbox only becomes white here and
				// can die on a later hit.
				if(((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color == new Color(0.26f,0.5f,1,1))
					((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).color = new Color(1,1,1,1);
				
				if(((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color == new Color(0.8f,0.8f,0.8f,1)){
					((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount+=1;
					((ParticleSystem)other.gameObject.GetComponentInChildren(typeof(ParticleSystem))).Play();
					((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).color = new Color(0.9f,0f,0f,1);
				}
				
				// Only contacts with a SpriteRenderer count toward the eight-hit limit.
				limit++;
			}
		}
	}

	public virtual IEnumerator resetaudio (){
		yield return new WaitForSeconds(1);
		coolaudio = false;
	}
}
