/*
 * Short-lived hit object that ends in a particle burst. Start works as a timer that destroys it
 * after t seconds, and OnTriggerEnter2D ends it sooner on contact. Hitting a parrying shieldscript
 * or swordscript plays a clash sound, and in the sword case the owner's blade is also knocked free
 * as a physics copy. Hitting layer 23 hurts a movingplayer: it gets knockback and vibration, a
 * flesh sound limited by coolaudio, and a colour-coded damage step on the struck sprite. Each path
 * that ends the object detaches explosion first, so the effect outlives it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class bf : MonoBehaviour {

	public GameObject explosion;
	public GameObject explosion2;
	public float t;
	public float ssped;
	GameObject pp; 
	public AudioSource swordFxcol;
	public AudioSource swordFxflesh;
	public AudioSource Shieldsfx;
	public bool coolaudio;
	public GameObject shards;
	public Material sprite;

	IEnumerator Start () {
		// Loaded here so the damage branches can give it to struck sprites; it is null if
		// Resources holds no Material named sprites.
		sprite = Resources.Load("sprites") as Material;
		// t is the lifetime in seconds when nothing triggers first; a trigger hit ends the object
		// sooner through rencontre.
		yield return new WaitForSeconds (t);

				
				// Unparented so that destroying this object does not take the explosion with it.
				explosion.transform.parent = null;
				explosion.SetActive (true);
		(explosion.GetComponent (typeof(ParticleSystem)) as ParticleSystem).Play ();
		Destroy (gameObject);
	}
	
	
	void OnTriggerEnter2D(Collider2D other){
		// A layer 29 contact whose shieldscript parent has parad set gives only the clash sound
		// and burst, with no damage.
		if(other.gameObject.layer==29 &&(other.gameObject.GetComponentInParent(typeof(shieldscript)) as shieldscript).parad == true)
		{
			Shieldsfx.Play();
			StartCoroutine(rencontre());
			explosion.transform.parent = null;
			
			explosion.SetActive (true);
			(explosion.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play ();
		}
		else if(other.gameObject.layer==24 && other.gameObject.GetComponentInParent(typeof(swordscript)) && (other.gameObject.GetComponentInParent(typeof(swordscript)) as swordscript).parad == true)
		{
			swordFxcol.Play();
			explosion.transform.parent=null;
				StartCoroutine(rencontre());
			
			explosion.SetActive(true);
			(explosion.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play();
			movingplayer swordOwner = other.gameObject.GetComponentInParent(typeof(movingplayer)) as movingplayer;
			
			// The Animator is tested on swordOwner but the trigger goes to animobject's Animator.
			if(swordOwner.GetComponent(typeof(Animator)) as Animator)
				(swordOwner.animobject.GetComponent(typeof(Animator)) as Animator).SetTrigger( "throwing");
            // The held blade is hidden first, so the copy made from it below starts inactive and
            // has to be switched on explicitly.
            swordOwner.epee.SetActive(false);
			
					// The copy stands in for the knocked-away blade. Its repee colliders are
					// turned off, it is unparented and rescaled, and its repee Animator and
					// swordte object are enabled.
					GameObject g = Instantiate(swordOwner.epee, swordOwner.epee.transform.position, Quaternion.identity) as GameObject;
			(((g.GetComponent(typeof(swordscript)) as swordscript)).repee.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D).enabled=false;

			(((g.GetComponent(typeof(swordscript)) as swordscript)).repee.GetComponent(typeof(CircleCollider2D)) as CircleCollider2D).enabled=false;

			g.transform.parent = null;
			
			g.transform.localScale=new Vector3(1, 1,  0.2f);
						((g.GetComponent(typeof(swordscript)) as swordscript).repee.GetComponent(typeof(UnityEngine.Animator)) as Animator).enabled=true;	

			(((g.GetComponent(typeof(swordscript)) as swordscript)).swordte.GetComponent(typeof(swordtestingcolliders))).gameObject.SetActive(true);
				// Needed because the copy was instantiated from an object that was already
				// inactive.
				g.gameObject.SetActive(true);
			(g.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).gravityScale=1;
			(g.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).mass=0.2f;
					
			
			
			// Force points from this object to the copy and grows with their distance. With the
			// copy at (3,1) and this object at (1,1), the force is (2,0) scaled by ssped.
			Vector3 force = new Vector3( g.transform.position.x-transform.position.x ,g.transform.position.y- transform.position.y,0) ;
		(g.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).AddForce (force*ssped);
			
			
		}
		else if(other.gameObject.layer==23)
		{
		explosion.transform.parent=null;
			StartCoroutine(rencontre());
			(other.GetComponentInParent(typeof(movingplayer)) as movingplayer).vibre(0.2f);
			// Knockback of 800 along the unit direction from this object to the player root,
			// applied only if that root has a Rigidbody2D.
			if((other.GetComponentInParent(typeof(movingplayer)) as movingplayer).gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D)
				((other.GetComponentInParent(typeof(movingplayer)) as movingplayer).gameObject.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).AddForce((((other.GetComponentInParent(typeof(movingplayer)) as movingplayer).gameObject.transform.position-transform.position).normalized)*800);
				// The flesh sound is skipped while the clash sound plays, and coolaudio blocks
				// repeats until resetaudio clears it one second later.
				if(!swordFxcol.isPlaying && coolaudio==false)
				{
					swordFxflesh.Play();
				coolaudio=true;
				StartCoroutine(resetaudio());
				}

			explosion.SetActive(true);
			(explosion.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play ();

			// The struck part's colour is its damage state. A blue part (0.26, 0.5, 1) throws
			// shards and any other colour throws explosion2.
			if (other.GetComponent (typeof(SpriteRenderer)) as SpriteRenderer) {
				if ((other.GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).color != new Color (0.26f, 0.5f, 1f, 1f))
					pp = Instantiate (explosion2, other.transform.position, Quaternion.identity) as GameObject;
				else
					pp = Instantiate (shards, other.transform.position, Quaternion.identity) as GameObject;
				pp.transform.parent = null;
				pp.SetActive (true);
				(pp.GetComponent (typeof(ParticleSystem)) as ParticleSystem).Play ();

					// White parts bleed. The blood spit is created once per bx, parented to the
					// part and cached in bx.ps, then replayed on later hits. The part is added to
					// deathcount, turned red, given the loaded material, and its bx is enabled.
					if ((other.gameObject.GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).color == new Color (1f, 1f, 1f, 1f)) {
					
				GameObject bloodsp = (other.GetComponentInParent(typeof(movingplayer)) as movingplayer).bloodspit;

				GameObject bloodEffect = null;
				if((other.GetComponent(typeof(bx)) as bx).ps==null )
					{bloodEffect = Instantiate(bloodsp, other.gameObject.transform.position, Quaternion.identity) as GameObject;
				(other.GetComponent(typeof(bx)) as bx).ps=bloodEffect;
				bloodEffect.transform.parent = other.gameObject.transform;
				}	else
				bloodEffect = (other.GetComponent(typeof(bx)) as bx).ps;

				(bloodEffect.GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play();

					(other.gameObject.GetComponentInParent(typeof(movingplayer)) as movingplayer).deathcount= (other.gameObject.GetComponentInParent(typeof(movingplayer)) as movingplayer).deathcount+1;
					(other.GetComponent(typeof(SpriteRenderer)) as  SpriteRenderer).color = new Color(0.9f, 0f, 0f, 1f);
						(other.GetComponent(typeof(SpriteRenderer)) as  SpriteRenderer).material = sprite;
					(other.GetComponent(typeof(bx)) as bx).enabled=true;

				}
                // This runs after the white check, so a blue part only turns white on this hit and
                // bleeds on the next. Hit one gives shards and white; hit two gives explosion2,
                // blood and red.
                if ((other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color == new Color(0.26f, 0.5f, 1f, 1f))
                {
                    (other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = Color.white;
                    (other.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).material = sprite;
                }
                // Grey (0.8) parts are counted and turned red like white ones, but they replay the
                // existing bx.ps instead of creating one.
                if ((other.gameObject.GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color == new Color(.8f,.8f,.8f,1))
				{

					(other.gameObject.GetComponentInParent(typeof(movingplayer)) as movingplayer).deathcount= (other.gameObject.GetComponentInParent(typeof(movingplayer)) as movingplayer).deathcount+1;
					
					((((other.GetComponent(typeof(bx)) as bx).ps).GetComponent(typeof(ParticleSystem)) as ParticleSystem)).Play();
					
					(other.GetComponent(typeof(SpriteRenderer)) as  SpriteRenderer).color = new Color(0.9f, 0f, 0f, 1f);
					(other.GetComponent(typeof(SpriteRenderer)) as  SpriteRenderer).material = sprite;
				
				}
			}
		}
	}

	/// <summary>
	/// Common end of every trigger branch: the object lingers 0.05 s after contact, then is
	/// destroyed, with explosion already detached.
	/// </summary>
	IEnumerator rencontre(){
		
		yield return new WaitForSeconds (0.05f);
		
		Destroy (this.gameObject);
	}
	/// <summary>
	/// The reset only happens if this object still exists a second later, because its coroutines
	/// stop when it is destroyed.
	/// </summary>
	IEnumerator resetaudio(){
		yield return new WaitForSeconds (1);
		
		coolaudio=false;
	}
}
