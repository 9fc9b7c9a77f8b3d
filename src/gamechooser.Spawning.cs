/*
 * Spawns and respawns up to four fighters, human or AI, for a match. Fighters come from two pooled
 * parents, reservePlayer and reserveAi. A spawn takes the first child and detaches it, or
 * instantiates a new fighter when the pool is empty, and restorereserve refills both pools over
 * time. spawnplayers sets up a whole round: it copies the current camera, removes the old
 * fighters, and gives each slot a playerId, team tag, health bar, particle burst and winning flag,
 * keeping ids in idplayers and objects in instantiatedPlayers. The spawnplayerN coroutines later
 * bring one fighter back at the spawn point farthest from the others, reusing its stored id and
 * delaying its activation.
 */
using UnityEngine;
using System.Collections;

public partial class gamechooser : MonoBehaviour{

	/// <summary>
	/// Counts are read once, before any yield, so children taken from a pool during the 0.1 s waits
	/// are not made up in this pass. The loops are inclusive: a pool with 7 children gives
	/// Pchildren 3 and four clones, ending at 11, while a pool already at 11 or more gives a
	/// negative count and no clones. The player pool is filled completely before the AI pool
	/// starts.
	/// </summary>
	public IEnumerator restorereserve(){

		int Pchildren = 10 - reservePlayer.childCount;
		int AIchildren = 10 - reserveAi.childCount;

		int nn = 0;
		for(nn = 0; nn <= Pchildren; nn++) {
			// Clones appear at the prefab's own position and are parented under the pool, which is
			// how the spawn code later finds them through GetChild(0).
			Instantiate(player,player.transform.position,Quaternion.identity).transform.parent = reservePlayer;
			yield return new WaitForSeconds(0.1f);
		}

		nn = 0;
		for(nn = 0; nn <= AIchildren; nn++) {
			Instantiate(AI, AI.transform.position,Quaternion.identity).transform.parent = reserveAi;
			yield return new WaitForSeconds(0.1f);
		}

	}

	/// <summary>
	/// Runs only when the oneflag preference reads 0, which GetInt also returns for a key that was
	/// never saved. If no scene object is named spawnflag, Find returns null and reading its
	/// position throws. SetActive(true) switches the clone on whatever the source's own active
	/// state was.
	/// </summary>
	public void spawnflag(){
		if (PlayerPrefs.GetInt("oneflag") == 0) {
			var positionflag = GameObject.Find("spawnflag").transform.position;
			GameObject flagcontroller = Instantiate(flag, positionflag, Quaternion.identity) as GameObject;
			flagcontroller.SetActive (true);
		}
	}

	public IEnumerator spawnplayers(){
		// Camera.current can be null, so the coroutine waits a frame at a time until it returns a
		// camera to copy.
		while(Camera.current == null)
			yield return new WaitForEndOfFrame();
	
		actualCam = Camera.current.gameObject;
		// A disabled copy of the live camera is kept under newcam, and the copy stored earlier in
		// newcamchild is destroyed, so only the latest copy stays referenced.
		var nncam = Instantiate (actualCam, actualCam.transform.position, Quaternion.identity) as GameObject;
		nncam.SetActive (false);
		nncam.name = "newcam";
		nncam.transform.parent = newcam.transform;
		Destroy(newcamchild.gameObject);
		newcamchild = nncam;


		// Not waited on. StartCoroutine runs restorereserve up to its first yield, so each pool
		// gains at most one new child before the takes below. A take from a pool that is still
		// empty makes a new fighter instead, as the respawn routines do.
		StartCoroutine (restorereserve());
		// Destroy is deferred to the end of the frame, and no yield follows in this method, so the
		// removal happens after the new fighters below have been assigned into these same fields.
		if (player1 != null)
			Destroy (player1);
		if (player2 != null)
			Destroy (player2);
		if (player3 != null)
			Destroy (player3);			
		if (player4 != null)
			Destroy (player4);	



		// Find needs four active scene objects with exactly these names, and a missing one makes
		// the position read throw. The rdm copies start at the fixed points, and the respawn
		// coroutines replace them later.
		spawn1 = GameObject.Find ("spawnpointplayer1").transform.position;	
		spawn2 = GameObject.Find ("spawnpointplayer2").transform.position;
		spawn3 = GameObject.Find ("spawnpointplayer3").transform.position;
		spawn4 = GameObject.Find ("spawnpointplayer4").transform.position;

		rdmspawn1 = spawn1;
		rdmspawn2 = spawn2;
		rdmspawn3 = spawn3;
		rdmspawn4 = spawn4;
		spawnsfx.Play ();

	// Taking GetChild(0) and then clearing the parent removes the object from the pool, so the
	// next take gets a different child. Without the detach, every slot would receive the same
	// object.
	player1 = reservePlayer.childCount > 0 ? reservePlayer.GetChild(0).gameObject : Instantiate (player, spawn1, Quaternion.identity) as GameObject;
	player1.transform.parent = null;
	player1.transform.position = spawn1;
	instantiatedPlayers [0] = player1;
		// Controller ids form two ranges. A controller preference of 0 maps to 4 to 7 and any
		// other value maps to 0 to 3, and each slot takes the next free id of its range in slot
		// order. Player 1 is handled first, so it gets 4 or 0.
		if (PlayerPrefs.GetInt ("player1controller") == 0)
			((movingplayer)player1.GetComponent (typeof(movingplayer))).playerId = 4;
		else
			((movingplayer)player1.GetComponent (typeof(movingplayer))).playerId = 0;
		player1.transform.parent = null;


		((healthbar)healthbarplayer1.GetComponent (typeof(healthbar))).player = player1;
		// The particle burst is moved to the fighter before Play, so it fires at the spawn point
		// just assigned.
		particlep1.transform.position = player1.transform.position;
		particlep1.Play ();
		// winning is set only for strictly more rounds than each of the other three, so a tie for
		// the lead marks no fighter here.
		if (roundwonplayer1 > roundwonplayer2 && roundwonplayer1 > roundwonplayer3 && roundwonplayer1 > roundwonplayer4)
		((movingplayer)player1.GetComponent (typeof(movingplayer))).winning = true;
		// idplayers keeps the final id for each slot so the respawn coroutines can restore it
		// without running the preference logic again.
		idplayers [0] = ((movingplayer)player1.GetComponent (typeof(movingplayer))).playerId;

		player1.SetActive (true);

	if (PlayerPrefs.GetInt ("player2Human") == 1) {
		player2 = reservePlayer.childCount > 0 ? reservePlayer.GetChild(0).gameObject : Instantiate (player, spawn2, Quaternion.identity) as GameObject;
		player2.transform.parent = null;
		player2.transform.position = spawn2;
	}
	
	if (PlayerPrefs.GetInt ("player2AI") == 1) {
		// An AI pool entry is a root whose child 0 is switched on and whose child 1 is the fighter
		// body. player2 holds only that body, which is moved to the spawn point while the root
		// stays at the prefab's position.
		GameObject playerAI2 = reserveAi.childCount > 0 ? reserveAi.GetChild(0).gameObject : Instantiate (AI, AI.transform.position, Quaternion.identity) as GameObject;
		playerAI2.transform.parent = null;
		playerAI2.transform.GetChild(0).gameObject.SetActive (true);
		player2 = playerAI2.transform.GetChild(1).gameObject;
		player2.transform.position = spawn2;
	}

		instantiatedPlayers[1] = player2;	
		((movingplayer)player2.GetComponent(typeof(movingplayer))).playerId = 1;

		// Example: with player1controller 1 and player2controller 0, player1 has id 0, and player2
		// first gets 5, then 4 because player1 took nothing from the 4 to 7 range. With both
		// preferences at 0 the ids are 4 and 5.
		if (PlayerPrefs.GetInt ("player2controller") == 0) {
			((movingplayer)player2.GetComponent (typeof(movingplayer))).playerId = 5;
			if (PlayerPrefs.GetInt ("player1controller") == 1)
				((movingplayer)player2.GetComponent (typeof(movingplayer))).playerId = 4;
		} else if (PlayerPrefs.GetInt ("player1controller") == 0)
			((movingplayer)player2.GetComponent (typeof(movingplayer))).playerId = 0;
		((movingplayer)player2.GetComponent(typeof(movingplayer))).tagbody = "player2";
		// In team mode, player2 gets the tag player1, and players 3 and 4 share the tag player2.
		// Player 1's tag is not set in this method.
		if (team){
			((movingplayer)player2.GetComponent(typeof(movingplayer))).tagbody = "player1";
		}
		player2.transform.parent = null;


		// Players 2 and 4 face the other way: the animation object's x scale is forced to -1,
		// whatever magnitude it had before.
		Vector3 scale2 = ((movingplayer)player2.GetComponent (typeof(movingplayer))).animobject.transform.localScale;
		scale2.x = -1;
		((movingplayer)player2.GetComponent (typeof(movingplayer))).animobject.transform.localScale = scale2;

		((healthbar)healthbarplayer2.GetComponent (typeof(healthbar))).player = player2;
		particlep2.transform.position = player2.transform.position;
		particlep2.Play ();
		if (roundwonplayer2 > roundwonplayer1 && roundwonplayer2 > roundwonplayer3 && roundwonplayer2 > roundwonplayer4)
			((movingplayer)player2.GetComponent (typeof(movingplayer))).winning = true;	
		idplayers [1] = ((movingplayer)player2.GetComponent (typeof(movingplayer))).playerId;
		player2.SetActive (true);

		if (PlayerPrefs.GetInt("player3Human") == 1){
				player3 = reservePlayer.childCount > 0 ? reservePlayer.GetChild (0).gameObject : Instantiate (player, spawn3, Quaternion.identity) as GameObject;
				player3.transform.parent = null;
				player3.transform.position = spawn3;
		}		
	
		if (PlayerPrefs.GetInt("player3AI") == 1){
				GameObject playerAI3 = reserveAi.childCount > 0 ? reserveAi.GetChild(0).gameObject : Instantiate (AI, AI.transform.position, Quaternion.identity) as GameObject;
				playerAI3.transform.parent = null;
				playerAI3.transform.GetChild(0).gameObject.SetActive (true);
				player3 = playerAI3.transform.GetChild(1).gameObject;
				player3.transform.position = spawn3;
		}
		// d3 and d4 are only cleared here, when the slot compares equal to null, and this method
		// never sets them to true.
		if (player3 == null)
			d3 = false;

		if (player3 != null) {
			instantiatedPlayers [2] = player3;	
			((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId = 2;

			// Player 3 starts at 6 or 2 and steps down once for each earlier player in the same
			// range. Example: with player1controller 0, player2controller 1 and player3controller
			// 0, player2 holds 0, so the check against 4 fails. player2controller 1 then gives 5,
			// and since player1controller is not 1, player3 keeps 5, next after player1's 4.
			if (PlayerPrefs.GetInt ("player3controller") == 0) {
				((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId = 6;
				if (((movingplayer)player2.GetComponent (typeof(movingplayer))).playerId == 4)
					((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId = 5;				
				if (PlayerPrefs.GetInt ("player2controller") == 1) {
					((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId = 5;
					if (PlayerPrefs.GetInt ("player1controller") == 1)
						((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId = 4;
				}
			} else {
				// The same scheme runs in the 0 to 3 range: with player1controller 0 and
				// player2controller 1, player2 holds 0, so player3 gets 1.
				if (((movingplayer)player2.GetComponent (typeof(movingplayer))).playerId == 0)
					((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId = 1;

				if (PlayerPrefs.GetInt ("player2controller") == 0) {
					((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId = 1;

					if (PlayerPrefs.GetInt ("player1controller") == 0)
						((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId = 0;
				}
			}
				((movingplayer)player3.GetComponent (typeof(movingplayer))).tagbody = "player3";
				if (team) {
					((movingplayer)player3.GetComponent (typeof(movingplayer))).tagbody = "player2";
				}
				player3.transform.parent = null;

				((healthbar)healthbarplayer3.GetComponent (typeof(healthbar))).player = player3;
				particlep3.transform.position = player3.transform.position;
				particlep3.Play ();
				if (roundwonplayer3 > roundwonplayer2 && roundwonplayer3 > roundwonplayer1 && roundwonplayer3 > roundwonplayer4)
					((movingplayer)player3.GetComponent (typeof(movingplayer))).winning = true;
				idplayers [2] = ((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId;
				player3.SetActive (true);

		}

		if (PlayerPrefs.GetInt("player4Human") == 1){
			player4 = reservePlayer.childCount > 0 ? reservePlayer.GetChild (0).gameObject : Instantiate (player, spawn4, Quaternion.identity) as GameObject;
			player4.transform.parent = null;
			player4.transform.position = spawn4;
		}
		
		if (PlayerPrefs.GetInt("player4AI") == 1){
			GameObject playerAI4 = reserveAi.childCount > 0 ? reserveAi.GetChild(0).gameObject : Instantiate (AI, AI.transform.position, Quaternion.identity) as GameObject;
			playerAI4.transform.parent = null;
			playerAI4.transform.GetChild(0).gameObject.SetActive (true);
			player4 = playerAI4.transform.GetChild(1).gameObject;
			player4.transform.position = spawn4;		
		}
		if (player4 == null)
			d4 = false;

		if (player4 != null)
		{
			// instantiatedPlayers stays packed: without player3, player4 goes into index 2, while
			// idplayers always stores player4's id at index 3.
			if (player3 != null)
				instantiatedPlayers [3] = player4;
			else
				instantiatedPlayers [2] = player4;

				player4.transform.parent = null;
				((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 3;


				// Player 4 uses the same scheme, with a null player3 treated like one in the other
				// range. Example: with player1controller 0, player2controller 1, no player3 and
				// player4controller 0, the id goes from 7 to 6 because player3 is null. It is not
				// set to 5 for player2, which holds 0, but becomes 5 because player2controller is
				// 1, and stays 5 because player1controller is 0.
				if (PlayerPrefs.GetInt ("player4controller") == 0) {
					((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 7;
					if (player3 != null && ((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId == 5)
							((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 6;
					if (player3 != null && (((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId == 4 || ((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId == 1))
							((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 5;

					if (PlayerPrefs.GetInt ("player3controller") == 1 || player3 == null) {
						((movingplayer)player4.GetComponent(typeof(movingplayer))).playerId = 6;
							if (((movingplayer)player2.GetComponent (typeof(movingplayer))).playerId == 4 || player3 != null && (((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId == 4 || ((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId == 1))
								((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 5;
							if (PlayerPrefs.GetInt ("player2controller") == 1) {
								((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 5;
									if (PlayerPrefs.GetInt ("player1controller") == 1)
										((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 4;
							}
					}
				}
				else {
					// When player3 is in this range, its id alone decides: 1 gives player4 2, and
					// 0 gives it 1. Otherwise the block below counts players 1 and 2 down from 2.
					if (player3 != null && ((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId == 1)
						((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 2;
					if (PlayerPrefs.GetInt ("player3controller") == 0 || player3 == null) {
							((movingplayer)player4.GetComponent(typeof(movingplayer))).playerId = 2;
							if (((movingplayer)player2.GetComponent (typeof(movingplayer))).playerId == 0)
								((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 1;

							if (PlayerPrefs.GetInt ("player2controller") == 0) {
								((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 1;

									if (PlayerPrefs.GetInt ("player1controller") == 0)
										((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 0;
							}
					}
					if (player3 != null && ((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId == 0)
						((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId = 1;
				}
				
				((movingplayer)player4.GetComponent (typeof(movingplayer))).tagbody = "player4";
				if (team) {
					((movingplayer)player4.GetComponent (typeof(movingplayer))).tagbody = "player2";
				}



				Vector3 scale4 = ((movingplayer)player4.GetComponent (typeof(movingplayer))).animobject.transform.localScale;
				scale4.x = -1;
				((movingplayer)player4.GetComponent (typeof(movingplayer))).animobject.transform.localScale = scale4;
				((healthbar)healthbarplayer4.GetComponent (typeof(healthbar))).player = player4;
				particlep4.transform.position = player4.transform.position;
				particlep4.Play ();
				if (roundwonplayer4 > roundwonplayer2 && roundwonplayer4 > roundwonplayer3 && roundwonplayer4 > roundwonplayer1)
					((movingplayer)player4.GetComponent (typeof(movingplayer))).winning = true;
				idplayers [3] = ((movingplayer)player4.GetComponent (typeof(movingplayer))).playerId;
				player4.SetActive (true);

		}
		// The first health bar's grandparent and parent are switched on together. Bars 3 and 4 are
		// shown only for slots holding a fighter, so a two-fighter round hides them.
		healthbarplayer1.transform.parent.gameObject.transform.parent.gameObject.SetActive (true);
		healthbarplayer1.transform.parent.gameObject.SetActive (true);
		healthbarplayer2.transform.parent.gameObject.SetActive (true);
		if (player3 != null){
				healthbarplayer3.transform.parent.gameObject.SetActive (true);
		} else {
				healthbarplayer3.transform.parent.gameObject.SetActive (false);
		}

		if (player4 != null){
				healthbarplayer4.transform.parent.gameObject.SetActive (true);
		} else {
				healthbarplayer4.transform.parent.gameObject.SetActive (false);
		}
	// rebuilding is switched on here without a condition, while the respawn coroutines gate it on
	// the shadows preference.
	rebuilding.SetActive (true);
	}

		/// <summary>
		/// Respawns player 1 at the spawn point whose summed distance to every entry of
		/// instantiatedPlayers is largest. Entries are tested with Unity's bool conversion, which
		/// skips null and destroyed objects. The comparison is strict, so ties keep the earlier
		/// point: sums of 10, 14, 14 and 9 pick spawn2.
		/// </summary>
		public IEnumerator spawnplayer1()
		{
		
			float dist = 0;
			float newdist = 0;
			
			rdmspawn1 = spawn1;
			
			// Capture the flag, named in either gametype or sousgametype, skips the search and
			// uses the player's fixed point.
			if (gametype != "capturetheflag" && sousgametype != "capturetheflag") {

				foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
					dist += (instantiatedplayer.transform.position - spawn1).magnitude;
				
				foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
					newdist += (instantiatedplayer.transform.position - spawn2).magnitude;
				
				
				if (newdist > dist) {
					dist = newdist;
					rdmspawn1 = spawn2;
				}
				newdist = 0;				
				foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
					newdist += (instantiatedplayer.transform.position - spawn3).magnitude;
			
				if (newdist > dist) {
					dist = newdist;
					rdmspawn1 = spawn3;
				}	
				newdist = 0;				
				foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
					newdist += (instantiatedplayer.transform.position - spawn4).magnitude;
				
				if (newdist > dist) {
					dist = newdist;
					rdmspawn1 = spawn4;
				}
				newdist = 0;
			} else
				rdmspawn1 = spawn1;

				// A pooled body is detached and moved to the chosen point, while a new body is
				// created directly there.
				if(reservePlayer.childCount > 0){
					player1 = reservePlayer.GetChild(0).gameObject;
					player1.transform.parent = null;
					player1.transform.position = rdmspawn1;
				} else {
					player1 = Instantiate (player, rdmspawn1, Quaternion.identity) as GameObject;
				}
		// The new body replaces slot 0 at once, so a later respawn's distance search measures from
		// it even before it is activated.
		instantiatedPlayers[0] = player1;
		((movingplayer)player1.GetComponent(typeof(movingplayer))).playerId = idplayers[0];

		player1.transform.parent = null;
		
		// Activation waits one second. In domination, each recorded death adds 0.1 s, so five
		// deaths make the total 1.5 s.
		yield return new WaitForSeconds (1);

		if (gametype == "domination" || sousgametype == "domination") {
					yield return new WaitForSeconds (0.1f*player1deathcount);
		}
		((healthbar)healthbarplayer1.GetComponent(typeof(healthbar))).player = player1;
		// The health bar link, particles and winning check all run after the delay, using the
		// body's position at that moment.
		particlep1.transform.position = player1.transform.position;
		particlep1.Play();

		if (roundwonplayer1 > roundwonplayer2 && roundwonplayer1 > roundwonplayer3 && roundwonplayer1 > roundwonplayer4)
			((movingplayer)player1.GetComponent(typeof(movingplayer))).winning = true;

		player1.SetActive(true);
		spawnsfx.Play ();
		healthbarplayer1.SetActive (true);
		// rebuilding is switched on only when the shadows preference reads 0, including a key that
		// was never saved.
		if (PlayerPrefs.GetInt("shadows") == 0)
		rebuilding.SetActive (true);
	}

		/// <summary>
		/// Slot 2 uses the same farthest-point search, starting from spawn1, while capture the flag
		/// uses spawn2. The body comes from the human or AI pool depending on the preferences, and
		/// its tag and mirrored scale are set before the wait.
		/// </summary>
		public IEnumerator spawnplayer2()
		{

		float dist = 0;
		float newdist = 0;
		
		rdmspawn2 = spawn1;
		
		if (gametype != "capturetheflag" && sousgametype != "capturetheflag") {
			
			foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
				dist += (instantiatedplayer.transform.position - spawn1).magnitude;
			
			foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
				newdist += (instantiatedplayer.transform.position - spawn2).magnitude;
			
			
			if (newdist > dist) {
				dist = newdist;
				rdmspawn2 = spawn2;
			}
			newdist = 0;				
			foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
				newdist += (instantiatedplayer.transform.position - spawn3).magnitude;

				if (newdist > dist) {
				dist = newdist;
				rdmspawn2 = spawn3;
			}	
			newdist = 0;				
			foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
				newdist += (instantiatedplayer.transform.position - spawn4).magnitude;
			
			if (newdist > dist) {
				dist = newdist;
				rdmspawn2 = spawn4;
			}
			newdist = 0;
		} else
			rdmspawn2 = spawn2;
		
		// The unbraced if governs the whole if/else below, so the human pool is touched only when
		// player2Human is 1.
		if (PlayerPrefs.GetInt ("player2Human") == 1)
			if(reservePlayer.childCount > 0){
				player2 = reservePlayer.GetChild(0).gameObject;
				player2.transform.parent = null;
				player2.transform.position = rdmspawn2;
			} else {
				player2 = Instantiate (player, rdmspawn2, Quaternion.identity) as GameObject;
			}

		// As in spawnplayers, child 0 of the AI root is switched on and child 1 becomes player2
		// and is moved to the chosen point.
		if (PlayerPrefs.GetInt("player2AI") == 1){
			GameObject playerAI2 = null;
			if (reserveAi.childCount > 0){
			playerAI2 = reserveAi.GetChild(0).gameObject;
			playerAI2.transform.parent = null;
			} else {
				playerAI2 = Instantiate (AI, AI.transform.position, Quaternion.identity) as GameObject;
			}
			playerAI2.transform.GetChild(0).gameObject.SetActive (true);
			player2 = playerAI2.transform.GetChild(1).gameObject;
			player2.transform.position = rdmspawn2;
		}
		// The id stored by spawnplayers in idplayers[1] is what player2 ends up with, keeping the
		// controller mapping chosen at the start of the round.
		instantiatedPlayers[1] = player2;	
		((movingplayer)player2.GetComponent(typeof(movingplayer))).playerId = 1;

		((movingplayer)player2.GetComponent(typeof(movingplayer))).playerId = idplayers[1];
		((movingplayer)player2.GetComponent(typeof(movingplayer))).tagbody = "player2";
		if (team){
			((movingplayer)player2.GetComponent(typeof(movingplayer))).tagbody = "player1";
		}
		player2.transform.parent = null;

		
		Vector3 scale2 = ((movingplayer)player2.GetComponent(typeof(movingplayer))).animobject.transform.localScale;
		scale2.x = -1;
		((movingplayer)player2.GetComponent(typeof(movingplayer))).animobject.transform.localScale = scale2;
		
		// The same delay as for player 1 applies: one second, plus 0.1 s per death in domination,
		// counted by player2deathcount.
		yield return new WaitForSeconds (1);

		if (gametype == "domination" || sousgametype == "domination") {
					yield return new WaitForSeconds (0.1f*player2deathcount);
		}
				((healthbar)healthbarplayer2.GetComponent(typeof(healthbar))).player = player2;
				particlep2.transform.position = player2.transform.position;
				particlep2.Play();
				if (roundwonplayer2 > roundwonplayer1 && roundwonplayer2 > roundwonplayer3 && roundwonplayer2 > roundwonplayer4)
					((movingplayer)player2.GetComponent(typeof(movingplayer))).winning = true;
				player2.SetActive(true);	
				spawnsfx.Play();
		healthbarplayer2.SetActive (true);
		if (PlayerPrefs.GetInt("shadows") == 0)
			rebuilding.SetActive (true);
			}

		/// <summary>
		/// Slot 3 follows the same search and pool rules. Player 3 keeps its default facing, as in
		/// spawnplayers.
		/// </summary>
		public IEnumerator spawnplayer3()
		{

		float dist = 0;
		float newdist = 0;
		
		rdmspawn3 = spawn1;
		
		if (gametype != "capturetheflag" && sousgametype != "capturetheflag") {
			
			foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
				dist += (instantiatedplayer.transform.position - spawn1).magnitude;
			
			foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
				newdist += (instantiatedplayer.transform.position - spawn2).magnitude;
			
			
			if (newdist > dist) {
				dist = newdist;
				rdmspawn3 = spawn2;
			}
			newdist = 0;				
			foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
				newdist += (instantiatedplayer.transform.position - spawn3).magnitude;
			
			if (newdist > dist) {
				dist = newdist;
				rdmspawn3 = spawn3;
			}	
			newdist = 0;				
			foreach (var instantiatedplayer in instantiatedPlayers)
				if (instantiatedplayer)
				newdist += (instantiatedplayer.transform.position - spawn4).magnitude;
			
			if (newdist > dist) {
				dist = newdist;
				rdmspawn3 = spawn4;
			}
			newdist = 0;
		} else
			rdmspawn3 = spawn3;
		
		if (PlayerPrefs.GetInt("player3Human") == 1)
			if(reservePlayer.childCount > 0){
				player3 = reservePlayer.GetChild(0).gameObject;
				player3.transform.parent = null;
				player3.transform.position = rdmspawn3;
			} else {
				player3 = Instantiate (player, rdmspawn3, Quaternion.identity) as GameObject;
			}
		
		if (PlayerPrefs.GetInt("player3AI") == 1){
			GameObject playerAI3 = null;
			if (reserveAi.childCount > 0){
				playerAI3 = reserveAi.GetChild(0).gameObject;
				playerAI3.transform.parent = null;
			} else {
				playerAI3 = Instantiate (AI, AI.transform.position, Quaternion.identity) as GameObject;
			}
			playerAI3.transform.GetChild(0).gameObject.SetActive (true);
			player3 = playerAI3.transform.GetChild(1).gameObject;
			player3.transform.position = rdmspawn3;
		}
		// Everything from the id to the activation, including the delay, sits inside this check,
		// so with no fighter for slot 3 the coroutine ends at once without waiting.
		if (player3 != null) {
			instantiatedPlayers [2] = player3;	
			((movingplayer)player3.GetComponent (typeof(movingplayer))).playerId = idplayers[2];
			((movingplayer)player3.GetComponent (typeof(movingplayer))).tagbody = "player3";
			if (team) {
				((movingplayer)player3.GetComponent (typeof(movingplayer))).tagbody = "player2";
			}
			
			player3.transform.parent = null;
			
			// One second, plus 0.1 s per death from player3deathcount in domination, passes before
			// the fighter is switched on.
			yield return new WaitForSeconds (1);

			if (gametype == "domination" || sousgametype == "domination") {
				yield return new WaitForSeconds (0.1f*player3deathcount);
			}

			((healthbar)healthbarplayer3.GetComponent (typeof(healthbar))).player = player3;
				particlep3.transform.position = player3.transform.position;
				particlep3.Play ();
				if (roundwonplayer3 > roundwonplayer2 && roundwonplayer3 > roundwonplayer1 && roundwonplayer3 > roundwonplayer4)
					((movingplayer)player3.GetComponent(typeof(movingplayer))).winning = true;
				player3.SetActive (true);
				spawnsfx.Play ();
			healthbarplayer3.SetActive (true);
			// As for the other slots, rebuilding is switched on only when the shadows preference
			// is 0.
			if (PlayerPrefs.GetInt("shadows") == 0)
			rebuilding.SetActive (true);
		}
	}
}
