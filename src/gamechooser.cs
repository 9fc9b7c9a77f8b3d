/*
 * Runs match flow for a 2D multiplayer scene: each frame Update checks the end condition for the
 * mode in gametype (or in sousgametype when gametype is "mashup"), starts endround, counts deaths
 * and respawns destroyed player slots through the spawnplayer coroutines. The per-player kill,
 * death and domination counters, the d1-d4 in-play flags and the playerrestant survivor pair are
 * the state that ties these steps together. When two fighters are left near the end, positionCam
 * and SetCamkills steer a close-up camera and ring, and resetCamKills eases it back. load must run
 * first: it loads the scene, opens the ring system and starts UpdateRect, which sets the actualCam
 * those camera methods read. A second part of Update handles the campaign, respawning both players
 * from a saved state or starting gameOver.
 */
using UnityEngine;
using System.Collections;
[System.Serializable]
public partial class gamechooser : MonoBehaviour {
	//whatisthis
	public GameObject[] dynamicRigidbodies;
	public GameObject[] thrownepee;
	public GameObject loadingGo;
	public GameObject countcells;
	public Animator animCampaign;
	/// <summary>
	/// Spawn effects instantiated at spawn1 and spawn2 when the campaign respawns players after
	/// both have died.
	/// </summary>
	public GameObject CampaignPsSpawn1;
	public GameObject CampaignPsSpawn2;
	//reference levels
	public GameObject chosenlevel;
	public string chosenworld;
	//type de gameplay
	public string gametype;
	//sons
	public AudioSource musicmixer;

	//type de gameplay
	public string sousgametype;

	//sceneata
	public GameObject[] choicedlevels;

	/// <summary>
	/// Prefab cloned for player1 and player2 when the campaign respawns them.
	/// </summary>
	public GameObject player;
	public GameObject AI;
	public GameObject playerAI;
	public GameObject[] instantiatedPlayers;
	/// <summary>
	/// Live slot instances. Update treats a null slot as a death; while that slot's d flag is set,
	/// it counts the death and starts the slot's spawn coroutine.
	/// </summary>
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	public GameObject player4;

	//victory
	public bool win;
	public bool team;
	//death count
	int deathnum;
	int initialroundcount;
	/// <summary>
	/// Gates the death and respawn check in Update; while false, Update starts waiting() each frame
	/// instead.
	/// </summary>
	bool wait;
	public int roundcount;
	//Kill/round limit
	public bool kill;
	/// <summary>
	/// Kill target used in deathmatch when kill is set. A player at killcount-1 is on match point:
	/// with 5, a fourth kill gives candamage and the kill close-up.
	/// </summary>
	public int killcount;
	/// <summary>
	/// Lives limit per slot in deathmatch when kill is false, and in the mashup deathmatch
	/// sub-mode. Reaching it takes the slot out of the round.
	/// </summary>
	public int deathcount;
	public int killcountplayer1;
	public int killcountplayer2;
	public int killcountplayer3;
	public int killcountplayer4;
	/// <summary>
	/// Incremented by Update once for each frame in which player1 is null while d1 is still set.
	/// </summary>
	public int player1deathcount;
	public int player2deathcount;
	public int player3deathcount;
	public int player4deathcount;
	bool restarted;
	/// <summary>
	/// Campaign respawn positions; player1 goes to spawn1 and player2 to spawn2.
	/// </summary>
	Vector3 spawn1;
	Vector3 spawn2;
	Vector3 spawn3;
	Vector3 spawn4;
	//letext d'avertissement
	public GameObject healthbarplayer1;
	/// <summary>
	/// Health bars whose healthbar component gets ralentitrigger set when their player is at
	/// deathcount-1 while exactly two slots are still in play.
	/// </summary>
	public GameObject healthbarplayer2;
	public GameObject healthbarplayer3;
	public GameObject healthbarplayer4;
	public int y=150;
	public ParticleSystem particlep1;
	public ParticleSystem particlep2;
	public ParticleSystem particlep3;
	int countclevels;
	//les confettis
	public ParticleSystem particlep4;
	//win ui
	bool d1=true;
	/// <summary>
	/// d1-d4 mark a slot as still in the round. Update respawns only slots whose flag is set, and
	/// it clears a flag when that slot runs out of lives or when a kill-limit round ends.
	/// </summary>
	bool d2=true;
	bool d3=true;
	bool d4=true;
	/// <summary>
	/// intd1-intd4 mirror d1-d4 as 1 or 0 so the slots in play can be summed; once dropped to 0
	/// they are not set back to 1 in this code.
	/// </summary>
	int intd1=1;
	int intd2=1;
	int intd3=1;
	int intd4=1;
	public GameObject rounda;
	//resultat des rounds image
	public GameObject counter1;
	/// <summary>
	/// Each counter component gets death set to true whenever Update counts a death for the
	/// matching slot.
	/// </summary>
	public GameObject counter2;
	public GameObject counter3;
	public GameObject counter4;
	public GameObject player1won;
	public GameObject player2won;
	public GameObject player3won;
	public GameObject player4won;
	public GameObject player1image;
	public GameObject player2image;
	public GameObject player1imagefull;
	public GameObject player2imagefull;
	public GameObject player3image;
	public GameObject player4image;
	//equality
	public GameObject playerrestant1;
	/// <summary>
	/// The two survivors picked when exactly two slots are in play and someone is on their last
	/// life. The close-up centres between them, and slowing runs when they come within 5 units.
	/// </summary>
	public GameObject playerrestant2;
	/// <summary>
	/// Slot names of the survivors. Each is written only while still empty, so the first assignment
	/// holds until something else clears it.
	/// </summary>
	public string deuceplayer1;
	public string deuceplayer2;
	public GameObject slowtime;
	/// <summary>
	/// Set around the slowing() calls: true after the call when the survivors are close, false
	/// before the call when they move apart. The first close frame therefore calls slowing while
	/// the previous value is still in place.
	/// </summary>
	bool slow;
	/// <summary>
	/// Must be true, together with the survivors being within 5 units on both axes, for slowing to
	/// run.
	/// </summary>
	public bool damage;
	public GameObject rond;
	/// <summary>
	/// Makes the survivors' Rigidbody2D interpolation switch on only once per pairing; it resets to
	/// false whenever the pair is incomplete.
	/// </summary>
	bool first;
	//pas de versus si la partie est fini
	bool stopversus;
	//VAR POUR EQUALITE
	public UnityEngine.UI.Text roundtxt;
	public int i;
	public GameObject deuceobject;
	public bool equality;
	//associe un type a la char
	GameObject playerdeuce1;
	GameObject playerdeuce2;
	//VAR POUR LE SCORE
	//parametres graphiques
	public GameObject qualitysettingsmenu;
	//score variables
	public int roundwonplayer1;
	public int roundwonplayer2;
	public int roundwonplayer3;
	public int roundwonplayer4;
	//png du tableau de score
	public GameObject tableaudesscores;
	public GameObject statcounterplayer1;
	public GameObject statcounterplayer2;
	public GameObject statcounterplayer3;
	public GameObject statcounterplayer4;
	//modif du template
	public Transform scoringplayer1;
	public Transform scoringplayer2;
	public Transform scoringplayer3;
	public Transform scoringplayer4;
	//les couronnes
	public GameObject couronne1;
	public GameObject couronne2;
	public GameObject couronne3;
	public GameObject couronne4;
	//result
	public Transform rdorenb;
	public Transform rdorenk;
	public Transform rdorest;
	public Transform rdoredd;
	public Transform rdoreas;
	public GameObject won1;
	public GameObject won2;
	public GameObject won3;
	public GameObject won4;
	//map choice
	public GameObject r;
	//spawn position random
	Vector3 rdmspawn1;
	Vector3 rdmspawn2;
	Vector3 rdmspawn3;
	Vector3 rdmspawn4;
	//var for winning condition
	public bool flagwonplayer1;
	/// <summary>
	/// Either flag ends the round in capture the flag, whether standalone or as the mashup
	/// sub-mode.
	/// </summary>
	public bool flagwonplayer2;
	public GameObject flag;
	public AudioSource winnersfx;
	public AudioSource appearsfx;
	public GameObject musics;
	public GameObject occultwin;
	public GameObject newcam;
	public GameObject newcamchild;
	public GameObject loadingeffect;

	public int campaignmission;
	public int[] idplayers;
	public int DominationPointNull;
	/// <summary>
	/// Domination scores compared with DominationTarget. The first to reach it ends the round and
	/// stops the timers and the point's count.
	/// </summary>
	public int DominationPointplayer1;
	public int DominationPointplayer2;
	public int DominationPointplayer3;
	public int DominationPointplayer4;
	public int DominationTarget;
	public int swapmapdominationTime;
	string dominationWin;
	public int currentTime;
	public Animator swapmapanim;
	public GameObject[] slidersdomin;
	/// <summary>
	/// Entries 0-3 belong to player1-player4. Only the entry matching dominationOwner is active, so
	/// the array needs at least four elements.
	/// </summary>
	public GameObject[] slidersdominPlayerWin;
	public GameObject[] playerwinner;
	public GameObject[] playerpoints;
	public Animator dominend;

	/// <summary>
	/// Set when a domination round ends.
	/// </summary>
	bool stoptimers;
	bool startCampaign;
	int levelnum;
	public GameObject[] perksGo;
	[HideInInspector] public bool endportaltt;
	public int y2;
	public bool finishLevel;
	/// <summary>
	/// Held as an object and read through Convert.ToBoolean, which treats null as false, so the
	/// campaign part of Update runs until this is set to true. It stays true once gameOver has been
	/// started.
	/// </summary>
	object stopUpdateCampaign;
	/// <summary>
	/// One of "player1" to "player4", which selects the slidersdominPlayerWin entry to show; any
	/// other value hides all four.
	/// </summary>
	public string dominationOwner;
	public GameObject rebuilding;
	public GameObject dom;
	public UnityEngine.UI.Text timer;
	public bool aPerkWasChosen;
	/// <summary>
	/// Must be true before the campaign can react to both players being gone.
	/// </summary>
	bool cangameover;

	#region sounds
	UnityEngine.Audio.AudioMixerGroup am;
	public AudioSource spawnsfx;
	public AudioSource gameoverSfx;
	public AudioSource gameOverMusic;
	public AudioSource portalsfx;
	public AudioSource winmelo;

	#endregion
	/// <summary>
	/// While true, each 0.1 s tick of countdeltaTime adds one to timeFought.
	/// </summary>
	[HideInInspector] public bool countTime;
	/// <summary>
	/// Counts in tenths of a second: 37 is shown as 3.7.
	/// </summary>
	[HideInInspector] public int timeFought;
	public UnityEngine.UI.Text timecounter;

	public Transform reservePlayer;
	public Transform reserveAi;

	/// <summary>
	/// The camera found by UpdateRect. The close-up zoom reads its orthographic size and position,
	/// so the camera methods need it to be set first.
	/// </summary>
	GameObject actualCam;
	/// <summary>
	/// Set to true when the close-up camera has snapped onto its target and cleared on each reset
	/// step.
	/// </summary>
	bool camset;

	/// <summary>
	/// The versus part runs only while stopversus is false, scene index 1 is loaded and gametype is
	/// not "campaign". The campaign part below it runs on its own, gated by stopUpdateCampaign.
	/// </summary>
	public virtual void Update(){
		//Stopversus est seulement actif une fois la manche terminée
		if (stopversus==false) {
			//si le niveau est joûable
			if (Application.loadedLevel == 1 && gametype!="campaign") {
				//kill limit
				if (gametype=="deathmatch") {
					// With kill set, the round is limited by kills; otherwise it is limited by
					// lives (deathcount).
					if (kill) {
						// Reaching killcount, or stepping past it with two kills at once, ends the
						// round. All four d flags are cleared so no one is respawned after the
						// round ends.
						if (killcountplayer1>=killcount||killcountplayer2>=killcount||killcountplayer3>=killcount||killcountplayer4>=killcount) {
							StartCoroutine(endround());
							d1=false;
							d2=false;
							d3=false;
							d4=false;
						}
						// Match point: each slot at killcount-1 gets candamage, and the camera
						// zooms on it while it is damaging or is reset when it is not. Slots are
						// checked 1 to 4, so a later slot's camera call overrides an earlier one
						// in the same frame.
						if (killcountplayer1==killcount-1||killcountplayer2==killcount-1||killcountplayer3==killcount-1||killcountplayer4==killcount-1) {
							if (player1) {
								if (killcountplayer1==killcount-1) {
									((movingplayer)player1.GetComponent(typeof(movingplayer))).candamage=true;
									if (((movingplayer)player1.GetComponent(typeof(movingplayer))).damaging==true) {
										SetCamkills(player1);
									}
									if (((movingplayer)player1.GetComponent(typeof(movingplayer))).damaging==false) {
										resetCamKills();
									}
								}else{
									((movingplayer)player1.GetComponent(typeof(movingplayer))).damaging=false;
								}
							}
							if (player2) {
								if (killcountplayer2==killcount-1) {
									((movingplayer)player2.GetComponent(typeof(movingplayer))).candamage=true;
									if (((movingplayer)player2.GetComponent(typeof(movingplayer))).damaging==true) {
										SetCamkills(player2);
									}
									if (((movingplayer)player2.GetComponent(typeof(movingplayer))).damaging==false) {
										resetCamKills();
									}
								}else{
									((movingplayer)player2.GetComponent(typeof(movingplayer))).damaging=false;
								}
							}
							if (player3) {
								if (killcountplayer3==killcount-1) {
									((movingplayer)player3.GetComponent(typeof(movingplayer))).candamage=true;
									if (((movingplayer)player3.GetComponent(typeof(movingplayer))).damaging==true) {
										SetCamkills(player3);
									}
									if (((movingplayer)player3.GetComponent(typeof(movingplayer))).damaging==false) {
										resetCamKills();
									}
								}else{
									((movingplayer)player3.GetComponent(typeof(movingplayer))).damaging=false;
								}
							}
							if (player4) {
								if (killcountplayer4==killcount-1) {
									((movingplayer)player4.GetComponent(typeof(movingplayer))).candamage=true;
									if (((movingplayer)player4.GetComponent(typeof(movingplayer))).damaging==true) {
										SetCamkills(player4);
									}
									if (((movingplayer)player4.GetComponent(typeof(movingplayer))).damaging==false) {
										resetCamKills();
									}
								}else{
									((movingplayer)player4.GetComponent(typeof(movingplayer))).damaging=false;
								}
							}
						}
					}else{
						//Ko count
						if (player1deathcount>=deathcount) {
							d1=false;
						}
						if (player2deathcount>=deathcount) {
							d2=false;
						}
						if (player3deathcount>=deathcount) {
							d3=false;
						}
						if (player4deathcount>=deathcount) {
							d4=false;
						}
						// Lives mode: slots that are out drop to 0. With deathcount 3, the third
						// death clears d1 and then intd1.
						if (d1==false) {
							intd1=0;
						}
						if (d2==false) {
							intd2=0;
						}
						if (d3==false) {
							intd3=0;
						}
						if (d4==false) {
							intd4=0;
						}
						// With fewer than two slots in play, the round ends.
						if (intd1+intd2+intd3+intd4<2) {
							StartCoroutine(endround());
						}
						// Duel handling needs exactly two slots in play and at least one player on
						// their last life.
						if (intd1+intd2+intd3+intd4==2) {
							if (player1deathcount==deathcount-1||player2deathcount==deathcount-1||player3deathcount==deathcount-1||player4deathcount==deathcount-1) {
								// Survivors are found by scanning slots 1 to 4: the first live
								// slot fills playerrestant1 and a later one fills playerrestant2.
								// With d2 and d4 set, player2 and player4 are paired.
								if (d1) {
									playerrestant1=player1;
									if (deuceplayer1==string.Empty) {
										deuceplayer1="player1";
									}
								}
								if (d2) {
									if (playerrestant1==null) {
										playerrestant1=player2;
										if (deuceplayer1==string.Empty) {
											deuceplayer1="player2";
										}
									}
									if (playerrestant1!=player2) {
										playerrestant2=player2;
										if (deuceplayer2==string.Empty) {
											deuceplayer2="player2";
										}
									}
								}
								if (d3) {
									if (playerrestant1==null) {
										playerrestant1=player3;
										if (deuceplayer1==string.Empty) {
											deuceplayer1="player3";
										}
									}
									if (playerrestant1!=player3) {
										playerrestant2=player3;
										if (deuceplayer2==string.Empty) {
											deuceplayer2="player3";
										}
									}
								}
								if (d4) {
									if (playerrestant1==null) {
										playerrestant1=player4;
										if (deuceplayer1==string.Empty) {
											deuceplayer1="player4";
										}
									}
									if (playerrestant1!=player4) {
										playerrestant2=player4;
										if (deuceplayer2==string.Empty) {
											deuceplayer2="player4";
										}
									}
								}
								if (playerrestant1!=null&&playerrestant2!=null){
									if (first==false) {
										((Rigidbody2D)playerrestant1.GetComponent(typeof(Rigidbody2D))).interpolation=RigidbodyInterpolation2D.Interpolate;
										((Rigidbody2D)playerrestant2.GetComponent(typeof(Rigidbody2D))).interpolation=RigidbodyInterpolation2D.Interpolate;
										first=true;
									}
									// Both axes must be within 15 units for the centred close-up:
									// a gap of 12 on x and 20 on y calls resetCamLife.
									if (Mathf.Abs(playerrestant1.transform.position.x-playerrestant2.transform.position.x)<=15&&Mathf.Abs(playerrestant1.transform.position.y-playerrestant2.transform.position.y)<=15) {
										positionCam();
									}else{
										resetCamLife();
									}
									if (Mathf.Abs(playerrestant1.transform.position.x-playerrestant2.transform.position.x)<=5&&Mathf.Abs(playerrestant1.transform.position.y-playerrestant2.transform.position.y)<=5) {
										if (damage==true) {
											slowing();
											slow=true;
										}
									}else{
										slow=false;
										slowing();
										//si le temps est ralenti il est arrete en premier, donc il dépop pas pendant la fin
									}
								}else{
									first=false;
								}
							}
							// Runs whenever two slots remain, apart from the pairing above, so
							// each player on their last life gets their bar's trigger.
							if (player1deathcount==deathcount-1) {
								((healthbar)healthbarplayer1.GetComponent(typeof(healthbar))).ralentitrigger=true;
							}
							if (player2deathcount==deathcount-1) {
								((healthbar)healthbarplayer2.GetComponent(typeof(healthbar))).ralentitrigger=true;
							}
							if (player3deathcount==deathcount-1) {
								((healthbar)healthbarplayer3.GetComponent(typeof(healthbar))).ralentitrigger=true;
							}
							if (player4deathcount==deathcount-1) {
								((healthbar)healthbarplayer4.GetComponent(typeof(healthbar))).ralentitrigger=true;
							}
						}
					}
					//gamemode capture the flag
				}
				if (gametype=="capturetheflag") {
					if (flagwonplayer1==true||flagwonplayer2==true) {
						StartCoroutine(endround());
					}
				}
				// The round ends when any score reaches DominationTarget. The point object is
				// looked up by the name "domination point", so the scene must contain an object
				// with that exact name.
				if (gametype=="domination") {
					if (DominationPointplayer1>=DominationTarget||DominationPointplayer2>=DominationTarget||DominationPointplayer3>=DominationTarget||DominationPointplayer4>=DominationTarget) {
						StartCoroutine(endround());
						stoptimers=true;
						((dominationScript)GameObject.Find("domination point").GetComponent(typeof(dominationScript))).stopcount=true;
					}
					// Shows only the bar of the current owner.
					if (dominationOwner=="player1") {
						slidersdominPlayerWin[0].SetActive(true);
					}else{
						slidersdominPlayerWin[0].SetActive(false);
					}
					if(dominationOwner=="player2") {
						slidersdominPlayerWin[1].SetActive(true);
					}else{
						slidersdominPlayerWin[1].SetActive(false);
					}
					if(dominationOwner=="player3") {
						slidersdominPlayerWin[2].SetActive(true);
					}else{
						slidersdominPlayerWin[2].SetActive(false);
					}
					if(dominationOwner=="player4") {
						slidersdominPlayerWin[3].SetActive(true);
					}else{
						slidersdominPlayerWin[3].SetActive(false);
					}

				}
				// Mashup repeats the standalone rules keyed on sousgametype. Its deathmatch always
				// uses the lives rule, with no kill-limit branch.
				if (gametype=="mashup") {
					if (sousgametype=="deathmatch") {
						if (player1deathcount>=deathcount) {
							d1=false;
						}
						if (player2deathcount>=deathcount) {
							d2=false;
						}
						if (player3deathcount>=deathcount) {
							d3=false;
						}
						if (player4deathcount>=deathcount) {
							d4=false;
						}
						if (d1==false) {
							intd1=0;
						}
						if (d2==false) {
							intd2=0;
						}
						if (d3==false) {
							intd3=0;
						}
						if (d4==false) {
							intd4=0;
						}
						if (intd1+intd2+intd3+intd4<2) {
							StartCoroutine(endround());
						}
						if (intd1+intd2+intd3+intd4==2) {
							if (player1deathcount==deathcount-1||player2deathcount==deathcount-1||player3deathcount==deathcount-1||player4deathcount==deathcount-1) {
								if (d1) {
									playerrestant1=player1;
									if (deuceplayer1==string.Empty) {
										deuceplayer1="player1";
									}
								}
								if (d2) {
									if (playerrestant1==null) {
										playerrestant1=player2;
										if (deuceplayer1==string.Empty) {
											deuceplayer1="player2";
										}
									}
									if (playerrestant1!=player2) {
										playerrestant2=player2;
										if (deuceplayer2==string.Empty) {
											deuceplayer2="player2";
										}
									}
								}
								if (d3) {
									if (playerrestant1==null) {
										playerrestant1=player3;
										if (deuceplayer1==string.Empty) {
											deuceplayer1="player3";
										}
									}
									if (playerrestant1!=player3) {
										playerrestant2=player3;
										if (deuceplayer2==string.Empty) {
											deuceplayer2="player3";
										}
									}
								}
								if (d4) {
									if (playerrestant1==null) {
										playerrestant1=player4;
										if (deuceplayer1==string.Empty) {
											deuceplayer1="player4";
										}
									}
									if (playerrestant1!=player4) {
										playerrestant2=player4;
										if (deuceplayer2==string.Empty) {
											deuceplayer2="player4";
										}
									}
								}
								if (playerrestant1!=null&&playerrestant2!=null){
									if (first==false) {
										((Rigidbody2D)playerrestant1.GetComponent(typeof(Rigidbody2D))).interpolation=RigidbodyInterpolation2D.Interpolate;
										((Rigidbody2D)playerrestant2.GetComponent(typeof(Rigidbody2D))).interpolation=RigidbodyInterpolation2D.Interpolate;
										first=true;
									}
									if (Mathf.Abs(playerrestant1.transform.position.x-playerrestant2.transform.position.x)<=15&&Mathf.Abs(playerrestant1.transform.position.y-playerrestant2.transform.position.y)<=15) {
										positionCam();
									}else{
										resetCamLife();
									}
									if (Mathf.Abs(playerrestant1.transform.position.x-playerrestant2.transform.position.x)<=5&&Mathf.Abs(playerrestant1.transform.position.y-playerrestant2.transform.position.y)<=5) {
										if (damage==true) {
											slowing();
											slow=true;
										}
									}else{
										slow=false;
										slowing();
										//si le temps est ralenti il est arrete en premier, donc il dépop pas pendant la fin
									}
								}else{
									first=false;
								}
							}
							if (player1deathcount==deathcount-1) {
								((healthbar)healthbarplayer1.GetComponent(typeof(healthbar))).ralentitrigger=true;
							}
							if (player2deathcount==deathcount-1) {
								((healthbar)healthbarplayer2.GetComponent(typeof(healthbar))).ralentitrigger=true;
							}
							if (player3deathcount==deathcount-1) {
								((healthbar)healthbarplayer3.GetComponent(typeof(healthbar))).ralentitrigger=true;
							}
							if (player4deathcount==deathcount-1) {
								((healthbar)healthbarplayer4.GetComponent(typeof(healthbar))).ralentitrigger=true;
							}
						}
					}
					//gamemode capture the flag
					if (sousgametype=="capturetheflag") {
						if (flagwonplayer1==true||flagwonplayer2==true) {
							StartCoroutine(endround());
						}
					}
					if (sousgametype=="domination") {
						if (DominationPointplayer1>=DominationTarget||DominationPointplayer2>=DominationTarget||DominationPointplayer3>=DominationTarget||DominationPointplayer4>=DominationTarget) {
							StartCoroutine(endround());
							stoptimers=true;
							((dominationScript)GameObject.Find("domination point").GetComponent(typeof(dominationScript))).stopcount=true;
						}
						if (dominationOwner=="player1") {
							slidersdominPlayerWin[0].SetActive(true);
						}else{
							slidersdominPlayerWin[0].SetActive(false);
						}
						if(dominationOwner=="player2") {
							slidersdominPlayerWin[1].SetActive(true);
						}else{
							slidersdominPlayerWin[1].SetActive(false);
						}
						if(dominationOwner=="player3") {
							slidersdominPlayerWin[2].SetActive(true);
						}else{
							slidersdominPlayerWin[2].SetActive(false);
						}
						if(dominationOwner=="player4") {
							slidersdominPlayerWin[3].SetActive(true);
						}else{
							slidersdominPlayerWin[3].SetActive(false);
						}
						
					}
				}
				// A death is counted once for each frame in which the slot is null and still in
				// play, so the count stops rising only when the slot is filled again.
				if (wait) {
					if (player1==null) {
						if (d1) {
							((counter)counter1.GetComponent(typeof(counter))).death=true;
							player1deathcount+=1;
							// In deathmatch, a slot respawns only while under the lives limit; the
							// other modes always respawn.
							if (gametype=="deathmatch"||sousgametype=="deathmatch") {
								if (player1deathcount<deathcount) {
									StartCoroutine(spawnplayer1());
								}
							}else{
								StartCoroutine(spawnplayer1());
							}
						}
					}
					if (player2==null) {
						if (d2) {
							((counter)counter2.GetComponent(typeof(counter))).death=true;
							player2deathcount+=1;
							if (gametype=="deathmatch"||sousgametype=="deathmatch") {
								if (player2deathcount<deathcount) {
									StartCoroutine(spawnplayer2());
								}
							}else{
								StartCoroutine(spawnplayer2());
							}
						}
					}
					if (player3==null) {
						// Slots 3 and 4 take part only when PlayerPrefs marks them as human or AI,
						// so unconfigured slots never count deaths.
						if (PlayerPrefs.GetInt("player3Human")==1 || PlayerPrefs.GetInt("player3AI")==1) {
							if (d3) {
								((counter)counter3.GetComponent(typeof(counter))).death=true;
								player3deathcount+=1;
								if (gametype=="deathmatch"||sousgametype=="deathmatch") {
									if (player3deathcount<deathcount) {
										StartCoroutine(spawnplayer3());
									}
								}else{
									StartCoroutine(spawnplayer3());
								}
							}
						}
					}
					if (player4==null) {
						if (PlayerPrefs.GetInt("player4Human")==1 || PlayerPrefs.GetInt("player4AI")==1) {
							if (d4) {
								((counter)counter4.GetComponent(typeof(counter))).death=true;
								player4deathcount+=1;
								if (gametype=="deathmatch"||sousgametype=="deathmatch") {
									if (player4deathcount<deathcount) {
										StartCoroutine(spawnplayer4());
									}
								}else{
									StartCoroutine(spawnplayer4());
								}
							}
						}
					}
				}else{
					// Until wait is set, waiting() is started again on every frame.
					StartCoroutine(waiting());
				}
			}
		}	
		if (!System.Convert.ToBoolean(stopUpdateCampaign)) {
			// finishLevel is consumed here, so the finish-level flow starts only once per finished level.
			if (stopversus && finishLevel) {
				finishLevel=false;
				StartCoroutine(new FinishLevelCoroutine(this).GetEnumerator());
			}
			// Both players gone: stopUpdateCampaign is set to true first so this branch cannot run
			// again. A save value of 1 respawns the players and uses up the save; otherwise
			// gameOver starts.
			if (cangameover &&player1==null&& player2==null) {
				stopUpdateCampaign=true;
				if(PlayerPrefs.GetInt("save")==1){
					//spawn first player
					player1=(GameObject)Instantiate(player,spawn1,Quaternion.identity);
					// Control ids come from the controller prefs. For player1, a pref of 0 gives 4
					// and any other value gives 0. For player2, both prefs at 0 give 5, only its
					// own at 0 gives 4, only player1's at 0 gives 0, and neither at 0 gives 1, so
					// the two players never share an id.
					if (PlayerPrefs.GetInt("player1controllerCampaign")==0) {
						((movingplayer)player1.GetComponent(typeof(movingplayer))).playerId=4;
					}else{
						((movingplayer)player1.GetComponent(typeof(movingplayer))).playerId=0;
					}
					if (PlayerPrefs.GetInt("player2Campaign")==1) {
						player2=(GameObject)Instantiate(player,spawn2,Quaternion.identity);
						if (PlayerPrefs.GetInt("player2controllerCampaign")==0) {
							if(PlayerPrefs.GetInt("player1controllerCampaign")==0){
								((movingplayer)player2.GetComponent(typeof(movingplayer))).playerId=5;
							}else{
								((movingplayer)player2.GetComponent(typeof(movingplayer))).playerId=4;
							}
						}else{
							if(PlayerPrefs.GetInt("player1controllerCampaign")==0){
								((movingplayer)player2.GetComponent(typeof(movingplayer))).playerId=0;
							}else{
								((movingplayer)player2.GetComponent(typeof(movingplayer))).playerId=1;
							}
						}
					}
					// Players are detached and the spawn effect placed before they are activated.
					player1.transform.parent=null;
					((GameObject)Instantiate(CampaignPsSpawn1,spawn1,Quaternion.identity)).SetActive(true);
					player1.SetActive(true);
					if(player2){
						player2.transform.parent=null;
						((GameObject)Instantiate(CampaignPsSpawn2,spawn2,Quaternion.identity)).SetActive(true);
						player2.SetActive(true);
					}
					// The save is used up, so the next time both players are gone the game goes to
					// gameOver unless the save is set again.
					PlayerPrefs.SetInt("save",0);
					stopUpdateCampaign=false;
				}else{
					StartCoroutine(gameOver());
				}
			}
		}
	}
	/// <summary>
	/// Shows the current value and then counts. timeFought 37 reads "3.7" before it becomes 38.
	/// Each call schedules the next through bouclecountdeltaTime, so every outside call starts
	/// another chain of ticks.
	/// </summary>
	public virtual void countdeltaTime() {
		float timerCalcul= timeFought/10f;
		timecounter.text=""+timerCalcul;
		if (countTime) {
			timeFought++;
		}
		StartCoroutine(bouclecountdeltaTime());
	}
	/// <summary>
	/// WaitForSeconds uses scaled time, so the ticks slow down with Time.timeScale.
	/// </summary>
	public virtual IEnumerator bouclecountdeltaTime() {
		yield return new WaitForSeconds(0.1f);
		countdeltaTime();
	}
	/// <summary>
	/// The timed modes get a loading object and a 4 second pause. After that, the async load is
	/// polled until done, then the campaign gate is reopened, the ring system is opened and, on
	/// scene 1, actualCam is captured.
	/// </summary>
	public virtual IEnumerator load() {
		//no campaign no timer
		int intractTime = 0;
		if (gametype.Equals("versus")||gametype.Equals("deathmatch")||gametype.Equals("deathmatch")||gametype=="domination") {
			intractTime=1;
		}
		if (sousgametype.Equals("deathmatch")||sousgametype.Equals("domination")) {
			intractTime=1;
		}
		if (intractTime==1 && loadingGo) {
			(Instantiate(loadingGo,new Vector3(0,0,0),Quaternion.identity)as GameObject).SetActive(true);
			yield return new WaitForSeconds(4f);
		}
		// Loads by the name of the chosenlevel object, so that object's name must match a scene
		// name.
		Application.LoadLevelAsync(chosenlevel.name);
		// Wait until the level is fully loaded,
		// then start the coroutine in the scene that will spawn the character.
		while (Application.isLoadingLevel){
			yield return null;
		}
		stopUpdateCampaign=false;
		rondsystemopening(1);
		if (Application.loadedLevel==1) {
			StartCoroutine(UpdateRect());
		}
	}

	/// <summary>
	/// Every scene load runs the match set-up (LevelSetupCoroutine) once: on scene 1 it reads the
	/// versus settings and sets up the match or the campaign. The scene is already loaded here, so no
	/// further load is started.
	/// </summary>
	public virtual IEnumerator OnLevelWasLoaded() {
		return new LevelSetupCoroutine(this).GetEnumerator();
	}

	/// <summary>
	/// Opens (1) or closes (any other value) the close-up ring system: the ring's parent and the
	/// holder of the close-up camera, the pair the set-up switches from the zoom prefs.
	/// </summary>
	public virtual void rondsystemopening(int open) {
		rond.transform.parent.gameObject.SetActive(open == 1);
		newcam.SetActive(open == 1);
	}

	/// <summary>
	/// Waits until a camera renders and keeps it as actualCam, the view whose size and position
	/// the close-up zoom eases back to.
	/// </summary>
	public virtual IEnumerator UpdateRect() {
		while (Camera.current == null)
			yield return new WaitForEndOfFrame();
		actualCam = Camera.current.gameObject;
	}

	/// <summary>
	/// The camera targets the player at z -15, and the ring's parent sits 0.31 behind it. Size is
	/// 12.44 plus the main view's extra size scaled by how far the close-up still has to travel
	/// compared with the main camera's distance. With main size 20, 10 units left and the main
	/// camera 20 away, that is 12.44 + 7.56 * 0.5 = 16.22.
	/// </summary>
	public virtual void SetCamkills(GameObject playerZoom) {
		Vector3 destination = new Vector3(playerZoom.transform.position.x, playerZoom.transform.position.y, -15);
		rond.transform.parent.position = new Vector3(destination.x,destination.y,destination.z+0.31f);
		rond.SetActive(true);
		((Animator)rond.GetComponent(typeof(Animator))).SetBool("play", true);
		if ((newcamchild.transform.position - destination).magnitude > 0.1f) {
			float distance =  (newcamchild.transform.position - destination).magnitude;
			float zoom = ((Camera)actualCam.GetComponent(typeof(Camera))).orthographicSize-12.44f;
			((Camera)newcamchild.GetComponent(typeof(Camera))).orthographicSize = 12.44f + ((zoom) * (distance / (actualCam.transform.position - destination).magnitude));
			// Dividing deltaTime by timeScale keeps the easing near real-time speed during slow
			// motion, and the +0.01 avoids dividing by zero. At timeScale 1 and deltaTime 0.02 the
			// step is about 0.099.
			newcamchild.transform.position = Vector3.Lerp(newcamchild.transform.position, destination, Time.deltaTime / (Time.timeScale + 0.01f)*5);
		}else{
			// Within 0.1 units the camera snaps to the target at the final size of 12.44.
			camset=true;
			((Camera)newcamchild.GetComponent(typeof(Camera))).orthographicSize = 12.44f;
			newcamchild.transform.position = destination;
		}
		newcamchild.SetActive(true);
	}
	/// <summary>
	/// Eases the close-up back to actualCam's size and position at rate 7, resetting the ring
	/// animation on each step. Once within 0.1 units, the close-up camera and the ring are hidden.
	/// </summary>
	public virtual void resetCamKills() {
		Vector3 destination = actualCam.transform.position;
		if ((newcamchild.transform.position - destination).magnitude > 0.1f) {
			((Animator)rond.GetComponent(typeof(Animator))).SetBool("play", false);
			((Animator)rond.GetComponent(typeof(Animator))).SetTrigger("reset");
			
			camset=false;
			((Camera)newcamchild.GetComponent(typeof(Camera))).orthographicSize = Mathf.Lerp( ((Camera)newcamchild.GetComponent(typeof(Camera))).orthographicSize,((Camera)actualCam.GetComponent(typeof(Camera))).orthographicSize, Time.deltaTime / (Time.timeScale + 0.01f)*7);
			newcamchild.transform.position = Vector3.Lerp(newcamchild.transform.position, destination, Time.deltaTime / (Time.timeScale + 0.01f)*7);
			
		}else{
			camset=false;
			newcamchild.SetActive(false);
			rond.SetActive(false);
		}
		
	}
	/// <summary>
	/// Same zoom as SetCamkills, but aimed at the survivors' midpoint. Players at x 2 and 8 and y 0
	/// and 4 give a target of (5, 2, -15).
	/// </summary>
	public virtual void positionCam() {
		Vector3 destination = new Vector3((((playerrestant1.transform.position.x+playerrestant2.transform.position.x)/2)), ((playerrestant1.transform.position.y+playerrestant2.transform.position.y)/2), -15);
		rond.transform.parent.position = new Vector3(destination.x,destination.y,destination.z+0.31f);
		rond.SetActive(true);
		((Animator)rond.GetComponent(typeof(Animator))).SetBool("play", true);
		if ((newcamchild.transform.position - destination).magnitude > 0.1f) {
			float distance =  (newcamchild.transform.position - destination).magnitude;
			float zoom = ((Camera)actualCam.GetComponent(typeof(Camera))).orthographicSize-12.44f;
			((Camera)newcamchild.GetComponent(typeof(Camera))).orthographicSize = 12.44f + ((zoom) * (distance / (actualCam.transform.position - destination).magnitude));
			newcamchild.transform.position = Vector3.Lerp(newcamchild.transform.position, destination, Time.deltaTime / (Time.timeScale + 0.01f)*5);
		}else{
			camset=true;
			((Camera)newcamchild.GetComponent(typeof(Camera))).orthographicSize = 12.44f;
			newcamchild.transform.position = destination;
		}
		newcamchild.SetActive(true);
	}

}
