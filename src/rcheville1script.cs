/*
 * Tints this sprite at Start according to the tagbody of the movingplayer in its parents. Arm
 * parts (bras) get muted tints. Other parts get full colours, which are also copied to the start
 * colour of ps's particle system when che is true. A tag other than player1 to player4 leaves the
 * colour unchanged.
 */
using System;
using UnityEngine;
using Rewired;

[Serializable]
public class rcheville1script : MonoBehaviour
{
	public GameObject ps;
	public Color col;
/// <summary>
/// The constructor sets this to true, so new components tint the particle system by default.
/// </summary>
public bool che;
	public bool bras;
	
	public rcheville1script(){
		che = true;
	}
	
	public virtual void  Start (){
		string ownerTag = (GetComponentInParent(typeof(movingplayer)) as movingplayer).tagbody;
		// FOR ARM
		if (bras == true) {
			if (ownerTag == "player1") {
				col = new Color (0.73f, 0.37f, 0.37f, 1);
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = col;
			}
			if (ownerTag == "player2") {
				col = new Color (0.37f, 0.73f, 0.37f, 1);
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = col;
			}
			if (ownerTag == "player3") {
				col = new Color (0.37f, 0.37f, 0.73f, 1);
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = col;
			}
			if (ownerTag == "player4") {
				col = new Color (1f, 0.8f, 0.2f, 1);
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = col;
			}
		}
		else
		{
			if (ownerTag == "player1") {
				col = new Color (1, 0, 0, 1);
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = col;
				if(che==true)
					(ps.GetComponent(typeof(ParticleSystem)) as ParticleSystem).startColor = col;
			}
			if (ownerTag == "player2") {
				col = new Color (0, 1, 0, 1);
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = col;
				if(che==true)
					(ps.GetComponent(typeof(ParticleSystem)) as ParticleSystem).startColor = col;
			}
			if (ownerTag == "player3") {
				col = new Color (0, 0, 1, 1);
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = col;
				if(che==true)
					(ps.GetComponent(typeof(ParticleSystem)) as ParticleSystem).startColor = col;
			}
			if (ownerTag == "player4") {
				col = new Color (1, 1, 0, 1);
				(GetComponent(typeof(SpriteRenderer)) as SpriteRenderer).color = col;
				if(che==true)
					(ps.GetComponent(typeof(ParticleSystem)) as ParticleSystem).startColor = col;
			}
		}
	}
	
}
