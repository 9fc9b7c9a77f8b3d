/*
 * Tracks which of four players stand inside a domination zone and who owns it, and awards points
 * on the shared gamechooser. Trigger callbacks fill the players slots, count recounts them into i
 * every 0.3 seconds, and Update enables changeColorDomin only when exactly one player is inside
 * and is not the owner. check runs every 0.5 seconds and adds points to the owner, or to a pool
 * while the zone is unowned.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class dominationScript : MonoBehaviour{

	/// <summary>
	/// Tag of the player most recently reported inside the trigger; when several colliders are
	/// reported in one frame, the last OnTriggerStay2D call wins.
	/// </summary>
	public string playerTaking="none";
	/// <summary>
	/// Number of filled players slots, refreshed by count; 1 means an uncontested capture and above
	/// 1 means a fight.
	/// </summary>
	public int i;
	/// <summary>
	/// Slots 0 to 3 hold the colliders of player1 to player4 while they are inside, so the array
	/// needs at least four entries.
	/// </summary>
	public GameObject[] players;
	

	public Color c ;
	public string playerowned="none";
	
	public ParticleSystem psFight;


	private GameObject m;
	
	public ParticleSystem pslvGain;
	public ParticleSystem exp;
	
	
	private GameObject master;
	
	/// <summary>
	/// When true, check stops scoring and no longer reschedules itself.
	/// </summary>
	[HideInInspector]
    public bool stopcount;
	

	
		public virtual void  Awake (){
		
		master = GameObject.Find("mastergame");
		
		
	}
	
		public virtual void  OnTriggerEnter2D ( Collider2D other   ){


	movingplayer fighter =  other.GetComponentInParent<movingplayer>();
		if (fighter){
		if (fighter.tagbody == "player1") {
			players[0] = other.gameObject;
		}
		if (fighter.tagbody == "player2") {
			players[1] = other.gameObject;
		}
		if (fighter.tagbody == "player3") {
			players[2] = other.gameObject;
		}
		if (fighter.tagbody == "player4") {
			players[3] = other.gameObject;
		}
	}
	
	}
	
		public virtual void  OnTriggerExit2D ( Collider2D other   ){

		movingplayer fighter =  other.GetComponentInParent<movingplayer>();
		if (fighter){
		if (fighter.tagbody == "player1") {
			players[0] = null;
		}
		if (fighter.tagbody == "player2") {
			players[1] = null;
		}
		if (fighter.tagbody == "player3") {
			players[2] = null;
		}
		if (fighter.tagbody == "player4") {
			players[3] = null;
		}
		}
	}
	
		public virtual void  OnTriggerStay2D ( Collider2D other   ){
		movingplayer fighter =  other.GetComponentInParent<movingplayer>();
		// Any collider without a movingplayer in its parents stops a running capture.
		if (fighter == null) this.GetComponent<changeColorDomin>().enabled = false;
		if (fighter) playerTaking = fighter.tagbody;
	}




	
	   public virtual void  count (){
		
	int occupied = 0;
	foreach (GameObject slot in players){
			if (slot) occupied++;
	}
	i = occupied;
	StartCoroutine_Auto (countf2());
}
	
	
		public virtual void  Update (){
	
	
		master.GetComponent<gamechooser>().dominationOwner = playerowned;
		
		if (playerowned == "none") c = new Color(1,1,1,1);
		
	
		// Example: one player1 collider inside an unowned point gives i of 1 and a red colour, so
		// changeColorDomin starts the capture; a second player raises i to 2, which disables the
		// capture and turns on the fight effect.
		if (i == 1 && playerTaking != playerowned) {

		psFight.enableEmission = false;

		if (playerTaking == "player1") {
			
			c = new Color(1,0,0,1);
	
		}
		if (playerTaking == "player2") {
			
			c = new Color(0,1,0,1);
	
		}
		if (playerTaking == "player3") {
			
			c = new Color(0,0,1,1);
	
		}
		if (playerTaking == "player4") {
			
			c = new Color(1,1,0,1);
	
		}
		
		
			
	this.GetComponent<changeColorDomin>().enabled = true;

		} else {
			this.GetComponent<changeColorDomin>().enabled = false;
			if (i > 1) psFight.enableEmission = true; else psFight.enableEmission = false;

		}
	
}
	
		public virtual void  OnEnable (){

		stopcount = false;
		count();

	GameObject[] orbs = this.GetComponent<changeColorDomin>().pss ;
	foreach (GameObject orb in orbs) {
			orb.GetComponent<ParticleSystem>().startColor = new Color(1,1,1,1);
			
		}
	playerowned = "none";
	playerTaking = "none";

		m = GameObject.Find("mastergame");

		check();
	}
	
		public virtual void  check (){
		if (stopcount == false) {
			gamechooser chooser = m.GetComponent<gamechooser>();
			
			if (playerowned == "none") {
				pslvGain.enableEmission = true;
				// Each unowned tick banks one point in DominationPointNull.
				chooser.DominationPointNull = chooser.DominationPointNull + 1;
			} else {
				pslvGain.enableEmission = false;
				pslvGain.Clear();
			}
		
		if (playerowned == "player1") {
		
			// Example: three unowned ticks leave the pool at 3, so player1's first owned tick adds
			// 3 plus 1 and empties the pool.
			if (chooser.DominationPointNull > 0) {
				chooser.DominationPointplayer1 = chooser.DominationPointplayer1 + chooser.DominationPointNull;
				chooser.DominationPointNull = 0;
			}
			chooser.DominationPointplayer1 = chooser.DominationPointplayer1 + 1;
			
		}
		
		if (playerowned == "player2") {
			
			if (chooser.DominationPointNull > 0) {
				chooser.DominationPointplayer2 = chooser.DominationPointplayer2 + chooser.DominationPointNull;
				chooser.DominationPointNull = 0;
			}
			chooser.DominationPointplayer2 = chooser.DominationPointplayer2 + 1;
			
		}
		
		if (playerowned == "player3") {
			
			if (chooser.DominationPointNull > 0) {
				chooser.DominationPointplayer3 = chooser.DominationPointplayer3 + chooser.DominationPointNull;
				chooser.DominationPointNull = 0;
			}
			chooser.DominationPointplayer3 = chooser.DominationPointplayer3 + 1;
			
		}
		
		if (playerowned == "player4") {
			
			if (chooser.DominationPointNull > 0) {
				chooser.DominationPointplayer4 = chooser.DominationPointplayer4 + chooser.DominationPointNull;
				chooser.DominationPointNull = 0;
			}
			chooser.DominationPointplayer4 = chooser.DominationPointplayer4 + 1;
			
		}
		
	
		// The next tick is scheduled inside the stopcount check, so setting stopcount ends the
		// chain until OnEnable runs again.
		StartCoroutine_Auto (boucle());
		
		}
		
		
	}
	
		public virtual IEnumerator  boucle (){

		yield return new WaitForSeconds (0.5f);
		check();
		
		
	}
	
		public virtual IEnumerator  countf2 (){
		yield return new WaitForSeconds (0.3f);
		count();
	}
}
