/*
 * Handles an enemy's hit zone touching a player's colliders. Shield or sword parries knock spider
 * enemies back, and body contacts push the player, play sounds and effects, and move each body
 * part's sprite colour through a damage cycle. The trigger handler runs as a coroutine, and check
 * works as a cooldown: a parry or a damaging hit sets it false, and it turns true again only when
 * a later contact arrives while it is false and damagewait seconds pass. redParts counts parts
 * turned red and, with PlayerPrefs flags, lets the enemy lose health by spawning its damagerepost
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Rewired;
using UnityEngine.UI;

public class enemyDamageZone : MonoBehaviour {

	public AudioSource swordFxflesh;
	public AudioSource swordFxcol;
	public bool coolaudio;
	public GameObject shards;
	GameObject pp;
	public GameObject explosion2;
	public Material sprite;
	public bool check=true;
	public AudioSource Shieldsfx;
		
	/// <summary>
	/// Copied from the parent enemyScript in Start; when it is zero, body hits never start the
	/// cooldown.
	/// </summary>
	float damagewait;
	int redParts;

	
	/// <summary>
	/// Must run before any contact, since the handler reads damagewait and assigns sprite to struck
	/// parts; the material set in the inspector is replaced by the Resources asset named sprites.
	/// </summary>
	public virtual void Start (){
		damagewait=((enemyScript)GetComponentInParent(typeof(enemyScript))).damagew;
		sprite=((Material)(Resources.Load("sprites")));
		
	}
	
	/// <summary>
	/// Every branch first needs a movingplayer above the other collider, so contacts from anything
	/// else are ignored.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter2D ( Collider2D other  ){


		if((movingplayer)other.GetComponentInParent(typeof(movingplayer)))
		{
			if(check)
			{
				if((other.gameObject.layer==29) && (shieldscript)other.gameObject.GetComponentInParent(typeof( shieldscript)) && ((shieldscript)other.gameObject.GetComponentInParent(typeof(shieldscript))).parad)
				{
					Shieldsfx.Play();
					if((((enemyScript)GetComponentInParent(typeof(enemyScript))).spider)||
					   (((enemyScript)GetComponentInParent(typeof(enemyScript))).flyingspider))
					{
						check=false;
						// The direction runs from the player to this zone, so the enemy is pushed
						// away: a player at (0,0) and a zone at (3,4) give (0.6,0.8) and a force
						// of (6000,8000).
						Vector3 t = -((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject.transform.position + transform.position;
						Vector2 drib = new Vector2(t.x,t.y);
						drib=drib.normalized;
						((Rigidbody2D)((enemyScript)GetComponentInParent(typeof(enemyScript))).gameObject.GetComponent(typeof(Rigidbody2D))).AddForce(drib*10000);
					}
				}
				// Unlike the shield branch, a sword parry plays its sound and sets the cooldown
				// only when the enemy is a spider or flying spider.
				if(other.gameObject.layer==24 && (swordscript)other.gameObject.GetComponentInParent(typeof( swordscript)) && ((swordscript)other.gameObject.GetComponentInParent(typeof(swordscript))).parad)
					if((((enemyScript)GetComponentInParent(typeof(enemyScript))).spider)||
					   (((enemyScript)GetComponentInParent(typeof(enemyScript))).flyingspider))
					{
						Vector3 t = -((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject.transform.position + transform.position;
						Vector2 drib = new Vector2(t.x,t.y);
						drib=drib.normalized;
						((Rigidbody2D)((enemyScript)GetComponentInParent(typeof(enemyScript))).gameObject.GetComponent(typeof(Rigidbody2D))).AddForce(drib*10000);
						check=false;
						swordFxcol.Play();
					}
				
				if(other.gameObject.layer==23)
				{
					// On a body contact the player is pushed with force 800, directed from this
					// zone toward the player.
					if((movingplayer)other.GetComponentInParent(typeof(movingplayer)))
					{
						((movingplayer)other.GetComponentInParent(typeof(movingplayer))).vibre(0.2f);
						((Rigidbody2D)((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject.GetComponent(typeof(Rigidbody2D))).AddForce((Vector2)((((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject.transform.position-transform.position).normalized*800));
					}


					// redParts counts body parts turned red since the last back-damage; the repost check
					// only runs on the third contact, after redParts has reached 2, so the count must be
					// raised further down, after this check.
					if(redParts==2)
						if(PlayerPrefs.GetInt("repost")==1)
						{
							redParts=0;
							((GameObject)GameObject.Instantiate(((enemyScript)GetComponentInParent(typeof(enemyScript))).damagerepost,((enemyScript)GetComponentInParent(typeof(enemyScript))).damagerepost.transform.position,Quaternion.identity)).
								SetActive(true);
							((enemyScript)GetComponentInParent(typeof(enemyScript))).health=((enemyScript)GetComponentInParent(typeof(enemyScript))).health-1;
						}
					// The flesh sound is skipped while the parry sound plays, and coolaudio then
					// blocks it until resetaudio clears it.
					if(!swordFxcol.isPlaying)
						if(!coolaudio)
					{
						swordFxflesh.Play();
						coolaudio=true;
						StartCoroutine(resetaudio());
					}
					if((SpriteRenderer)other.GetComponent(typeof( SpriteRenderer)))
					{
						// This test sees the colour before it changes below, so a first hit on a
						// white, grey or (0.26,0.5,1,1) part starts the cooldown, while a part
						// already at (0.9,0,0,1) does not.
						if(damagewait!=0)
							if(((SpriteRenderer)other.GetComponent(typeof( SpriteRenderer))).color!=new Color(0.9f,0,0,1))
								check=false;
				
				
						// Parts at (0.26,0.5,1,1) get the shards effect and every other part gets
						// explosion2; the copy is detached so it stays where it spawned.
						if(((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color!=new Color(0.26f,0.5f,1,1))
							pp=((GameObject)GameObject.Instantiate(explosion2,other.transform.position,Quaternion.identity));
						else
							pp=((GameObject)GameObject.Instantiate(shards,other.transform.position,Quaternion.identity));
						pp.transform.parent=null;
						pp.SetActive(true);
						((ParticleSystem)pp.GetComponent(typeof(ParticleSystem))).Play();
						// The colour tests run in this order so that a part at (0.26,0.5,1,1)
						// becomes white on this contact and only turns red on a later one.
						if(((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color==new Color(1,1,1,1))
						{
							redParts++;
							// The blood effect is cloned from the one under the player, parented
							// to the struck part and stored in its bx component, which is then
							// enabled.
							GameObject bloodshed = ((blood)((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject.GetComponentInChildren(typeof(blood))).gameObject;
							var dupli = ((GameObject)GameObject.Instantiate(bloodshed,other.gameObject.transform.position,Quaternion.identity));
							((bx)other.GetComponent(typeof(bx))).ps = dupli;
							
	
							dupli.transform.parent=other.gameObject.transform;
							((ParticleSystem)dupli.GetComponent(typeof(ParticleSystem))).Play();
							((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount=((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount+1;

							((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).color= new Color(0.9f,0,0,1);
							((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).material= sprite;
							((bx)other.GetComponent(typeof(bx))).enabled= true;

						}
				
						if(((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color== new Color(0.26f,0.5f,1,1))
						{
							((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).color= new Color(1,1,1,1);
							((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).material= sprite;
							
							// With this flag set, restoring such a part costs the enemy one health
							// and clears redParts.
							if(PlayerPrefs.GetInt("damagingenemies")==1)
							{
								redParts=0;
								((GameObject)GameObject.Instantiate(((enemyScript)GetComponentInParent(typeof(enemyScript))).damagerepost,((enemyScript)GetComponentInParent(typeof(enemyScript))).damagerepost.transform.position,Quaternion.identity)).
									SetActive(true);
								((enemyScript)GetComponentInParent(typeof(enemyScript))).health=((enemyScript)GetComponentInParent(typeof(enemyScript))).health-1;
							}
						}
			
						if(((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color==new Color(0.8f,0.8f,0.8f,1))
						{
							// Grey parts play their own child particle system instead of a cloned
							// blood effect.
							redParts++;
							((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount=((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount+1;
							((ParticleSystem)other.gameObject.GetComponentInChildren(typeof(ParticleSystem))).Play();
							((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).color= new Color(0.9f,0,0,1);
							((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).material= sprite;
						}
					}
				
				}
			}
			else
			{
				// Only a contact that arrives while the cooldown is set re-arms it, after
				// damagewait seconds; that contact deals no damage.
				yield return new WaitForSeconds(damagewait);
				check=true;
			}
			
		}
	}
	/// <summary>
	/// Started after the flesh sound plays; it clears coolaudio after one second so the sound can
	/// play again.
	/// </summary>
	public virtual IEnumerator resetaudio (){
		yield return new WaitForSeconds(1);
		
		coolaudio=false;
	}
}
