/*
 * Each frame this aims a child object along a direction, as long as the parent movingplayer is not
 * climbing. The direction comes from the parent's target (AI), or from the Rewired look axes, with
 * the parent's move vector as the fallback. It is mirrored by the facing scale of playerobject.
 * Exact axis values snap to fixed angles, and diagonals use an arctangent angle. Rotation is eased
 * with Slerp, and leftward aim is shown by flipping the x scale.
 */
using UnityEngine;

[System.Serializable]

public class swordrotate : MonoBehaviour {

	public int playerId;
	public Vector2 moveVector;
	public Vector2 rotateVector;
	public float tangente;
	public Quaternion target;

	public Rewired.Player player;
	public Transform myTransform;
	public float rspeed;
	public GameObject playerobject;
	public float vertical;
	public float horizontal;
	public float scaleX;
	movingplayer parentmov;

	bool canseeall;

	public void Awake(){

		// Every Update reads parentmov, so a movingplayer must exist on this object or one of its
		// parents.
		parentmov = (movingplayer)GetComponentInParent (typeof(movingplayer));
		
		// The starting x scale is kept so later steps can restore it or its negative.
		scaleX = transform.localScale.x;
		playerId=parentmov.playerId;
		player = Rewired.ReInput.players.GetPlayer (playerId);
	} 
	public void Update(){


		if (parentmov.climbanim == false) {

			// Facing is compared exactly with 1 and -1; any other scale leaves vertical and
			// horizontal at last frame's values.
			float facing = playerobject.transform.localScale.x;
		
			if (parentmov.AI == true) {
				// With no target, rotateVector keeps its previous value.
				if(parentmov.target!=null)
				rotateVector = (parentmov.target.position - transform.position);
			} else {
				rotateVector.x= player.GetAxis("lookX");
				rotateVector.y= player.GetAxis("lookY");
				
			}
			moveVector=parentmov.moveVector;

			// Against a wall, the move vector is used only when x is exactly 1, -1 or 0.
			if(parentmov.collidewall==true)
			if (moveVector.x == 1 || moveVector.x == -1 || (moveVector.x == 0 && moveVector.x == 0)) {
					if (facing == 1) {
						vertical = moveVector.y;
						horizontal = moveVector.x;
					}
					if (facing == -1) {
						vertical = moveVector.y;
						horizontal = -moveVector.x;
					}
			}
	

			if(parentmov.collidewall==false){
				if (facing == 1) {
					vertical = moveVector.y;
					horizontal = moveVector.x;
				}
				if (facing == -1) {
					vertical = moveVector.y;
					horizontal = -moveVector.x;
				}
			}



		// Any nonzero look or target direction overrides the move vector, and canseeall records
		// this for the ground check below.
		if (rotateVector.x !=0|| rotateVector.y!=0) {
				canseeall=true;

				if (facing == 1) {
					vertical = rotateVector.y;
					horizontal = rotateVector.x;
				}
				if (facing == -1) {
					vertical = rotateVector.y;
					horizontal = -rotateVector.x;
				}

			} else
				canseeall=false;

				
				// These checks compare exactly, so analog values in between fall through to the
				// arctangent branches.
				if (vertical == 0 && horizontal == 1) 
					myTransform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, 0), Time.deltaTime * rspeed);
				if (vertical == 0 && horizontal == 0)
					myTransform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, 0), Time.deltaTime * rspeed);
					


				if (vertical == 0 && horizontal == 0) {
					
					var vect = transform.localScale;
					vect.x = scaleX;
					transform.localScale = vect;
					
					
				}
				if (vertical == 0 && horizontal >= 0) {
					
					var vect = transform.localScale;
					vect.x = scaleX;
					transform.localScale = vect;
				}
				if (vertical == 0 && horizontal < 0) {
					
					var vect = transform.localScale;
					vect.x = -scaleX;
					transform.localScale = vect;
				}
				
				if (vertical == 1 && horizontal == 0)
					myTransform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, 90), Time.deltaTime * rspeed);

					// Aiming straight down needs the player to touch neither ground nor wall.
					if(parentmov.collideground==false && parentmov.collidewall==false)
				if (vertical == -1 && horizontal == 0)
					myTransform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, 270), Time.deltaTime * rspeed);

				// On the ground, holding down without look input levels the object; zeroing
				// horizontal stops both scale flips below.
				if (parentmov.collideground == true && vertical < -0.7f && canseeall == false) {
					myTransform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.Euler (0, 0, 0), Time.deltaTime * rspeed);
					horizontal = 0;
				}


					if (vertical > 0 && horizontal > 0) {
						tangente = Mathf.Atan (vertical / horizontal);
						// 57 approximates degrees per radian, so vertical 1 and horizontal 1 give
						// about 0.785 rad, which is about 44.8 degrees.
						target = Quaternion.Euler (0, 0, tangente * 57f);
						myTransform.rotation = Quaternion.Slerp (transform.rotation, target, Time.deltaTime * rspeed);
					}

					if (vertical < 0 && horizontal > 0) {
						tangente = Mathf.Atan (-vertical / horizontal);
						// The angle is mirrored below zero, so vertical -1 and horizontal 1 give
						// about -44.8 degrees.
						target = Quaternion.Euler (0, 0, -tangente * 57f);
						myTransform.rotation = Quaternion.Slerp (transform.rotation, target, Time.deltaTime * rspeed);
					}	
				

					if (horizontal < 0 && transform.localScale.x > 0) {
						var vect = transform.localScale;
						vect.x = transform.localScale.x * -1;
						transform.localScale = vect;
						// This zeroes the quaternion's z component directly, not an Euler angle.
						var quats = transform.localRotation;
						quats.z = 0;
						transform.localRotation = quats;
				}
				if (horizontal > 0 && transform.localScale.x < 0) {
					var vect = transform.localScale;
					vect.x = transform.localScale.x * -1;
					transform.localScale = vect;
				}
		}
	}
	public void OnDisable(){

		var vect = transform.localScale;
		// Scale is reset to a fixed 0.6, not to the stored scaleX.
		vect.x = 0.6f;
		transform.localScale = vect;
		var quats = transform.localRotation;
		quats.z = 0;
		transform.localRotation = quats;

	}

}
