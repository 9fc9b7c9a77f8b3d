/*
 * Handles hits to an enemy part that sits under an Animator. A trigger from layer 24 counts when
 * it comes from a sword, punch or player, or from a bullet whose playerparent has movingplayer.
 * Each hit sets the enemyScript's lasthit, lowers its health by 1 and spawns detached, playing
 * copies of the destroypso effects. It also shrinks the animated object's z scale by sizedest,
 * destroying that object once the scale would reach zero or below.
 */
using UnityEngine;

[System.Serializable]
public class destroyTentac : MonoBehaviour {
	public GameObject[] destroypso;
	[Range(0,10f)]
	[Tooltip("the size it reduces after each attack until destruction")]
	public float sizedest = 1f;
	public virtual void OnTriggerEnter2D(Collider2D other) {
		if (other.gameObject.layer == 24) {
			// The nearest parent Animator's object is both what shrinks and what is destroyed.
			Transform animatedtransform = ((Animator)GetComponentInParent(typeof(Animator))).gameObject.transform;
			GameObject destroypsofinal = null;
			// lasthit comes from the sword's playerparent or the player object itself.
			if(other.GetComponentInParent(typeof(swordscript)) || other.GetComponentInParent(typeof(poingscript)) || other.GetComponentInParent(typeof(movingplayer))){
				if(other.GetComponentInParent(typeof(swordscript)))
					((enemyScript)this.GetComponentInParent(typeof(enemyScript))).lasthit = ((swordscript)other.GetComponentInParent(typeof(swordscript))).playerparent;
				else if(other.GetComponentInParent(typeof(movingplayer)))
					((enemyScript)this.GetComponentInParent(typeof(enemyScript))).lasthit = ((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject;
				else if(other.GetComponentInParent(typeof(bullet)))
					((enemyScript)this.GetComponentInParent(typeof(enemyScript))).lasthit = ((bullet)other.GetComponentInParent(typeof(bullet))).playerparent;
				((enemyScript)this.GetComponentInParent(typeof(enemyScript))).health = ((enemyScript)this.GetComponentInParent(typeof(enemyScript))).health - 1;
				if(animatedtransform.localScale.z - sizedest <= 0){
					foreach(GameObject g in destroypso){
						// Each copy takes its template's current position and rotation, then is
						// unparented so it outlives the destroyed object.
						destroypsofinal = (GameObject)Instantiate(g,g.gameObject.transform.position,g.transform.rotation);
						destroypsofinal.transform.parent = null;
						destroypsofinal.SetActive(true);
						((ParticleSystem)destroypsofinal.GetComponent(typeof(ParticleSystem))).Play();
					}
						Destroy(((Animator)GetComponentInParent(typeof(Animator))).gameObject);
				}else{
					foreach(GameObject g in destroypso){
						destroypsofinal = (GameObject)Instantiate(g,g.gameObject.transform.position,g.transform.rotation);
						destroypsofinal.transform.parent = null;
						destroypsofinal.SetActive(true);
						((ParticleSystem)destroypsofinal.GetComponent(typeof(ParticleSystem))).Play();
					}
					animatedtransform.localScale = new Vector3(animatedtransform.localScale.x, animatedtransform.localScale.y, animatedtransform.localScale.z - sizedest);
				}
			}
			else if(other.GetComponentInParent(typeof(bullet))){
				if(((bullet)other.GetComponentInParent(typeof(bullet))).playerparent != null){
					if(((bullet)other.GetComponentInParent(typeof(bullet))).playerparent.GetComponent(typeof(movingplayer))){
						((enemyScript)this.GetComponentInParent(typeof(enemyScript))).lasthit = ((bullet)other.GetComponentInParent(typeof(bullet))).playerparent;
						((enemyScript)this.GetComponentInParent(typeof(enemyScript))).health = ((enemyScript)this.GetComponentInParent(typeof(enemyScript))).health - 1;
						if(animatedtransform.localScale.z  - sizedest <= 0){
							foreach(GameObject g in destroypso){
								destroypsofinal = (GameObject)Instantiate(g,g.gameObject.transform.position,g.transform.rotation);
								destroypsofinal.transform.parent = null;
								destroypsofinal.SetActive(true);
								((ParticleSystem)destroypsofinal.GetComponent(typeof(ParticleSystem))).Play();
							}						
							Destroy(((Animator)GetComponentInParent(typeof(Animator))).gameObject);
						}else{
							// This branch spawns only the first three destroypso entries, so the
							// array needs at least three when a player's bullet hits.
							for(int i = 0; i <= 2; i++){
								destroypsofinal = (GameObject)Instantiate(destroypso[i],destroypso[i].gameObject.transform.position,destroypso[i].transform.rotation);
								destroypsofinal.transform.parent = null;
								destroypsofinal.SetActive(true);
								((ParticleSystem)destroypsofinal.GetComponent(typeof(ParticleSystem))).Play();
							}
							animatedtransform.localScale = new Vector3(animatedtransform.localScale.x, animatedtransform.localScale.y, animatedtransform.localScale.z - sizedest);
						}
					}
				}
			}
		}
	}
}
