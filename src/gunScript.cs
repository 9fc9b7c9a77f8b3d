/*
 * Fires projectiles at the newpos target. Awake stamps the owner's tag and object onto both ball
 * templates, and each OnEnable launches one copy. LaunchCast bends an edge collider to where a
 * raycast toward newpos lands.
 */
using UnityEngine;


[System.Serializable]
public class gunScript : MonoBehaviour {
	public Transform newpos;
	public EdgeCollider2D col;


	public GameObject ball;
	public GameObject ball2;
	public ParticleSystem ps;
	public Transform ff;
	// Use this for initialization
	public virtual void Awake () {
		
		if (GetComponentInParent<movingplayer>()) {
			// Giving the templates the owner's tagbody makes bullet skip the shooter's own parts
			// and credit the right stats counter.
			ball.tag = GetComponentInParent<movingplayer>().tagbody;
			ball2.tag = GetComponentInParent<movingplayer>().tagbody;
			ball.GetComponent<bullet>().playerparent = GetComponentInParent<movingplayer>().gameObject;
			ball2.GetComponent<bullet>().playerparent = GetComponentInParent<movingplayer>().gameObject;
		}
	}
	
	public virtual void OnEnable () {

		launchball ();

	}

	public virtual void launchball(){
		// Read on every launch, so the shot type follows the player's current size.
		bool big = GetComponentInParent<movingplayer> ().big;
		float forceFactor = 1;
		GameObject bal = null;
		if(!big){
			bal = Instantiate (ball, ball.transform.position, Quaternion.identity);
		}
		else{
			bal = Instantiate (ball2, ball2.transform.position, Quaternion.identity);
			// Big shots use ball2 with 0.7 of the force: 300 × 0.7 = 210.
			forceFactor = 0.7f;
		}
		bal.SetActive (true);
		ps.Play ();



		Vector3 targetDir = (newpos.position - bal.transform.position).normalized;
		//target ang
		float rotz  = Mathf.Atan2(targetDir.y, targetDir.x) * Mathf.Rad2Deg;

		// The +90 offsets the sprite: a target straight right gives rotz 0 and a 90° rotation, and
		// a target straight up gives 180°.
		bal.transform.rotation = Quaternion.AngleAxis (rotz+90, Vector3.forward);

		bal.GetComponent<Rigidbody2D> ().AddForce ((((newpos.position - bal.transform.position).normalized)*300)*forceFactor);

	}
	public virtual void LaunchCast(){
		// Casts toward newpos on the default raycast layers.
		RaycastHit2D hit = Physics2D.Raycast (new Vector2(transform.position.x,transform.position.y), new Vector2(newpos.position.x - transform.position.x, newpos.position.y - transform.position.y), 25f);
		Vector2 hitPos = hit.point;

	


		// points hands out a copy in the collider's own space, so the hit goes back converted.
		Vector2[] points = col.points;
		// Only the third point moves, so the edge collider needs at least three points.
		points[2] = col.transform.InverseTransformPoint(hitPos);
		col.points = points;

	}
}
