/*
 * Controls one fighter in a 2D Unity match, driven either by a Rewired controller or, when AI is
 * set, by a target-chasing routine that writes the same input fields. Each frame Update calls
 * GetInput to fill moveVector and the action flags (jump, attack, dash, throwing, protectshield),
 * and then ProcessInput and the climbing, ledge, parry and flag steps consume them, while
 * FixedUpdate applies the custom gravity force and the movement forces. Collision and trigger
 * callbacks set the ground, wall and ledge flags that those steps read, and short coroutines clear
 * cooldowns and animator parameters after fixed delays. Hits are counted on body pieces by colour,
 * and once deathcount passes deathcountmax, deathplayer turns the pieces and weapons into loose
 * physics objects and destroys the fighter.
 */
using UnityEngine;
using System.Collections;
using Rewired;

[System.Serializable]
public partial class movingplayer : MonoBehaviour {
public bool lockedplayer;
/// <summary>
/// Read only in the campaign branch of Start, where a value of 2 or 3 replaces the sword with the
/// hammer.
/// </summary>
public int numlock;
public bool AI;
int stuckFrames;
Rigidbody2D objrigid;
[HideInInspector]
public Vector2 velocity;
public int playerId;
/// <summary>
/// Start copies this onto the GameObject's tag and onto the gun bullet's tag. It also picks the
/// PlayerPrefs weapon key and the stats counter slot, and it is compared with the domination point
/// owner and with other fighters' tags in the AI raycast.
/// </summary>
public string  tagbody="player1";
public GameObject bullet;
public float timeregen;
public ParticleSystem armourps;
/// <summary>
/// Value that movespeed returns to after a parry, a kick, a wall-jump boost or leaving a ledge.
/// Perks and death change it too, so code that restores speed reads this rather than a constant.
/// </summary>
public float movespeeddefault= 40000;
/// <summary>
/// Multiplied by the stick value and Time.deltaTime in moveplayer. At 40000 with a 0.02 s physics
/// step, a full stick gives a force of 800 per step.
/// </summary>
public float movespeed = 40000;
/// <summary>
/// Swapped into movespeed for 0.5 s when the jump button is pressed against a wall with horizontal
/// input; resetspeed then puts movespeeddefault back.
/// </summary>
public float movespeedjump = 150000;

public Player player;
private Vector2 lookVector;
public Vector2 moveVector;
/// <summary>
/// Selects the movement mode in moveplayer: true pushes horizontally, false pushes only vertically
/// for wall climbing. climbingY clears it while clinging and sets it again on release.
/// </summary>
[HideInInspector]
public bool axe;
public GameObject currentplayer;
[HideInInspector]
public  bool jump;
[HideInInspector]
public  bool collidewall;
public  Vector2 jumpdefault;
[HideInInspector]
public  float jumpY;
[HideInInspector]
public  float jumpX;
/// <summary>
/// Floor for falling speed while sliding down a wall without climbing. ProcessInput adds 1 to the
/// vertical velocity each frame it is lower, so -14 becomes -13 on the next frame when this is -10.
/// </summary>
public  float velocityminwall = -10;
[HideInInspector]
public  bool collideground;
[HideInInspector]
public  bool collidegroundpen;
public ParticleSystem regenarationps;
[HideInInspector]
public  bool grimpeT ;
[HideInInspector]
public  bool climb ;
bool climbpress;
bool firstclimb;

  bool dash;
[HideInInspector]
 public  bool dashcooldown;
public float dashcooltime ;
 [HideInInspector]
 public float dashstop;
public float dashspeed;
public GameObject psdash;
public GameObject animobject;
public string animjump = "jump";
/// <summary>
/// The four velocity limits only gate whether moveplayer adds more force; they never clamp
/// velocity. The speeds compared with them are the speedX and speedY sampled in ProcessInput during
/// Update, so the check can lag one frame behind the physics step.
/// </summary>
public float maxvelocity= 15.0f;
public float minvelocity = -15;
public float maxvelocityY= 15.0f;
public float minvelocityY= -15.0f;
public float factorRun ;
int countregen=0;
[HideInInspector]
public float speedX;
[HideInInspector]
public float speedY;
[HideInInspector]
public  bool accrocheY;
public Animator  a;
public GameObject fix;
public Vector2 gravitydefault;
public float gravityX= 0.0f;
public float gravityY;

[HideInInspector]
public bool climbanim ;
[HideInInspector]
public  bool climbscale ;
[HideInInspector]
 public bool big;
[HideInInspector]
 public float k;
public Transform grimpeS;
[HideInInspector]
 public bool allowspeed;
 public Transform grimpeZ;
 [HideInInspector]
 public  bool grimpeM =false;
 [HideInInspector]
 public  bool grimpeJ =false;

public  float grimpeforce ;
 bool sensS ;
[HideInInspector]
public bool gr;

public GameObject jumpps1;
public GameObject jumpps2;
public GameObject grimpeps;
[HideInInspector]
public  bool climbJ;
public GameObject originepee;
public GameObject epee;
public GameObject hammer;
bool lostground;
public GameObject spear;

[HideInInspector]
public bool attack;
[HideInInspector]
public bool attackcooldown;
public float attackcooltime;
[HideInInspector]
public GameObject master;
[HideInInspector]
public int deathcount;
Component[] rigds;
Component[] rams;
public GameObject dep;
public GameObject tete;
public int deathcountmax;

/// <summary>
/// Both grounded and wall jumps in ProcessInput require this flag. No shown code changes it from
/// its initial true.
/// </summary>
[HideInInspector]
public bool thunder=true;
[HideInInspector]
public bool epeeexist=true;
 [HideInInspector]
public bool originepeeexist=true;
[HideInInspector] public bool hammerexist;
[HideInInspector] public bool spearexist;
[HideInInspector]
public bool throwing;
[HideInInspector]
public bool shieldexist;
public GameObject shieldg;
[HideInInspector]
public shieldscript shieldy;
[HideInInspector]
public bool grimpecd;
public float throwingspeed;
[HideInInspector]
public bool par;
[HideInInspector]public bool protectshield;
public GameObject swordpary;
[HideInInspector]
public bool attackstate;

public GameObject ombrecollider;
public GameObject colliderDDD;
[HideInInspector]
public bool stomp;
public GameObject[] cubehead;
[HideInInspector]
public bool paryhandstate;
[HideInInspector]
public bool resetgravandmovespeed;
[HideInInspector]
public bool check;
public GameObject roll;
/// <summary>
/// Body rigidbodies scanned at death; only entries that also carry a ramasse component can be
/// detached as loose parts.
/// </summary>
public Rigidbody2D[] allrigds;
public ramasse[] allramasse;
public CircleCollider2D circlecollider1;
public CircleCollider2D circlecollider2;
public BoxCollider2D Boxcollider;
bool grcool=true;

//SOUND
public AudioSource jumpfx;
public AudioSource soundattack;
public AudioSource soundattackheavy;
public AudioSource soundattackholding;
public ParticleSystem psreadyattack;
public AudioSource  dashfx;
public AudioSource  grimpefx;


public Transform target;
[HideInInspector]
public bool targetbool;
[HideInInspector]
public bool targetswordbool;
public Transform swordtarget;
[HideInInspector]
public bool shoot;
public Transform transformthrow;
[HideInInspector]
public bool shootcool;
[HideInInspector]
public bool protectbool ;
/// <summary>
/// Latch for the AI's direction override when the target is far above or below. While false, no new
/// left or right choice is made; resetdir sets it back to true 3 s after a choice.
/// </summary>
[HideInInspector]
public bool bool1=true;
[HideInInspector]
public bool boolright;
[HideInInspector]
public bool boolleft;
bool crouchStuck;
string activeweapon="epee";
public GameObject bloodspit;
bool kick;
public Transform abstractTarget;
bool paryss=true;
[HideInInspector]
public bool damaging;
bool stopvelocity;
bool protectsword;
bool protectcooldown;
bool canstart=true;
public string lasttouchedobject;

[HideInInspector]
public bool getflag;
[HideInInspector]
public bool caryflag;
public GameObject flag;
public GameObject flagcc;
[HideInInspector]
public bool flaggametype;
public Transform targetflag;
public Transform wintarget;
public Transform movingtarget;
[HideInInspector]
public bool haswon;
float vibrationforce;
bool vibrationactive;
[HideInInspector]
public bool candamage;

[HideInInspector]
public bool GoUp;
[HideInInspector]
public bool winning;
public GameObject cape;
public GameObject couronne;
public ParticleSystem getgun;
bool kickReady=true;
public AudioSource deathsound;
bool dominationgametype;
GameObject dZone;
bool guncool;
[HideInInspector]
public bool gun;
public GameObject gunGo;
bool attackhold;
bool throwcool;
public GameObject gunthrow;
public ParticleSystem gunthrowps;
[HideInInspector]
bool stop;
bool fly;
public AudioSource throwsfx;
/// <summary>
/// Loaded in Start from the gamechooser's y2. At death, a body part is detached only while its
/// running count stays below this value, and it also bounds the search of dynamicRigidbodies.
/// </summary>
int maxphysic ;
public GameObject[] transparentfxs;
public GameObject destroytfx;
public ParticleSystem psreadyattackgun ;
public AudioSource shootgunsfx;
public AudioSource heavyshootsfx;

public GameObject dashkill ;
bool canheavyattack;

public GameObject spearbig;
[HideInInspector]
public GameObject uptarget;
[HideInInspector]
public bool setgrimpe;
public AudioSource ramsound;

public ParticleSystem[] jumpps;
public AudioSource djumpsfx;
int detourFrames;

/// <summary>
/// Reads the match setup before play. Because the gamechooser comes from master, which Awake finds
/// by name, Awake has to run first. Settings come from PlayerPrefs keyed by game type and by player
/// slot, and they decide health, weapon, heavy attack, dash kill, game-mode flags and rumble.
/// </summary>
public void Start () {
	objrigid = GetComponent(typeof( Rigidbody2D)) as Rigidbody2D ;
	player = ReInput.players.GetPlayer(playerId);

string weaponKey=null;
string spritechooser=null;
	
	// The gametype string prefixes several PlayerPrefs keys below, so "versus" reads
	// "versusdashkill" and "healthversus".
	string gametype=((gamechooser) master.GetComponent(typeof(gamechooser) ) ).gametype;

if (PlayerPrefs.GetInt(gametype+"dashkill")==1)
{

dashkill.SetActive(true);

}
//Health setting


if (gametype!="campaign")
{
deathcountmax=PlayerPrefs.GetInt("health"+gametype);
	

if (!AI){
	// The slot name is built from tagbody. A tagbody other than player1 to player4 leaves
	// spritechooser null, and since null concatenates as an empty string the key becomes just
	// "weapon".
	if (((movingplayer)(GetComponent(typeof(movingplayer))) ).tagbody =="player1"  )
		 		 
		 {
			 
		   spritechooser = "player1Spritechooser";
		  					  
		  }
		  if (((movingplayer)(GetComponent(typeof(movingplayer))) ).tagbody =="player2"  )
		 		 
		 {
			 
		   spritechooser = "player2Spritechooser";

		  }
		  
		  if (((movingplayer)(GetComponent(typeof(movingplayer))) ).tagbody =="player3"  )
		 		 
		 {
			 
		   spritechooser = "player3Spritechooser";

		  }
		  
		  if (((movingplayer)(GetComponent(typeof(movingplayer))) ).tagbody =="player4"  )
		 		 
		 {
			 
		   spritechooser = "player4Spritechooser";

		  }
	
weaponKey = spritechooser+"weapon";

int weaponNum=	PlayerPrefs.GetInt( weaponKey);

// Weapon codes: 1 hammer, 2 spear, 3 gun, and any other value keeps the sword. Pointing epee at
// the new weapon makes the parry, attack and death code act on it. GetInput still re-derives epee
// each frame from which weapon is active.
if (weaponNum==1)
{
	
	
	hammer.SetActive(true);
	epee.SetActive(false);
	epee=hammer;
	
}
if (weaponNum==3)
{
	
	
	gunGo.SetActive(true);
	epee.SetActive(false);
	gun=true;
	
}
	
	if (weaponNum==2)
{
	
	
	spear.SetActive(true);
	epee.SetActive(false);
	epee=spear;
}

}



			 }
			 else if (numlock==2||numlock==3)
			 {

						hammer.SetActive(true);
				epee.SetActive(false);
				epee=hammer;
			 }


// The tag is set from tagbody here, so other fighters' tag checks and the AI's same-team test in
// ray only hold after Start.
gameObject.tag=tagbody;
if (gun)
{
	shieldg.SetActive(false);
}


// A gun loadout hides the sword, starts the gun's ready particles, switches the animator to its
// gun layer, and tags bullets with this fighter's tag.
if (gun)
{
	
	gunGo.SetActive(true);
	epee.SetActive(false);
	
	gunthrowps.Play();
      a.SetBool ("gun",true);
	  bullet.tag = tagbody;

}

if (winning)
{
	
	
	cape.SetActive(true);
	couronne.SetActive(true);
}


// In the campaign, a heavy attack is allowed only when "heavyattackcampaign" is not 0; every other
// game type always allows it. ApplyPerks reads the same key again.
if (((gamechooser) master.GetComponent(typeof(gamechooser) ) ).gametype=="campaign")
{
	
	if (PlayerPrefs.GetInt("level6done")==1)
	{

		
		couronne.SetActive(true);
	}
	
	
	if ( PlayerPrefs.GetInt("heavyattackcampaign") == 0 )
	{
		
		canheavyattack = false;

	}
	else
	{
		
		canheavyattack = true;
	}
}
else
{
	canheavyattack = true;
}


maxphysic =((gamechooser) ( GameObject.Find("mastergame")).GetComponent(typeof(gamechooser) ) ).y2;

	// A mode counts as domination or capture the flag when either the main type or the sub type
	// names it. Both booleans select AI branches in GetInput.
	if (((gamechooser) master.GetComponent(typeof(gamechooser) ) ).gametype=="domination" || ((gamechooser) master.GetComponent(typeof(gamechooser) ) ).sousgametype=="domination")
	{
		
		dominationgametype=true;
		
	}
	
	if (dominationgametype)
	{
		
		dZone=GameObject.Find("domination point");
		
		
	}
	
	uptarget=GameObject.Find("uptarget");
	
	
	if (((gamechooser) master.GetComponent(typeof(gamechooser) ) ).gametype=="capturetheflag" || ((gamechooser) master.GetComponent(typeof(gamechooser) ) ).sousgametype=="capturetheflag" )
	{
		
		flaggametype = true;
		
	}
	

	//vibration
	
	if (PlayerPrefs.GetInt("vibrate")==0){
		
		vibrationactive=true;
		
	}
	else 
	{
		vibrationactive=false;
		
	}

	
	// Cleared so the one-time start burst in moveplayer cannot fire until stopadvandce sets it
	// again after the stick is released on the ground.
	canstart=false;
	
	
		// Only player ids 0 to 3 are treated as XInput pad indices. They start with rumble force 0
		// and stopped motors, so the vibre(1) pulse below begins from a known level.
		if (playerId==0 || playerId==1|| playerId==2 || playerId==3)
	{
		
		
			vibrationforce=0;
			
			
			XInputDotNetPure.GamePad.SetVibration((XInputDotNetPure.PlayerIndex)playerId,0,0);
	}


vibre(1);
}


/// <summary>
/// Runs before Start and finds the "mastergame" object by name, which Start then depends on. It
/// also caches the shield script, and hides the shadow collider's parent when the "shadows"
/// preference is 1.
/// </summary>
public void Awake () {

master = GameObject.Find("mastergame");
shieldy = (shieldscript)shieldg.GetComponent(typeof(shieldscript));
	
	if ( PlayerPrefs.GetInt("shadows")==1)
		{
		
		ombrecollider.transform.parent.gameObject.SetActive(false);
		
		}
		// Starts the fighter with a rightward stick value, so facing and the AI raycast direction
		// have a non-zero vector before the first input read.
		moveVector.x = 1;
		
		}



/// <summary>
/// Physics step, skipped entirely once death has set stop. For the AI without allowspeed it first
/// tames speed, then applies gravity unless inside a slope trigger, then movement, and for the AI a
/// forward raycast.
/// </summary>
public void FixedUpdate(){
	
	if (!stop)
	{
		if (AI && allowspeed == false){
	velocity.x = Mathf.Abs(objrigid.velocity.x);
	velocity.y = Mathf.Abs(objrigid.velocity.y);
	
		// Horizontal damping: above 20 the speed is cut to 80% each physics step, so 25 becomes 20
		// and then stays. Vertical speed above 30 is snapped to 29 with its sign kept, so -40
		// becomes -29.
		if (velocity.x > 20){
			    
				objrigid.velocity = new Vector2(objrigid.velocity.x * 0.8f,  objrigid.velocity.y);
				}
	
	
		if (velocity.y > 30){
			    
					if (objrigid.velocity.y > 0){
							
							objrigid.velocity = new Vector2(objrigid.velocity.x,  29);
							
							}
							else 
							{
							
								objrigid.velocity = new Vector2(objrigid.velocity.x,  -29);
							
								}
				}
		
	}
	if (!fly)
	{
		gravity();

	}
	
		moveplayer();
		
		if (AI)
		{
			ray();
		}
	}
	
}



public void Update (){
	
	
	// Nothing runs after death or while time is scaled to 0.1 or below. The order matters:
	// checksword refreshes the weapon flags before attacks and input use them, and GetInput must
	// fill moveVector and the flags before ProcessInput and the climbing steps consume them.
	if (!stop && Time.timeScale > 0.1f )
	{
	
	
	if (throwing)
	StartCoroutine_Auto( throwwant() );
	checksword();

	
	// Started every frame, but deathplayer does its work only once deathcount is above
	// deathcountmax and stop is still false.
	StartCoroutine_Auto( deathplayer() );
	
	//ATTACK
	
		if (attack)
	StartCoroutine_Auto(attackplay());
		
	animparameters();
	
	//FIXE SCALE
	Quaternion rotatez = transform.rotation;
	// Writes 0 into the raw quaternion's z component, not into an Euler angle.
	rotatez.z =  0;
	transform.rotation = rotatez;
	//FIXE SCALE
	
	
	GetInput ();
    ProcessInput ();
	
	climbingY();
	
	groundp();
	grimpe();
	
	scaleV();
	

	
		pary();
		
		
		flagctrl();
		
	
		if (haswon)
			stopw();

	}
		
}


// Per-frame animator parameters: "baisse" (crouch) while holding down on the ground.
public void animparameters (){
	a.SetBool("baisse", collideground && moveVector.y < -0.2f);
}

/// <summary>
/// Custom gravity added as a force every physics step. gravityY is switched by other steps: 0 while
/// clinging or on a ledge, doubled while guarding, -5000 during a forced guard break, and
/// gravitydefault.y otherwise.
/// </summary>
public void gravity (){

	GetComponent<Rigidbody2D>().AddForce(new Vector2(gravityX,gravityY));

}

/// <summary>
/// Turns stick input into forces on currentplayer. Inside a slope trigger (fly) the whole
/// moveVector pushes, but only while both speeds are inside their limits. On the ground only the x
/// part pushes, and while clinging (axe false) only the y part does.
/// </summary>
public void moveplayer(){
if (axe)
 {
 	if (fly)
	{
		if(speedX < maxvelocity && speedX > minvelocity && speedY < maxvelocityY && speedY > minvelocityY)
  		currentplayer.GetComponent<Rigidbody2D>().AddForce(moveVector  * movespeed *  Time.deltaTime);	
	}
	else
{
	if (moveVector.x != 0 && speedX < maxvelocity && speedX > minvelocity)
	{
		
		// For player ids 4 to 7, a human who starts moving on solid ground gets an instant
		// velocity of (maxvelocity - 5) times the facing sign: with maxvelocity 15 and facing left
		// that is -10. canstart then blocks repeats until stopadvandce re-arms it.
		if (playerId==4 || playerId==5 || playerId==6 || playerId==7)
		{
			
		if (canstart && !AI && !collidegroundpen && collideground)
		{
		
			
    		currentplayer.GetComponent<Rigidbody2D>().velocity = new Vector2 ((maxvelocity-5)*animobject.transform.localScale.x,  currentplayer.GetComponent<Rigidbody2D>().velocity.y);
		canstart = false;
		}
	}
	
    	currentplayer.GetComponent<Rigidbody2D>().AddForce(new Vector2 (moveVector.x,0)  * movespeed *  Time.deltaTime);	
		
	}
}

 }
if (axe == false)
 {
    if (moveVector.y != 0 || moveVector.x != 0)
	{
		if (speedY < maxvelocityY && speedY > minvelocityY)
	currentplayer.GetComponent<Rigidbody2D>().AddForce(new Vector2 (0,moveVector.y ) * movespeed *  Time.deltaTime);
	}
	else
	{
	// While clinging with no stick input at all, vertical velocity is zeroed so the fighter holds
	// its height on the wall.
	currentplayer.GetComponent<Rigidbody2D>().velocity = new Vector2 (currentplayer.GetComponent<Rigidbody2D>().velocity.x, 0);
	}
		 }
}



/// <summary>
/// Fills moveVector and the action flags for this frame, from the controller for humans or from
/// target-chasing rules for the AI. The current weapon is re-derived first, so epee always names
/// the active hammer, the active spear, or else the original sword.
/// </summary>
public void GetInput ()
	{
	Vector3 targetpos = default(Vector3);

	if (hammer.activeInHierarchy==true)
	{
		epee=hammer;
		shieldg.SetActive(false);
	}
	else if (spear.activeInHierarchy==true)
	{

		
		epee= spear;
		shieldg.SetActive(false);
	}
	else epee= originepee;
	
	if (AI)
				{
					
					if (movingtarget != null)
					{
					
					// targetpos is read before the mode logic below picks this frame's target, so
					// a target chosen here is only steered toward on the next frame.
					targetpos = movingtarget.position;
					
					// Stuck detection counts frames. After more than 160 frames below speed 0.2,
					// the AI heads for the chased position mirrored through the origin: a target,
					// flag or point at (10,3) sends it toward (-10,-3). After 120 more frames it
					// drops that detour.
					if (objrigid.velocity.magnitude < 0.2f)
					{stuckFrames++;
						if (stuckFrames > 160)
						{
							stuckFrames=0;
							abstractTarget.position = -targetpos;
							movingtarget=abstractTarget;
						}
					}
					else
					{
						stuckFrames = 0;
					}
					
					if (movingtarget==abstractTarget)
					{
						
						detourFrames++;
						if (detourFrames > 120){
							movingtarget=null;
							
							detourFrames=0;
							stuckFrames=0;
						}
						
					}
					}
					
					
				// Deathmatch rules: chase the rival target when it has a movingplayer, or a known
				// sword when unarmed. A detour in progress is kept.
				if ( !flaggametype &&  !dominationgametype)
					{
					
					if (movingtarget != abstractTarget)
					
					{
					movingtarget = null;
									
					if (target!=null && target.GetComponent(typeof(movingplayer)))
						movingtarget=target;
					}
					
					
					if (epeeexist==false && movingtarget!=abstractTarget && swordtarget!=null)
						movingtarget=swordtarget;
					
					
					
					if (movingtarget!=null)
						{
					
					targetbool=true;
					
						// A crouching AI that has come to a full stop gets a small upward nudge of
						// 50.
						if (a.GetBool("baisse")==true && objrigid.velocity == new Vector2(0,0))
						{
							
							objrigid.AddForce(new Vector2(0,50));
							
							}
					
					
					// An AI pushing sideways that is not moving while the walk animation plays
					// gets an upward push of 100, which lifts it over a small step.
					if (moveVector.x>0.2f || moveVector.x<-0.2f)
						{
							if (Mathf.Abs(objrigid.velocity.x)< 0.01f&& grimpeT == false
							&& a.GetCurrentAnimatorStateInfo(0).IsName("walkandrun"))
							{
								
								objrigid.AddForce(new Vector2(0,100));
								
							
							}
			
						}
						
						
						if (grimpeT) protectshield=false;
						
						if (GoUp && movingtarget!=target)
								movingtarget = uptarget.transform;
						
						
					// With a weapon the AI steers once the target is more than 1 unit away
					// sideways, or in any sideways direction when the vertical gap is over 6.
					// Inside a ±5 box it attacks; inside ±4.8 it also stops sideways. A target 3
					// right and 2 up therefore gives attack true and moveVector.x 0.
					if (epeeexist){
					
						if (targetpos.x -transform.position.x >1) moveVector.x =1;
						if (targetpos.x -transform.position.x <-1) moveVector.x =-1;
						
						if (targetpos.y - transform.position.y > 6 ||
						targetpos.y - transform.position.y < -6){
							
										if (targetpos.x -transform.position.x >0) moveVector.x =1;
										if (targetpos.x -transform.position.x <0) moveVector.x =-1;
							
							}
					
					if (target!=null)
					{
						if( (target.transform.position.x - transform.position.x) > -4.8f && (target.transform.position.x - transform.position.x) < 4.8f
						&&  (target.transform.position.y - transform.position.y)>-4.8f &&  (target.transform.position.y - transform.position.y)< 4.8f)
						{
							attack=true;
							
							objrigid.velocity = new Vector2(0, objrigid.velocity.y);

							moveVector.x=0;
							
						}
						
						
						if( (target.transform.position.x - transform.position.x) > -5 && (target.transform.position.x - transform.position.x) < 5
						&&  (target.transform.position.y - transform.position.y)> -5 &&  (target.transform.position.y - transform.position.y)< 5)
						{
							attack=true;
							
							
						}
					else
					{
						attack=false;
					}
					}
					}
					else if (swordtarget == null)
					{
						if (targetpos.x -transform.position.x >3) moveVector.x =1;
						if (targetpos.x -transform.position.x <-3) moveVector.x =-1;
					}
						
					//***ATTACK
		
	if  ( (collidewall )  && collideground==false)	
				
		{
			
			// Stuck against a wall in the air with zero sideways velocity, the AI is pushed away
			// from its own stick direction with a force of 5000.
			if (objrigid.velocity.x==0)
			 objrigid.AddForce(-moveVector * 5000);
		}
		
							
				// Vertical input: above 1 gives 1, below -1 gives -1, strictly between gives 0. A
				// gap of exactly ±1 keeps the previous value, so 0.5 gives 0 and 3 gives 1.
				if (targetpos.y - transform.position.y >1) moveVector.y =1;
				if (targetpos.y - transform.position.y <-1) moveVector.y =-1;
				if (targetpos.y - transform.position.y <1) 
				if (targetpos.y - transform.position.y >-1) moveVector.y =0;
		
						
					
					// A target more than 20 above triggers a dash and more than 6 above a jump,
					// unless climbing. Domination uses 12 for the dash.
					if (targetpos.y - transform.position.y >20	&& climbanim == false )
					{
						dash = true;
					}
					
					else{
						
						dash = false;
						}
					
					
					if (targetpos.y - transform.position.y >6	&& climbanim == false )
					{
						jump = true;
					}
					
					else{
					
						jump = false;
						
						}
						
						
						
					// Only a target more than 20 to the right counts here, because the difference
					// is not made absolute; the dash also needs zero sideways velocity. Domination
					// uses 15.
					if (climbanim == false)
					
						if( movingtarget.position.x - transform.position.x > (20))
					if (objrigid.velocity.x==0)
						dash=true;
					
					if (grimpeJ)
					{
						moveVector.x = 0;
						jump=true;
					}
						
						
					// The AI guards with shield and sword while its rival throws, and protectbool
					// holds that guard for 1 s through resetpary. It also guards during the
					// rival's attackstate, and otherwise drops the guard unless protectbool is
					// still set.
					if (target !=null && target.GetComponent(typeof(movingplayer))){
					if (((movingplayer) target.GetComponent(typeof(movingplayer)) ).throwing == true){
						
					protectshield= true;
							protectsword = true;
							
						protectbool = true;
						
						StartCoroutine_Auto(resetpary());
					}
					
					if (((movingplayer) target.GetComponent(typeof(movingplayer)) ).attackstate == true){
						
						protectshield= true;
						protectsword = true;
					
						
					}
					else if (protectbool == false) 
					{
						
						protectshield = false;
					protectsword = false;
					
					
					}	}	
					
					
					
					// While climbing with the target within 1 unit of its height, the AI pushes
					// away from its stick direction with 5000.
					if (climbanim)
					{
						
						if( targetpos.y - transform.position.y < 1)
						if( targetpos.y - transform.position.y > -1)
								objrigid.AddForce(-moveVector * 5000);
					
					}
							// climb is forced on and then cleared when the stick points away from
							// the side climbscale records: with climbscale true and moveVector.x
							// -1 it ends false.
							climb =true;
					if (climb == true)
					{
						if (climbscale ==true && moveVector.x < 0) climb =false;
						if (climbscale ==false && moveVector.x > 0) climb =false;
						
						
					}
					
					
					
				if(collidegroundpen)
					{
						jump = true;
					}
						
						
						// When ray has seen an enemy ahead and a sword target is known,
						// Random.Range(0,5) below 1 (about one chance in five) turns it into a
						// throw. Any other roll starts a 1 s shootcool that keeps ray from firing
						// again.
						if (swordtarget != null && shoot){
							
				float aleashoot = Random.Range(0f,5f);
			
							if (aleashoot < 1){
								throwing = true;
								shoot = false;
							
							}
							
							else 
							{
								
								shootcool = true;
								shoot = false;
								
								StartCoroutine_Auto(shootcooldown());
								
								}
							
							}
							
							
							
						
						// Unarmed with a sword in sight, the AI cancels any throw and heads
						// straight for the sword, stepping on even the smallest sideways
						// difference.
						if (epeeexist==false && swordtarget != null){
							
							targetswordbool=true;
							throwing = false;
							movingtarget = swordtarget;
						
						if (targetpos.x -transform.position.x > 0) moveVector.x =1;
						if ( targetpos.x -transform.position.x < 0) moveVector.x =-1;
						
						
						}
						else targetswordbool=false;
							
							
						// With a target more than 15 below or 10 above while chasing targetflag,
						// one direction toward the target's x is chosen and bool1 blocks new
						// choices for 3 s. Both flags are cleared right after use, so the override
						// acts only in the frame it is chosen.
						if (target!=null){
				if (movingtarget == targetflag){
						if (target.position.y - transform.position.y < -15 || target.position.y - transform.position.y > 10)

						if (bool1){
							boolright=false;
						boolleft=false;
						
						if( target.position.x - transform.position.x > 0)
							{
								bool1=false;
							boolright=true;
						StartCoroutine_Auto(resetdir());
							
							}
						if (target.position.x - transform.position.x < 0)
						{bool1=false;
							boolleft=true;
						StartCoroutine_Auto(resetdir());
						}
						
						}
						
					}
					else {boolright=false;
						boolleft=false;}
					
					
						if (boolright) moveVector.x = 1;
						if (boolleft) moveVector.x = -1;
							boolright=false;
						boolleft=false;
							
							if (movingtarget != targetflag && climbanim)
	            			moveVector.y =1;
							}
							else {
								bool1=true;}
						
						// A crouching AI with exactly zero velocity reverses its vertical input
						// and dashes to get free.
						if (a.GetBool("baisse")){
							if (objrigid.velocity.y == 0){
								if (objrigid.velocity.x==0){
								
		crouchStuck=true;
								
									moveVector.y = -moveVector.y;

								dash = true;
								
								}
								
								}
							
							}
								
			// GoUp sends the AI upward whenever it is not chasing its rival; the same test earlier
			// swaps movingtarget to uptarget.
			if (GoUp && movingtarget!=target)
							moveVector.y = 1;
					}
					
					else{
						
						// With no target, every AI intent is cleared so the fighter stands still
						// and drops its guard.
						targetbool=false;
						targetswordbool=false;
						attack=false;
						jump=false;
			
						moveVector = new Vector2(0,0);
						
						protectshield = false;
						protectsword = false;
						
					}

						
				}
			
			
			
			// Capture-the-flag rules: head for the flag, switch to the rival when it carries the
			// flag, and head for wintarget once this fighter has or is picking up the flag. Later
			// checks override earlier ones.
			if (flaggametype)
				{
					
					if (movingtarget != abstractTarget)
					
					{
					movingtarget = null;
					
					if (targetflag!=null) {
					movingtarget=targetflag;
						}
						
					
					if (target!=null && target.GetComponent(typeof(movingplayer)) && ((movingplayer) target.GetComponent(typeof(movingplayer)) ).caryflag==true){
						movingtarget=target;
					}
						 	
					if (caryflag || getflag) movingtarget = wintarget;}
					
					
					
					if (movingtarget!=null)
						{
					
					targetbool=true;
					
						if (a.GetBool("baisse")==true && objrigid.velocity == new Vector2(0,0))
						{
							
							objrigid.AddForce(new Vector2(0,50));
							
							}
					
					
					if (moveVector.x>0.2f || moveVector.x<-0.2f)
						{
							if (Mathf.Abs(objrigid.velocity.x)< 0.01f&& grimpeT == false
							&& a.GetCurrentAnimatorStateInfo(0).IsName("walkandrun"))
							{
								
								objrigid.AddForce(new Vector2(0,100));
								
							
							}
			
						}
						
						
						if (grimpeT) protectshield=false;
						
						if (GoUp && movingtarget!=target)
								movingtarget = uptarget.transform;
						
						
					if (epeeexist){
					
						if (targetpos.x -transform.position.x >1) moveVector.x =1;
						if (targetpos.x -transform.position.x <-1) moveVector.x =-1;
						
						if (targetpos.y - transform.position.y > 6 ||
						targetpos.y - transform.position.y < -6){
							
										if (targetpos.x -transform.position.x >0) moveVector.x =1;
										if (targetpos.x -transform.position.x <0) moveVector.x =-1;
							
							}
					
					if (target!=null)
					{
						if( (target.transform.position.x - transform.position.x) > -4.8f && (target.transform.position.x - transform.position.x) < 4.8f
						&&  (target.transform.position.y - transform.position.y)>-4.8f &&  (target.transform.position.y - transform.position.y)< 4.8f)
						{
							attack=true;
							
							objrigid.velocity = new Vector2(0, objrigid.velocity.y);

							moveVector.x=0;
							
						}
						
						
						if( (target.transform.position.x - transform.position.x) > -5 && (target.transform.position.x - transform.position.x) < 5
						&&  (target.transform.position.y - transform.position.y)> -5 &&  (target.transform.position.y - transform.position.y)< 5)
						{
							attack=true;
							
							
						}
					else
					{
						attack=false;
					}
					}
					}
					else if (swordtarget == null)
					{
						if (targetpos.x -transform.position.x >3) moveVector.x =1;
						if (targetpos.x -transform.position.x <-3) moveVector.x =-1;
					}
						
					//***ATTACK
		
	if  ( (collidewall )  && collideground==false)	
				
		{
			
			if (objrigid.velocity.x==0)
			 objrigid.AddForce(-moveVector * 5000);
		}
		
							
				if (targetpos.y - transform.position.y >1) moveVector.y =1;
				if (targetpos.y - transform.position.y <-1) moveVector.y =-1;
				if (targetpos.y - transform.position.y <1) 
				if (targetpos.y - transform.position.y >-1) moveVector.y =0;
		
						
					
					if (targetpos.y - transform.position.y >20	&& climbanim == false )
					{
						dash = true;
					}
					
					else{
						
						dash = false;
						}
					
					
					if (targetpos.y - transform.position.y >6	&& climbanim == false )
					{
						jump = true;
					}
					
					else{
					
						jump = false;
						
						}
						
						
						
					if (climbanim == false)
					
						if( movingtarget.position.x - transform.position.x > (20))
					if (objrigid.velocity.x==0)
						dash=true;
					
					if (grimpeJ)
					{
						moveVector.x = 0;
						jump=true;
					}
						
						
					if (target !=null && target.GetComponent(typeof(movingplayer))){
					if (((movingplayer) target.GetComponent(typeof(movingplayer)) ).throwing == true){
						
					protectshield= true;
							protectsword = true;
							
						protectbool = true;
						
						StartCoroutine_Auto(resetpary());
					}
					
					if (((movingplayer) target.GetComponent(typeof(movingplayer)) ).attackstate == true){
						
						protectshield= true;
						protectsword = true;
					
						
					}
					else if (protectbool == false) 
					{
						
						protectshield = false;
					protectsword = false;
					
					
					}	}	
					
					
					
					if (climbanim)
					{
						
						if( targetpos.y - transform.position.y < 1)
						if( targetpos.y - transform.position.y > -1)
								objrigid.AddForce(-moveVector * 5000);
					
					}
							climb =true;
					if (climb == true)
					{
						if (climbscale ==true && moveVector.x < 0) climb =false;
						if (climbscale ==false && moveVector.x > 0) climb =false;
						
						
					}
					
					
					
				if(collidegroundpen)
					{
						jump = true;
					}
						
						
						
						// As in the other modes, an unarmed AI turns to a sword only when it knows one.
						if (epeeexist==false && swordtarget!=null){
							targetswordbool=true;
							throwing = false;
							movingtarget = swordtarget;
						
						if (targetpos.x -transform.position.x > 0) moveVector.x =1;
						if ( targetpos.x -transform.position.x < 0) moveVector.x =-1;
						
						
						}
						else targetswordbool=false;
							
							
						if (target!=null){
				if (movingtarget == targetflag){
						if (target.position.y - transform.position.y < -15 || target.position.y - transform.position.y > 10)

						if (bool1){
							boolright=false;
						boolleft=false;
						
						if( target.position.x - transform.position.x > 0)
							{
								bool1=false;
							boolright=true;
						StartCoroutine_Auto(resetdir());
							
							}
						if (target.position.x - transform.position.x < 0)
						{bool1=false;
							boolleft=true;
						StartCoroutine_Auto(resetdir());
						}
						
						}
						
					}
					else {boolright=false;
						boolleft=false;}
					
					
						if (boolright) moveVector.x = 1;
						if (boolleft) moveVector.x = -1;
							boolright=false;
						boolleft=false;
							
							if (movingtarget != targetflag && climbanim)
	            			moveVector.y =1;
							}
							else {
								bool1=true;}
						
						if (a.GetBool("baisse")){
							if (objrigid.velocity.y == 0){
								if (objrigid.velocity.x==0){
								
		crouchStuck=true;
								
									moveVector.y = -moveVector.y;

								dash = true;
								
								}
								
								}
							
							}
								
			if (GoUp && movingtarget!=target)
							moveVector.y = 1;
					}
					
					else{
						
						targetbool=false;
						targetswordbool=false;
						attack=false;
						jump=false;
			
						moveVector = new Vector2(0,0);
						
						protectshield = false;
						protectsword = false;
						
					}

						
				}
				
				
				//DOMINATION GAMETYPE*
				
				if (dominationgametype)
				{
					
				dominationScript dom  = (dominationScript) dZone.GetComponent(typeof(dominationScript) );
					
					movingtarget = null;
					
					
					if (target!=null) {
				
						
					movingtarget=target;
					}
					
					if (dom.playerowned!=tagbody)
					movingtarget=dZone.transform;
					
					
					if (dom.i > 1 )
					movingtarget=target;
					
					
					
					
					if (movingtarget!=null)
						{
					
					targetbool=true;
					
						if (a.GetBool("baisse")==true && objrigid.velocity == new Vector2(0,0))
						{
							
							objrigid.AddForce(new Vector2(0,50));
							
							}
							
							if (moveVector.x>0.2f || moveVector.x<-0.2f)
						{
							if (Mathf.Abs(objrigid.velocity.x)< 0.01f&& grimpeT == false
							&& a.GetCurrentAnimatorStateInfo(0).IsName("walkandrun"))
							{
								
								objrigid.AddForce(new Vector2(0,100));
								
							
							}
			
						}
						
						
						if (grimpeT) protectshield=false;
						
					
						if (GoUp && movingtarget!=target)
								movingtarget = uptarget.transform;
						
						
					if (epeeexist){
					
						if (targetpos.x -transform.position.x >1) moveVector.x =1;
						if (targetpos.x -transform.position.x <-1) moveVector.x =-1;
						
						if (targetpos.y - transform.position.y > 6 ||
						targetpos.y - transform.position.y < -6){
							
										if (targetpos.x -transform.position.x >0) moveVector.x =1;
										if (targetpos.x -transform.position.x <0) moveVector.x =-1;
							
							}
					
					if (target!=null)
					{
						if( (target.transform.position.x - transform.position.x) > -4.8f && (target.transform.position.x - transform.position.x) < 4.8f
						&&  (target.transform.position.y - transform.position.y)>-4.8f &&  (target.transform.position.y - transform.position.y)< 4.8f)
						{
							attack=true;
							
							objrigid.velocity = new Vector2(0, objrigid.velocity.y);

							moveVector.x=0;
							
						}
						
						
						if( (target.transform.position.x - transform.position.x) > -5 &&
						(target.transform.position.x - transform.position.x) < 5
						&&  (target.transform.position.y - transform.position.y)> -5 && 
						(target.transform.position.y - transform.position.y)< 5)
						{
							attack=true;
							
							
						}
						else
						{
							attack=false;
						}
					}
					}
						else if (swordtarget == null)
						{
							if (targetpos.x - transform.position.x > 3) moveVector.x =1;
				if (targetpos.x -transform.position.x <-3) moveVector.x =-1;
					}
					
					//***ATTACK
		
	if  ( (collidewall )  && collideground==false)	
				
		{
			
			if (objrigid.velocity.x==0)
			 objrigid.AddForce(-moveVector * 5000);
		}
		
							
				if (targetpos.y - transform.position.y >1) moveVector.y =1;
				if (targetpos.y - transform.position.y <-1) moveVector.y =-1;
				if (targetpos.y - transform.position.y <1) 
				if (targetpos.y - transform.position.y >-1) moveVector.y =0;
		
					
					if (targetpos.y - transform.position.y >12	&& climbanim == false )
					{
						dash = true;
					}
					
					else{
						
						dash = false;
						}
					
					
					if (targetpos.y - transform.position.y >6	&& climbanim == false )
					{
						jump = true;
					}
					
					else{
					
						jump = false;
						
						}
						
						
						
					if (climbanim == false)
					
						if( movingtarget.position.x - transform.position.x > (15))
					if (objrigid.velocity.x==0)
						dash=true;
					
					if (grimpeJ)
					{
						moveVector.x = 0;
						jump=true;
					}
						
						
					if (target !=null && target.GetComponent(typeof(movingplayer))){
					if (((movingplayer) target.GetComponent(typeof(movingplayer)) ).throwing == true){
						
					protectshield= true;
							protectsword = true;
							
						protectbool = true;
						
						StartCoroutine_Auto(resetpary());
					}
					
					if (((movingplayer) target.GetComponent(typeof(movingplayer)) ).attackstate == true){
						
						protectshield= true;
						protectsword = true;
					
						
					}
					else if (protectbool == false) 
					{
						
						protectshield = false;
					protectsword = false;
					
					
					}	}	
					
					
					
					if (climbanim)
					{
						
						if( targetpos.y - transform.position.y < 1)
						if( targetpos.y - transform.position.y > -1)
								objrigid.AddForce(-moveVector * 5000);
					
					}
						
				// Here the vertical check uses movingtarget itself, and the chosen direction is
				// not cleared after use, so it is reapplied every frame while the gap lasts. When
				// the gap closes, only bool1 is reset.
				if (movingtarget.position.y - transform.position.y < -15 || movingtarget.position.y - transform.position.y > 10)
						{
						
						if (bool1){
						boolright=false;
						boolleft=false;
						
						if( movingtarget.position.x - transform.position.x > 0)
							{
								bool1=false;
							boolright=true;
						StartCoroutine_Auto(resetdir());
							
							}
						if (movingtarget.position.x - transform.position.x < 0)
						{bool1=false;
							boolleft=true;
						StartCoroutine_Auto(resetdir());
						}
						
						}
							if (boolright) moveVector.x = 1;
						if (boolleft) moveVector.x = -1;
						if (climbanim)
						moveVector.y = 1;
							}
					
					else {
						bool1=true;}
						
							climb =true;
					if (climb == true)
					{
						if (climbscale ==true && moveVector.x < 0) climb =false;
						if (climbscale ==false && moveVector.x > 0) climb =false;
						
						
					}
					
					
					
				if(collidegroundpen)
					{
						jump = true;
					}
						
						
						if (epeeexist==false && swordtarget !=null){
						
						targetswordbool=true;
							throwing = false;
							movingtarget = swordtarget;
						
						if (targetpos.x -transform.position.x > 0) moveVector.x =1;
						if ( targetpos.x -transform.position.x < 0) moveVector.x =-1;
						
						
						}
						else targetswordbool=false;

						
						if (a.GetBool("baisse")){
							if (objrigid.velocity.y == 0){
								if (objrigid.velocity.x==0){
								
		crouchStuck=true;
								
									moveVector.y = -moveVector.y;

								dash = true;
								
								}
								}
							}
								if (GoUp && movingtarget!=target)
							moveVector.y = 1;
					}
					
					else{
						
						targetbool=false;
						targetswordbool=false;
						attack=false;
						jump=false;
			
						moveVector = new Vector2(0,0);
						
						protectshield = false;
						protectsword = false;
						
					}

			}
			

			//*DOMINATION
			
}
	
	
	else if (!AI)
	{
		
		// Human input. Most actions are button-down and so true for one frame. Attack becomes a
		// held button with a gun, so firing repeats. attackhold always mirrors the held state for
		// charge detection. protectshield follows the held Pary button, while protectsword is true
		// only on the press frame.
		kick = player.GetButtonDown("Kick");
		moveVector.x = player.GetAxis("Move Horizontal"	); // get input by name or action id
        moveVector.y = player.GetAxis("Move Vertical");
		
		
		lookVector.x =  player.GetAxis("lookX");
		lookVector.y =  player.GetAxis("lookY");
		
		
		jump = player.GetButtonDown("Jump");
	
		climb =  player.GetButton("Climb");
		attack = player.GetButtonDown("Attack");
		attackhold=player.GetButton("Attack");
		if (gun)
		attack = player.GetButton("Attack");
		
		
		climbpress= player.GetButtonDown("Climb");
		
		dash = player.GetButtonDown("Dash");
	
		throwing = player.GetButtonDown("Throw");
	
		par = player.GetButtonDown("Pary");
	
		protectshield = player.GetButton("Pary");
		
		protectsword = par;
		
	}
	
				}


public IEnumerator resetdir()
{
	yield return new WaitForSeconds(3);
	bool1=true;
	
}


/// <summary>
/// For an armed AI, casts 12 units from the throw point along moveVector against layer mask 1. A
/// hit on a collider with a different tag that has a movingplayer sets shoot, but not during
/// shootcool or while climbing.
/// </summary>
public void ray (){
	
	if (epeeexist)
	{
	
	RaycastHit2D hit = 	Physics2D.Raycast(new Vector2 (transformthrow.position.x,transformthrow.position.y ),moveVector,12, 1);
	
	if (hit.collider!=null)
	if (shootcool == false)
	
	if (hit.collider.gameObject.tag != gameObject.tag )
	
	if (hit.collider.gameObject.GetComponent(typeof(movingplayer)) && epeeexist && climbanim == false)
	
			shoot =true;
	
	
	}
	}


public IEnumerator resetAIkickage(){
	
	yield return new WaitForSeconds(2);
	
	kickReady = true;

}


/// <summary>
/// Applies this frame's input: wall cling, stop braking, kick, stomp damage, wall slide, jumps and
/// dash. It samples speedX and speedY for moveplayer before the jump code runs.
/// </summary>
public void ProcessInput ()
{
	
	// accrocheY follows the climb button only while setgrimpe allows clinging; otherwise it is
	// forced off.
	if (setgrimpe == true)
	{
	if (climb){
		accrocheY=true;
		}
	else accrocheY= false;
	}
	if (setgrimpe==false){
	
		accrocheY=false;
		
		}
		
		// Humans lose grimpecd as soon as they are off a ledge, so each new ledge needs
		// grimpecool's 0.3 s before a pull-up. The AI keeps grimpecd true at all times.
		if (grimpeT==false && AI==false)
			grimpecd=false;
		if (AI)
			grimpecd=true;
	
		
		// Releasing the stick on the ground starts one braking coroutine. stopvelocity lets
		// stopadvandce run only once per release, and any input re-arms it.
		if (moveVector.x == 0 && collideground)
		{
		StartCoroutine_Auto(stopadvandce());
		}
		else
		{
			
			stopvelocity=true;
			}


if (climbanim)
{
	if (playerId==4 || playerId==5 || playerId==6 || playerId==7)
	{
		
		if (moveVector.y == 0)
		{
			
			objrigid.velocity = new Vector2 (objrigid.velocity.x,  0);
			
		}
	}
}

		if (kick)
		StartCoroutine_Auto(kicking());
		
		// A stomp scores the head pieces by colour. A white piece bleeds, turns red and adds 1 to
		// deathcount. A blue (armoured) piece only turns white. A grey piece adds 1 and turns red.
		// The blue check comes after the white one, so armour absorbs exactly one stomp: pieces
		// white, blue and grey add 2 and leave the blue one white.
		if (stomp)
		{
			vibre(0.6f);
			
			foreach (GameObject cube in cubehead)
			{
				if (((SpriteRenderer)cube.gameObject.GetComponent(typeof(SpriteRenderer))).color ==new Color(1f, 1f, 1f, 1f) )
				{
				
			var bloodTemplate = GetComponentInChildren(typeof(blood)).gameObject;
			
			GameObject newps = (GameObject)Instantiate(bloodTemplate,cube.transform.position, Quaternion.identity);
		
			((bx)cube.GetComponent(typeof( bx))).ps = newps;
			
			
			newps.transform.parent =  cube.gameObject.transform;
			
			((ParticleSystem)newps.GetComponent(typeof(ParticleSystem))).Play();
			
				deathcount +=1;
			
				((SpriteRenderer)cube.GetComponent(typeof(SpriteRenderer))).color =new Color(0.9f, 0, 0, 1);
				
				((bx)cube.GetComponent(typeof( bx))).enabled = true;
				
				
			}
			
			
			if (((SpriteRenderer)cube.GetComponent(typeof(SpriteRenderer))).color ==new Color(0.26f, 0.5f, 1f, 1f) )
			{
				((SpriteRenderer)cube.GetComponent(typeof(SpriteRenderer))).color =new Color(1f, 1f, 1f, 1f);
				
				}
			if (((SpriteRenderer)cube.GetComponent(typeof(SpriteRenderer))).color ==new Color(0.8f, 0.8f, 0.8f, 1f) )
			{
				
				deathcount +=1;
				
				
				((ParticleSystem)cube.GetComponentInChildren(typeof(ParticleSystem))).Play();
				
				((SpriteRenderer)cube.GetComponent(typeof(SpriteRenderer))).color =new Color(0.9f, 0, 0, 1);
				}
			
			}
			
			
			stomp=false;
			
			}
	
		// Jumping against a wall with sideways input boosts movespeed to movespeedjump for 0.5 s.
		if ( collidewall == true &&  moveVector.x != 0 && jump ==true )
		{
			movespeed = movespeedjump;
			StartCoroutine_Auto(resetspeed());
			
		}
		// Airborne on a wall without climbing, facing is forced from climbscale rather than from
		// the stick.
		if (collidewall == true && collideground ==false && climb == false){

			if (climbscale == true)
			animobject.transform.localScale = new Vector3(1, animobject.transform.localScale.y, animobject.transform.localScale.z);
			if (climbscale == false)
			animobject.transform.localScale = new Vector3(-1, animobject.transform.localScale.y, animobject.transform.localScale.z);
			
		}
		
		if (collidewall== true && climb == false && collideground ==false){
			
			if (GetComponent<Rigidbody2D>().velocity.y < velocityminwall){
				
				GetComponent<Rigidbody2D>().velocity = new Vector2 (GetComponent<Rigidbody2D>().velocity.x, GetComponent<Rigidbody2D>().velocity.y + 1);
				
				}
			
			}
		
		//JUMP
		
		if (climbpress)
		firstclimb=true;
		
	speedX = currentplayer.GetComponent<Rigidbody2D>().velocity.x;
		speedY = currentplayer.GetComponent<Rigidbody2D>().velocity.y;
		// The AI's jump is consumed here, while a human's lasts only its button-down frame.
		// Grounded or wall jumps also start doublejump, which watches for a second press in the
		// air.
		if (jump)
		{if (AI)
		jump = false;
		if (collideground || collidewall) {
				
		if (thunder){	

		StartCoroutine_Auto( doublejump() );
							
	// While clinging, a jump fires only when the stick points away from the wall: right with
	// climbscale false, or left with climbscale true. It uses the jumpX that climbingY set to 5000
	// times the stick.
	if (climbanim){
							
		if (moveVector.x > 0	&& climbscale == false) {
			jumpfx.Play();
			
			currentplayer.GetComponent<Rigidbody2D>().AddForce(new Vector2(jumpX,jumpY));
			
				
									collidegroundpen = false;
									a.SetBool("collidepenché",false);
									a.SetTrigger("jump");
									
									grimpeM=false;
									
									StartCoroutine_Auto(reset());
			}
		
		if (moveVector.x < 	0	&& climbscale)
		{
		
			jumpfx.Play();
			
			foreach(ParticleSystem ps in jumpps){
			
		ps.Play();
			
			}
		currentplayer.GetComponent<Rigidbody2D>().AddForce(new Vector2(jumpX,jumpY));
			
			
									collidegroundpen = false;
									a.SetBool("collidepenché",false);
									a.SetTrigger("jump");
									
									grimpeM=false;
									
									StartCoroutine_Auto(reset());
			}
	
		
		}
	else
	{
	
		// A wall jump pushes 10000 away from the wall side in climbscale, flips climbscale, and
		// lifts 14000; a plain ground jump lifts 12000. jumpX otherwise keeps its last value,
		// which climbingY resets to 0 each frame the fighter is neither clinging nor on a ledge.
		if (collidewall)
		{
			
			if (climbscale) jumpX = -10000;
			if (!climbscale) jumpX =10000;
			climbscale = !climbscale;
			
				jumpY=14000;
		}
		else jumpY= 12000;
	
		currentplayer.GetComponent<Rigidbody2D>().AddForce(new Vector2(jumpX,jumpY));
		jumpfx.Play();
		foreach(ParticleSystem ps in jumpps){
			
		ps.Play();
		}
									
									collidegroundpen = false;
									a.SetBool("collidepenché",false);
									a.SetTrigger("jump");
									
									grimpeM=false;
									
									StartCoroutine_Auto(reset());
									
	
		
	}
													}
	}
			else if (grimpeM ==true){
				
			// On a ledge, a jump with the stick inside ±0.2 goes straight up with 10000. Any other
			// stick uses (jumpX, jumpY), which grimpe sets to 0 and jumpdefault.y.
			if (moveVector.x > -0.2f && moveVector.x < 0.2f) {
				
				currentplayer.GetComponent<Rigidbody2D>().AddForce(new Vector2(0,10000));

			jumpfx.Play();
			
			
			a.SetBool("collidepenché",false);
			StartCoroutine_Auto( doublejump() );
			
			foreach(ParticleSystem ps in jumpps){
			
		ps.Play();
			}
			
			}
		else {
			currentplayer.GetComponent<Rigidbody2D>().AddForce(new Vector2(jumpX,jumpY));
						
								StartCoroutine_Auto( doublejump() );
			jumpfx.Play();
			foreach(ParticleSystem ps in jumpps){
			
		ps.Play();
			}
			
			a.SetTrigger("jump");
									
									a.SetBool("collidepenché",false);
									
									grimpeM=false;
									
									
									StartCoroutine_Auto(reset());
			
			}
			
				}
			
		}
	
		
		//DASH
		
		if ((dash) && (dashcooldown == false && moveVector != new Vector2(0,0)))	
		
		{
			// Dash needs a non-zero stick and no cooldown. When the dash-kill object is active it
			// is rotated to the stick angle: stick (0,1) gives atan2 = 90 degrees.
			if (dashkill.activeInHierarchy)
			{
				
				var v = moveVector;
			float angle = Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg;
			
			 dashkill.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			
			((ParticleSystem)dashkill.GetComponentInChildren(typeof(ParticleSystem))).Play();
			
			( (dashkill.transform.GetChild(1)).gameObject).SetActive(true);
				
				}
	// The impulse is moveVector times dashspeed, so a half-tilted stick dashes half as hard.
	// dashwait then starts the cooldown.
	objrigid.AddForce(moveVector * dashspeed);
	dashfx.Play();
		
		StartCoroutine_Auto(dashwait());
	
		
		}
		
		}
	
	
	/// <summary>
	/// While the Ground trigger flag is set, adds a vertical force from the stick, then clears the
	/// flag. The flag is set again only on the next OnTriggerEnter2D.
	/// </summary>
	public void groundp (){
		if (collidegroundpen){
			
			currentplayer.GetComponent<Rigidbody2D>().AddForce(new Vector2(0 ,  moveVector.y) * movespeed *  Time.deltaTime);
			collidegroundpen=false;
		}
		
		}
	
	
		public IEnumerator resetspeed()
	{
	
	yield return new WaitForSeconds(0.5f);
	
	movespeed = movespeeddefault;
	
}
		/// <summary>
		/// Waits 0.3 s after a jump, then polls while airborne (not on ground, wall or ledge). A
		/// jump press in that window applies 0.75 times the jump force: jumpY 12000 gives 9000.
		/// Each 0.001 s wait resumes no sooner than the next frame, so the 100-check cap spans
		/// about 100 frames.
		/// </summary>
		public IEnumerator doublejump()
	{
	
	yield return new WaitForSeconds(0.3f);
	
	int checkCount=0;
	while (collideground== false && collidewall== false && grimpeM == false)
	{
		checkCount++;
	
	if (checkCount> 100) break;
	
	if (jump==true){

	foreach(ParticleSystem ps in jumpps){
			
	ps.Play();
	}
	
	currentplayer.GetComponent<Rigidbody2D>().AddForce(new Vector2(jumpX,jumpY)*0.75f);
	djumpsfx.Play();
	collidegroundpen = false;
					a.SetBool("collidepenché",false);
					a.SetTrigger("jump");
						grimpeM=false;
	break;
	
}
			
		yield return new WaitForSeconds(0.001f);
		}
}


/// <summary>
/// Guard logic each frame unless a forced guard break has cleared paryss. With a gun, the guard
/// button throws the gun's secondary object on a 5 s cooldown. Without one, the sword, shield or
/// bare hands guard, and unarmed fighters move faster.
/// </summary>
public void pary()
	{
		
		
		if (paryss){
		//gun
		
		if (gun && !climbanim && !throwcool && protectshield)
		{
			
			gunthrow.SetActive(true);
			throwsfx.Play();
			throwsfx.Play();
			throwcool =true;
			StartCoroutine_Auto( throwcooling());
			
		}
		
		
		if (!gun){
			
			// A sword guard doubles gravity and divides speed by 1.5 (40000 becomes about 26667)
			// and marks the sword as parrying. For the plain sword only, parycool ends the pose
			// after 0.5 s and blocks another guard for 1 s more.
			if (epeeexist &&shieldexist==false && protectcooldown==false)
			if (protectshield){
				
				gravityY=gravitydefault.y*2;
				movespeed=movespeeddefault/1.5f;
				((swordscript)epee.GetComponent(typeof(swordscript))).parad =true;
				
				
				a.SetBool("pary",true);
					
					if (epee != hammer && epee != spear)
					
					StartCoroutine_Auto(parycool());
					
				}
				else{
					
					a.SetBool("pary",false);
				
				((swordscript)epee.GetComponent(typeof(swordscript))).parad =false;
				
				}
				
				if (epeeexist==false){
				
				a.SetBool("pary",false);
				 
					((swordscript)epee.GetComponent(typeof(swordscript))).parad =false;
					
				}
		
		
				
				// Gravity and speed come back on the human Pary release, or once the AI drops its
				// guard while still at the guard speed.
				if (player.GetButtonUp("Pary") || (AI && !protectshield && movespeed == movespeeddefault/1.5f)){
				
				gravityY=gravitydefault.y;
				movespeed=movespeeddefault;
				
				
				}
				//shield*
				
				if (shieldexist)
				{
					
					a.SetBool("pary",false);
					
					if (protectshield)
					{
				
				
				gravityY=gravitydefault.y*2;
				movespeed=movespeeddefault/1.5f;
				
				((shieldscript)shieldg.GetComponent(typeof(shieldscript))).parad =true;
				
					a.SetBool("paryshield",true);
				
					}
					
					else
					{
						
						a.SetBool("paryshield",false);
					((shieldscript)shieldg.GetComponent(typeof(shieldscript))).parad =false;
					
						}
					
					}
					
					if (shieldexist==false)
					{
						a.SetBool("paryshield",false);
						
						((shieldscript)shieldg.GetComponent(typeof(shieldscript))).parad=false;
						
						}
													
						if (( shieldexist==false) && (epeeexist==false))
				
				
						{
							if (protectshield){
							// neutral pary
							
						a.SetBool("paryhand",true);
						
						paryhandstate=true;

						}
						else
						{
							a.SetBool("paryhand",false);
							paryhandstate=false;
							
							
						}	
													}
													
													else
													{
														
														
														a.SetBool("paryhand",false);
														paryhandstate=false;
														
														
														}
													
						// With neither weapon nor shield, speed rises to 1.5 times the default
						// (40000 becomes 60000) unless climbing, on a ledge or guarding by hand.
						// resetgravandmovespeed then puts speed back once, as soon as a weapon or
						// shield appears.
						if (epeeexist==false && shieldexist==false)
						{
							
							if (climbanim == false && grimpeJ==false
							&& paryhandstate == false
							)
				movespeed = movespeeddefault*1.5f;
					
							 resetgravandmovespeed=true;
					}
					if (epeeexist || shieldexist)
					if (resetgravandmovespeed)
					{
							movespeed =	movespeeddefault;
						
							resetgravandmovespeed=false;
							}
							}
		}
		else
		{
				StartCoroutine_Auto(parisss());
		
		}
		
	}
	
	
/// <summary>
/// Forced guard break: clears every guard flag and pose, pushes gravity to -5000 for 0.3 s, and
/// then leaves guarding disabled until parisss re-enables it 1.5 s later.
/// </summary>
public IEnumerator stoppary()

	{
		
		protectshield=false;
		paryss=false;
				
				a.SetBool("pary",false);
				
				a.SetBool("paryshield",false);
				
				((swordscript)epee.GetComponent(typeof(swordscript))).parad =false;
				
				gravityY=gravitydefault.y;
				movespeed=movespeeddefault;
				
				((shieldscript)shieldg.GetComponent(typeof(shieldscript))).parad=false;
				
				gravityY=-5000;
				yield return new WaitForSeconds(0.3f);
				
				gravityY=gravitydefault.y;
				
				StartCoroutine_Auto(parisss());
		
		}

public IEnumerator parisss()

{

	
	yield return new WaitForSeconds(1.5f);
	
	paryss=true;
	
	}

public IEnumerator parycool(){
	
	protectcooldown =true;
	
	yield return new WaitForSeconds(0.5f);
	
	a.SetBool("pary",false);
				((swordscript)epee.GetComponent(typeof(swordscript))).parad =false;
		
	yield return new WaitForSeconds(1);
	
	protectcooldown= false;
	}


/// <summary>
/// Ends the AI's timed guard one second after it was raised against a throw.
/// </summary>
public IEnumerator resetpary()
{
	yield return new WaitForSeconds(1);
	protectbool = false;
	protectshield=false;
	
	}


	
	/// <summary>
	/// Throws the held weapon. A gun is copied, flattened, given physics and pushed 400 toward the
	/// facing side plus the stick's y, and the held gun is hidden. The copy's collider turns on
	/// after 0.05 s and its pickup script 0.15 s after that. A sword throw needs some stick or look
	/// input.
	/// </summary>
	public IEnumerator throwwant(){
		
		//GUN		
		if (gun){
			
			gunGo.transform.localPosition = new Vector3 (0.008f,0.005f,0.5400001f);
		
		var thrownGun = (GameObject)Instantiate(gunGo,gunGo.transform.position, Quaternion.identity);
		
		Quaternion gunrot = thrownGun.transform.rotation;
		gunrot.x = 0;
		thrownGun.transform.rotation = gunrot;
		gunrot = thrownGun.transform.rotation;
		gunrot.y = 0;
		thrownGun.transform.rotation = gunrot;
		thrownGun.transform.localScale = new Vector3 (1.163727f,1.09974f,0.01f);
		
		thrownGun.layer=0;
		
		(thrownGun.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).gravityScale=3;
		(thrownGun.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).mass=0.2f;
		
		(thrownGun.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).
		AddForce(new Vector2(animobject.transform.localScale.x , moveVector.y). normalized*400);
		
		gunGo.SetActive(false);
		
		gunthrowps.Stop();
		
		gun=false;
		
		yield return new WaitForSeconds(0.05f);
		
		(thrownGun.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D).enabled = true;
		 
		 yield return new WaitForSeconds(0.15f);
		 
		 
		 (thrownGun.GetComponent(typeof(swordramasse)) as swordramasse).enabled = true;
		 
		}
		
		//epee
		
	if (gun == false && throwing && climbanim==false && epeeexist)
	{if (moveVector.x !=0 || moveVector.y !=0 || lookVector.x !=0 || lookVector.y !=0)
	
	{
		
		((Animator)animobject.GetComponent(typeof(Animator))).SetTrigger("throwing"	);
		// The spear flies at 700 and other weapons at 500. The thrown object is a copy of the
		// active weapon, placed 1.5 above and 2 nearer in z, with its inner colliders off.
		if (spearexist) throwingspeed =700; else throwingspeed =500;
		
		soundattack.Play();
		
		epee.SetActive(false);
		
		
		GameObject throwepee = 	(GameObject)Instantiate(epee,epee.transform.position, Quaternion.identity);
	((BoxCollider2D)((swordscript)(throwepee.GetComponent(typeof(swordscript)))).repee.GetComponent(typeof(BoxCollider2D))).enabled = false;
	((CircleCollider2D)((swordscript)(throwepee.GetComponent(typeof(swordscript)))).repee.GetComponent(typeof(CircleCollider2D))).enabled = false;
	
		throwepee.transform.parent = null;
		
		throwepee.transform.position =new Vector3(transform.position.x, transform.position.y + 1.5f,transform.position.z - 2);
		
		throwepee.transform.localScale =new Vector3(1,1,0.2f);
		
		
		if (((swordscript)throwepee.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(Animator)))
		((Animator)((swordscript)throwepee.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(Animator))).enabled	 = true;
		
		
		((swordscript)(throwepee.GetComponent(typeof(swordscript)))).throwing = true;
		
		((swordscript)(throwepee.GetComponent(typeof(swordscript)))).swordte.GetComponent(typeof(swordtestingcolliders)).gameObject.SetActive(true);
		
		
		
		throwepee.gameObject.SetActive(true);
		(throwepee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).mass = 0.2f;
		
		var dirvector = new Vector2 ();
		 // The look stick aims the throw when either axis is at least 0.02; otherwise the move
		 // stick does. The force is the normalized direction times throwingspeed.
		 if (Mathf.Abs (lookVector.x)< 0.02f && Mathf.Abs (lookVector.y)< 0.02f)
		{
		(throwepee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).
		AddForce (moveVector.normalized*throwingspeed);
		
		dirvector = moveVector;
		}
		else 
		{ 
		(throwepee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).
		AddForce (lookVector.normalized*throwingspeed);
		dirvector = lookVector;
		
		}
		
		// Only a copy named "lance(Clone)" is rotated. Its angle is atan2 of the reversed
		// direction plus 90: aiming right (1,0) gives 180 + 90 = 270 degrees.
		if (throwepee.name == "lance(Clone)"){
		
		float angle = Mathf.Atan2( -dirvector.y, -dirvector.x) * Mathf.Rad2Deg +90;
		
		throwepee.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
		
		((swordscript)throwepee.GetComponent(typeof(swordscript))).fullcollider.SetActive(true);
			
			}
		
		//increment sword thrown
		
			var mastergame = (gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser));
			
			if (tagbody=="player1")
			{
				((statscounter)mastergame.statcounterplayer1.GetComponent(typeof(statscounter))).swordthrown =((statscounter)mastergame.statcounterplayer1.GetComponent(typeof(statscounter))).swordthrown +1;
			}
				
				if (tagbody=="player2")
			{
				((statscounter)mastergame.statcounterplayer2.GetComponent(typeof(statscounter))).swordthrown =((statscounter)mastergame.statcounterplayer2.GetComponent(typeof(statscounter))).swordthrown +1;
			}
				
				if (tagbody=="player3")
			{
				((statscounter)mastergame.statcounterplayer3.GetComponent(typeof(statscounter))).swordthrown =((statscounter)mastergame.statcounterplayer3.GetComponent(typeof(statscounter))).swordthrown +1;
			}
				
				if (tagbody=="player4")
			{
				((statscounter)mastergame.statcounterplayer4.GetComponent(typeof(statscounter))).swordthrown =((statscounter)mastergame.statcounterplayer4.GetComponent(typeof(statscounter))).swordthrown +1;
			}
		
			// A thrown weapon goes into the first empty slot of the 30-slot thrownepee array on
			// mastergame; with none free it is not recorded.
			var i=0;
		for (i=0; i<30;i++)
		
			{
				
				if (mastergame.thrownepee[i]==null){
				
				
				break;
				
				
				}
			
			}
			if (i<30)
				mastergame.thrownepee[i] = throwepee;
			
			
		((swordscript)throwepee.GetComponent(typeof(swordscript))).throwgrav();
		yield return new WaitForSeconds(0.4f);
		
		
		
		// In the campaign with "permasword" set, spawnsword returns the original sword 2.5 s later
		// if the fighter is still unarmed.
		if (mastergame.gametype=="campaign" && PlayerPrefs.GetInt("permasword")==1)
		StartCoroutine_Auto(spawnsword());
		
		}
		
		}

	}
	
	
	public IEnumerator spawnsword(){
		
		yield return new WaitForSeconds(2.5f);
		
		if (!epeeexist)
		{
			
			originepee.SetActive(true);
			
			epeeexist=true;
			
			}
		}
	
	public IEnumerator throwcooling(){
		
		gunthrowps.Stop();
		yield return new WaitForSeconds(5	);
		throwcool=false;
		
		gunthrowps.Play();
		
		}
	
	
/// <summary>
/// Runs one attack per start. With a gun, a press held through 10 polls of 0.005 s begins a charge
/// that becomes big after 12 steps of 0.1 s, and every shot ends with guncooling. With a melee
/// weapon it chooses between a charged heavy attack and a random light one. Bare hands alternate
/// two punches.
/// </summary>
public IEnumerator attackplay(){
	
	if (gun)
	{
		
		if (guncool==false)
		{
			guncool=true;
			
			int holdStep=0;
			for (holdStep=0; holdStep <10; holdStep++)
			{
				
				if (shieldexist)
				{
					break;
					
					}
				if (attackhold){
					
				yield return new WaitForSeconds(0.005f);
				
				}
				else break;
				
				
				}
			
			// More than 8 polls means attackhold stayed true through every poll. The charge loop
			// rumbles each 0.1 s and stops after 28 steps, about 2.8 s.
			if (holdStep > 8 ){
			
			a.SetBool("holdingattack",true);
					 holdStep =0;
					
					while (attackhold)
					{
						holdStep ++;
						 vibre(0.05f);
						yield return new WaitForSeconds(0.1f);
						
						if (holdStep==12)
						{
							vibre(0.5f);
							soundattackholding.Play();
							psreadyattackgun.Play();
							big= true;
						}
					if (holdStep > 27 ){
						break;
		}
		}
		}
			
			
			psreadyattackgun.Stop();
			
			
			if (big)
			heavyshootsfx.Play();
			else	shootgunsfx.Play();
			
			a.SetBool("holdingattack",false);
			a.SetTrigger("gunsblazing");
			
			StartCoroutine_Auto(guncooling());
			
		}
		
	}
	
	else if (((swordscript)epee.GetComponent(typeof(swordscript))).stunt==false)
	
	{
	
	if (epeeexist)

	{
		if (attackcooldown == false && attack == true && protectshield==false)
			{
				
			int holdStep=0;
			// Holding detection polls 10 times at 0.02 s. Only a press held through every poll
			// leaves holdStep at 10 and starts a charge. A release at poll k leaves holdStep equal to
			// k and gives a light attack.
			for (holdStep=0; holdStep <10; holdStep++)
			{
				
				if (shieldexist || !canheavyattack)
				{
					
					break;
					
					}
				if (attackhold){
					
				yield return new WaitForSeconds(0.02f);
				
				}
				else break;
				
				
				}
				
				
				// Past the poll the charge counts 0.1 s steps. At step 7 (0.7 s) it signals
				// readiness, and the spear grows. Releasing after step 7 gives a heavy attack; an
				// earlier release falls to the light attack below with the charge effects stopped.
				if (holdStep>8)
		{
				
				a.SetBool("holdingattack",true);
					 holdStep =0;
					
					while (attackhold)
					{
						holdStep ++;
						 vibre(0.05f);
						yield return new WaitForSeconds(0.1f);
						
						
						if (holdStep==7)
						{
							
							if (spearexist)spearbig.SetActive(true);
							
							soundattackholding.Play();
							vibre(0.5f);
							psreadyattack.Play();
						}
					if (holdStep > 27 )
					{
						break;
					}
		}
		
		if (holdStep > 7)
		{
			
			psreadyattack.Stop();
			
			soundattackheavy.Play();
			
		 a.SetTrigger("heavyattack");
		
		if (spearexist==false)
		attackstate=true;
		
		//hold
		a.SetBool("holdingattack",false);
		
		//hold_throw
		
		if (spearexist)
		{
			throwingspeed =700;
		
			// A charged spear is also thrown 0.5 s after the heavy attack. dirclick is the negated
			// stick (look stick first), and the force is -dirclick, so the spear flies along the
			// stick. With no input it defaults to +x.
			yield return new WaitForSeconds(0.5f);
			
		 	if (epee!=null){
			
			epee.SetActive(false);
		
		var  dirclick=new Vector2 ();
		
		
		if (lookVector.y==0 && lookVector.x==0){
		dirclick = -new Vector2 (moveVector.x,moveVector.y).normalized;
		
		}
		else dirclick =  -new Vector2 (lookVector.x,lookVector.y).normalized;
		
		if (dirclick == new Vector2(0,0))
		dirclick.x=-1;
		
		
		GameObject throwepee = 	(GameObject)Instantiate(epee,epee.transform.position, Quaternion.identity);
	((BoxCollider2D)((swordscript)throwepee.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(BoxCollider2D))).enabled = false;
	((CircleCollider2D)((swordscript)throwepee.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(CircleCollider2D))).enabled = false;
	
		throwepee.transform.parent = null;
		
		throwepee.transform.position =new Vector3(transform.position.x, transform.position.y + 1.5f,transform.position.z - 2);
		
		throwepee.transform.localScale =new Vector3(1,1,0.2f);
		
		if (((swordscript)throwepee.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(Animator)))
		((Animator)((swordscript)throwepee.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(Animator))).enabled	 = true;
		
	((swordscript)(throwepee.GetComponent(typeof(swordscript)))).throwing = true;
		
		((swordscript)(throwepee.GetComponent(typeof(swordscript)))).swordte.GetComponent(typeof(swordtestingcolliders)).gameObject.SetActive(true);
		
		
		
		throwepee.gameObject.SetActive(true);
		(throwepee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).mass = 0.2f;
		(throwepee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).
		AddForce (-dirclick	 * throwingspeed);
		
		if (throwepee.name == "lance(Clone)"){
		
		float angle = Mathf.Atan2( dirclick.y, dirclick.x) * Mathf.Rad2Deg +90;
		
		throwepee.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
			
			((swordscript)throwepee.GetComponent(typeof(swordscript))).fullcollider.SetActive(true);
			
			}
		
		//increment sword thrown
		
			var mastergame = (gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser));
			
			if (tagbody=="player1")
			{
				((statscounter)mastergame.statcounterplayer1.GetComponent(typeof(statscounter))).swordthrown =((statscounter)mastergame.statcounterplayer1.GetComponent(typeof(statscounter))).swordthrown +1;
			}
				
				if (tagbody=="player2")
			{
				((statscounter)mastergame.statcounterplayer2.GetComponent(typeof(statscounter))).swordthrown =((statscounter)mastergame.statcounterplayer2.GetComponent(typeof(statscounter))).swordthrown +1;
			}
				
				if (tagbody=="player3")
			{
				((statscounter)mastergame.statcounterplayer3.GetComponent(typeof(statscounter))).swordthrown =((statscounter)mastergame.statcounterplayer3.GetComponent(typeof(statscounter))).swordthrown +1;
			}
				
				if (tagbody=="player4")
			{
				((statscounter)mastergame.statcounterplayer4.GetComponent(typeof(statscounter))).swordthrown =((statscounter)mastergame.statcounterplayer4.GetComponent(typeof(statscounter))).swordthrown +1;
			}
			
			var i=0;
		for (i=0; i<30;i++)
		
			{
				
				if (mastergame.thrownepee[i]==null){
				
				
				break;
				
				
				}
			
			}
			
			
			if (i<30)
				mastergame.thrownepee[i] = throwepee;
			
}
}
}
			else 
			{
				spearbig.SetActive(false);
				
			soundattackholding.Stop();
			psreadyattack.Stop();
	 		soundattack.Play();
	 		attackstate = true;
			// Random.Range(0,3) picks the light attack: below 2 gives attack1 (about two thirds),
			// 2 to 2.5 gives attack3, and 2.5 or more gives attack2.
			var alea=UnityEngine.Random.Range(0,3f);
			
			if (alea <2){
					a.SetTrigger("attack1");
					}
			
					if (alea <2.5f){
							if (alea >2){
							
					a.SetTrigger("attack3");
					}
						}
						else{
							a.SetTrigger("attack2");
						}

			
				}
				}
			
			else 
			{
				
				soundattack.Play();
				attackstate = true;
			var alea=UnityEngine.Random.Range(0,3f);
			
			if (alea <2){
					a.SetTrigger("attack1");
					}
			
					if (alea <2.5f){
							if (alea >2){
							
					a.SetTrigger("attack3");
					}
						}
						else{
							a.SetTrigger("attack2");
						}
			}
			
			StartCoroutine_Auto(resetattack());
			
			}
			
			}
				
		//attack on ground
	else if (attack == true && protectshield==false && attackcooldown == false)
	
		{
			
			 attackstate = true;
			
			
			if (check == true){
			
			
			a.SetTrigger("poing1");
			soundattack.Play();

		if (shieldexist==false)	StartCoroutine_Auto(resetcheck());
				
			}
			else{
				
				a.SetTrigger("poing2");
				if (soundattack.isPlaying==false)soundattack.Play();
				
				check=true;
			
				}
			
			StartCoroutine_Auto(resetattack());
			
			
			}

		}

}

public IEnumerator shootcooldown(){
	
	yield return new WaitForSeconds(1);
	
	shootcool = false;
}


/// <summary>
/// Ends the gun cooldown 0.9 s after a shot and clears big, so the next shot is normal unless
/// charged again.
/// </summary>
public IEnumerator guncooling(){
	yield return new WaitForSeconds(0.9f);
		big = false;
		
		guncool=false;


}

		
		
public IEnumerator resetcheck(){
	
	yield return new WaitForSeconds(0.3f);
			
			check = false;
	
	}
	
	//attackdeadcontroll
public IEnumerator resetattack()
{
		// The three waits add up to attackcooltime, so 0.5 gives 0.5 s of cooldown. A value below
		// 0.3 makes the last wait non-positive, so the floor is 0.3 s; the Fast Fencer perk sets
		// exactly that.
		attackcooldown = true;
		
		yield return new WaitForSeconds(0.07f);
		
		a.ResetTrigger("attack1");
		a.SetBool("holdingattack",false);
	
		yield return new WaitForSeconds(0.23f);
		
		
		yield return new WaitForSeconds(attackcooltime-0.3f);
		
		attackstate = false;
		
		spearbig.SetActive(false);
		attackcooldown = false;
		
}
	
	
	/// <summary>
	/// Ledge hold while the fighter is inside a ledge trigger. It faces the side in sensS, and when
	/// gr is set and the stick is not down it freezes speed, gravity and velocity. From there a
	/// jump, a down stick or an up stick leaves the ledge in three different ways.
	/// </summary>
	public void grimpe (){
		if (grimpeT)
		{
			
			accrocheY=false;
			// grcool lets the grab sound play once per ledge; OnTriggerExit2D sets it again 0.2 s
			// after leaving.
			if (grimpeJ == false && grcool){
			grimpefx.Play();
			grcool=false;
			}
			
			grimpeJ = true;
			
			fix.transform.localPosition = new Vector3(0, fix.transform.localPosition.y, fix.transform.localPosition.z);
			
			if (sensS == false){
		animobject.transform.localScale = new Vector3(1, animobject.transform.localScale.y, animobject.transform.localScale.z);

							}
							else
							{
		animobject.transform.localScale = new Vector3(-1, animobject.transform.localScale.y, animobject.transform.localScale.z);
		
							}
							
							if (gr && moveVector.y > -0.2f){
								
							movespeed=0;
							fix.transform.localPosition = new Vector3 (0, fix.transform.localPosition.y,fix.transform.localPosition.z);
							
							gravityY=0;
							
							
							
							objrigid.velocity = new Vector2 (0,0);
							
							
							// Each frame closes 30% of the remaining gap to the ledge point: 1
							// unit becomes 0.7, then 0.49.
							transform.position =  Vector2.Lerp(transform.position, grimpeS.position, 0.3f);
							
							}
							
					jumpX=0;
					accrocheY= false;
					jumpY = jumpdefault.y;
					
							a.SetBool("grimpeenter",true);
							
							StartCoroutine_Auto(resetgrimpeenter());
							
							a.ResetTrigger("grimpeup");
							
							a.SetBool("grimpestop",true);
							grimpeM =true;
							climb = false;
							
							// grimpecool sets grimpecd after 0.3 s, and a pull-up with the stick
							// above 0.6 needs grimpecd. The coroutine is started again on every
							// frame spent on the ledge.
							StartCoroutine_Auto(grimpecool());
						
						
						if (jump ==true)
						{
							
							StartCoroutine_Auto( killgrimpecd() );
							
							
							gr = false;
							
							grimpeJ = false;
							grimpeT = false;
										grimpeM=false;
										
										a.SetTrigger("jump");
							
							jumpps1.GetComponent<ParticleSystem>().Play();
										 
							jumpps2.GetComponent<ParticleSystem>().Play();
										 
							jumpfx.Play();
							
							StartCoroutine_Auto(psreset());
		
		// A ledge jump with the stick inside ±0.1 also runs up(), adding the climb-up push and
		// animation on top of the jump.
		if (moveVector.x < 0.1f && moveVector.x > -0.1f)
		{
			grimpeT=false;
			StartCoroutine_Auto(up());
			
			StartCoroutine_Auto(reset());
			
			}
		
		
		}
							
						// A stick below -0.2 drops from the ledge with a downward force of
						// grimpeforce.
						if (moveVector.y < -0.2f)
							{
								gr = false;
								objrigid.AddForce(new Vector2(0, - grimpeforce));
								grimpecd= false;
								
								a.SetBool("grimpestop",false);
							
							a.SetBool("exitgrimpe",true);
							
							grimpeJ=false;
							grimpeT=false;
							
							}
							
							if (moveVector.y > 0.6f && grimpecd)
							{
							StartCoroutine_Auto(killgrimpecd());
							
								gr = false;
							StartCoroutine_Auto(up());
				
							grimpeT = false;
							
						
							}
		}
		
		
		else a.SetBool("grimpestop",false);
		
		
		
		}
		
		
		/// <summary>
		/// For humans only, holds grimpecd false now and again at 0.5 s and 0.6 s, overriding any
		/// grimpecool still pending.
		/// </summary>
		public IEnumerator killgrimpecd()
		{
			if (AI == false)
			
			{
			grimpecd=false;
yield return new WaitForSeconds(0.5f);
		
		grimpecd=false;
		
		yield return new WaitForSeconds(0.1f);
		
			grimpecd=false;
			}
		}
		
		
		public IEnumerator resetgrimpeenter(){
			
			yield return new WaitForSeconds(0.2f);
			
			a.SetBool("grimpeenter",false);
			}

public IEnumerator grimpecool()
{
	

yield return new WaitForSeconds(0.3f);
	grimpecd =true;
	
	
	}


public IEnumerator psreset(){
	
	yield return new WaitForSeconds(0.05f);
	
		yield return new WaitForSeconds(1);
		
		
			jumpps1.GetComponent<ParticleSystem>().Stop();
										 
							jumpps2.GetComponent<ParticleSystem>().Stop();
	
	}
	
	
	
	/// <summary>
	/// Climb-up: an upward push of 2000 and the grimpeup trigger, with the ledge particles emitting
	/// for 0.5 s.
	/// </summary>
	public IEnumerator up()
{
	grimpecd =false;

grimpeps.GetComponent<ParticleSystem>().enableEmission =true;

objrigid.AddForce(new Vector2(0, 2000));

a.ResetTrigger("grimpestop");
a.SetTrigger("grimpeup");
grimpeJ=false;
		grimpeT=false;
		

			yield return new WaitForSeconds(0.5f);
	
	grimpecd =false;
	
	grimpeps.GetComponent<ParticleSystem>().enableEmission =false;
}
	
	/// <summary>
	/// Wall cling while accrocheY is set and the fighter is not on a ledge. It switches to vertical
	/// movement, removes gravity, faces from climbscale, offsets the fix object 0.62 against the
	/// facing, and zeroes vertical speed once per grab through firstclimb. On release it restores
	/// horizontal movement and gravity.
	/// </summary>
	public void climbingY (){
		
		if (grimpeT == false){
			
			if (accrocheY)
			{
					
						axe=false;
						climbJ= true;
						
					// The jump-off push is 5000 times the horizontal stick, so full right gives
					// 5000 and neutral gives 0.
					jumpX=5000 * moveVector.x;
						
							if (climbscale == true){
											
							animobject.transform.localScale = new Vector3(1, animobject.transform.localScale.y, animobject.transform.localScale.z);
											
											} 
							else
							{
							
							animobject.transform.localScale = new Vector3(-1, animobject.transform.localScale.y, animobject.transform.localScale.z);
								
							}
							
							gravityY = 0;
							climbanim=true;
							
							
							if (animobject.transform.localScale.x > 0)
							{
							fix.transform.localPosition = new Vector3(-0.62f, fix.transform.localPosition.y, fix.transform.localPosition.z);
							
							}
							else fix.transform.localPosition = new Vector3(0.62f, fix.transform.localPosition.y, fix.transform.localPosition.z);
														
							
							if (firstclimb)
							{
								
								objrigid.velocity = new Vector2 (objrigid.velocity.x, 0);
								firstclimb=false;
								
							}
							
							}
							
							
					else 
					{
					jumpX=0;
					if (grimpeT==false){
					
					axe=true;
						
						climbanim=false;
						
							fix.transform.localPosition = new Vector3 (0, fix.transform.localPosition.y,fix.transform.localPosition.z);
							
							gravityY=gravitydefault.y;
							
							firstclimb=true;
					}
						
					}
						}
		
		}
		
	public IEnumerator kicking(){
		
		a.SetTrigger("kick");
			
			objrigid.velocity = new Vector2(0, objrigid.velocity.y);
			// The kick freezes horizontal movement and limits speed to 1000 for 0.4 s, then
			// restores the default speed it found; a kick begun during another finds 1000 and
			// leaves that to the first.
			float speedbefore = movespeeddefault;
			movespeed = 1000;
			movespeeddefault= 1000;
			
			yield return new WaitForSeconds(0.4f);
			
			if (speedbefore != 1000){
				movespeeddefault = speedbefore;
				movespeed = movespeeddefault;
			}
			
		}


		
	/// <summary>
	/// Dash timing: the dash runs for dashstop seconds and then stops all velocity, and a further
	/// dashcooltime passes before the next dash. The total lockout is dashstop plus dashcooltime.
	/// The rigidbody check covers one destroyed at death.
	/// </summary>
	public IEnumerator dashwait(){
	
	dashcooldown = true;
	psdash.GetComponent<ParticleSystem>().enableEmission =true;
			a.SetTrigger("dash");
	yield return new WaitForSeconds(dashstop);
			a.ResetTrigger("dash");
			
			if (dashkill.activeInHierarchy){
			((ParticleSystem)dashkill.GetComponentInChildren(typeof(ParticleSystem))).Stop();
			
			((dashkill.transform.GetChild(1)).gameObject).SetActive(false);
				
				}
	
	psdash.GetComponent<ParticleSystem>().enableEmission =false;
	if (objrigid)objrigid.velocity = new Vector2 (0,0);
	yield return new WaitForSeconds(dashcooltime);
	dashcooldown = false;
	}
/// <summary>
/// Clears the jump trigger 0.05 s after it was set, so a jump the animator has not used yet does
/// not fire later.
/// </summary>
public IEnumerator reset(){
	
	yield return new WaitForSeconds(0.05f);
	
	a.ResetTrigger("jump");
		
	}
	public IEnumerator exitgrimperesettrigger(){
		yield return new WaitForSeconds(0.2f);
		a.SetBool("exitgrimpe",false);
		}
	
	public IEnumerator resetroll(){
		yield return new WaitForSeconds(0.3f);
		((ParticleSystem)roll.GetComponent(typeof(ParticleSystem))).Play();
		yield return new WaitForSeconds(0.3f);
		((ParticleSystem)roll.GetComponent(typeof(ParticleSystem))).Stop();
		}
	
	/// <summary>
	/// Called each frame after a win, holding the fighter in place sideways while the win pose
	/// plays.
	/// </summary>
	public void stopw(){
		objrigid.velocity = new Vector2(0, objrigid.velocity.y);
		a.SetBool("won",true);
		}
	
	
	
/// <summary>
/// Started every frame by Update but acts once, when deathcount exceeds deathcountmax. It removes
/// the body's physics and collider, turns body parts into loose bodies, credits the last toucher,
/// and drops the flag. After one frame it drops every held weapon and the shield into the scene,
/// and then destroys this GameObject.
/// </summary>
public IEnumerator deathplayer(){
	
	if (deathcount > deathcountmax && stop == false ){
		
		stop=true;
			
		Destroy(objrigid);
		Destroy(destroytfx);
		Destroy( GetComponent(typeof(BoxCollider2D)));
		
		rigds = allrigds;
		
		var partNumber = default(int);
		// Parts are numbered upward from the gamechooser's y, and only those numbered below
		// maxphysic come loose. With y 10 and maxphysic 14, parts 11 to 13 do and the rest stay.
		partNumber=((gamechooser) master.GetComponent(typeof(gamechooser) ) ).y;
		
		deathsound.transform.parent = null;
		
		(animobject.GetComponent(typeof(Animator)) as Animator).enabled=false;
		
		deathsound.gameObject.SetActive(true);
		
		((swordscript) epee.GetComponent(typeof(swordscript))).enabled=false;
		
		
		
		if (playerId==0 || playerId==1|| playerId==2 || playerId==3)
	{
		vibrationactive = false;
			vibrationforce=0;
			
			
			XInputDotNetPure.GamePad.SetVibration((XInputDotNetPure.PlayerIndex)playerId,0,0);
	}
	
	movespeed = 0;
	movespeeddefault = 0;
	
	
		foreach(Component rd in rigds)
		{
	
			if (rd.gameObject.GetComponent(typeof(ramasse) ))
			{
			
			partNumber ++;
				if (partNumber < maxphysic && (rd as Rigidbody2D))
				{
				
				var part = rd.gameObject;
				
				part.transform.parent =   null;
				
				part.layer = 0;
					var slot=0;
				// Each loose part takes the first empty dynamicRigidbodies slot and is tagged
				// Ground, so it behaves as floor for other fighters.
				for (slot=0; slot < maxphysic; slot++)
					{
		
						if (((gamechooser)master.GetComponent(typeof(gamechooser))).dynamicRigidbodies[slot] == null)
			
						{
			
						break;
			
			
						}
		
					}
					
					
				((gamechooser)master.GetComponent(typeof(gamechooser))).dynamicRigidbodies[slot] = part ;
				
				part.tag = "Ground";
						
						(rd as Rigidbody2D).isKinematic = false;
		
						
						(rd as Rigidbody2D).gravityScale = 3;
						(rd as Rigidbody2D).mass = 0.2f;
						(rd as Rigidbody2D).WakeUp();
						
						(rd as Rigidbody2D).velocity =  new Vector2 ((rd as Rigidbody2D).velocity.x, -1);
						if (rd.GetComponent(typeof(ramasse)))
						((ramasse)rd.GetComponent(typeof(ramasse))).enabled = true;
						
						
						Destroy (rd.gameObject.GetComponent(typeof(bx)));
										
				
				}
			}
		}
		
			var mastergame = (gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser));
		
		// The kill goes to whichever player tag touched this fighter last, adding to that player's
		// kill count and raising its counter's kill flag.
		if ( lasttouchedobject != null ){
			
			if (lasttouchedobject=="player1")
			{
				
				mastergame.killcountplayer1 =((gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).killcountplayer1 +1;	
				((counter)mastergame.counter1.GetComponent(typeof(counter))).kill =true;
				
			}
			
			if (lasttouchedobject=="player2")
			{
				
				mastergame.killcountplayer2 =((gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).killcountplayer2 +1;	
				((counter)mastergame.counter2.GetComponent(typeof(counter))).kill =true;
			}
			
			if (lasttouchedobject=="player3")
			{
				
				mastergame.killcountplayer3 =((gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).killcountplayer3 +1;	
				((counter)mastergame.counter3.GetComponent(typeof(counter))).kill =true;
			}
			
			if (lasttouchedobject=="player4")
			{
				
				mastergame.killcountplayer4 =((gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).killcountplayer4 +1;	
				((counter)mastergame.counter4.GetComponent(typeof(counter))).kill =true;
			}
			
			}
			
			
		if (flag.activeInHierarchy){
			
			flagcc.gameObject.transform.parent = null;
			
				flagcc.gameObject.layer=0;
		
			((Rigidbody2D)flagcc.GetComponent(typeof(Rigidbody2D))).isKinematic = false;
		
						((Rigidbody2D)flagcc.GetComponent(typeof(Rigidbody2D))).gravityScale = 3;
						((Rigidbody2D)flagcc.GetComponent(typeof(Rigidbody2D))).mass = 0.2f;
			
			((BoxCollider2D)flagcc.GetComponent(typeof( BoxCollider2D))).enabled=true;
			((EdgeCollider2D)flagcc.GetComponent(typeof(EdgeCollider2D))).enabled=true;
			((FlagCtrl)flagcc.GetComponent(typeof(FlagCtrl))).enabled=true;
			flagcc.tag = "flag";
			
			flagcc.transform.localScale = new Vector3(0.7f,0.7f,1	);
			
			}	
			
			
			// Waits one frame before releasing the weapons.
			yield return null;
	
	
	// Each dropped weapon is detached, tagged Ground, given gravity scale 3 and mass 0.2,
	// flattened in x and y, rescaled, and its pickup script enabled. Each is then recorded in the
	// first empty thrownepee slot.
	if ( epee)
	{
		
		epee .transform .parent = null;
		epee.gameObject.tag = "Ground";
	
	(epee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).isKinematic = false;
		
						(epee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).gravityScale = 3;
						(epee.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).mass = 0.2f;
		
		Quaternion epeerot = epee.transform.rotation;
		epeerot.x = 0;
		epee.transform.rotation = epeerot;
		epeerot = epee.transform.rotation;
		epeerot.y = 0;
		epee.transform.rotation = epeerot;
		epee.transform.localScale =new Vector3(1.099781f,1.099781f,0.01f);
		
		((swordscript)epee.GetComponent(typeof(swordscript))). repee.layer = 0;
		
		((swordramasse)epee.GetComponent(typeof(swordramasse))).enabled= true;
		
		for (int slot=0;slot < mastergame.thrownepee.Length;slot++)
		{
			
			if (mastergame.thrownepee[slot]==null)
			{
				
				mastergame.thrownepee[slot]= epee;
				 break;}
		
		}	
	
	
	}
	
	if (gun && gunGo)
	{
		
		gunGo.transform.parent   =   null;
		gunGo.gameObject.tag = "Ground";
		
		(gunGo.GetComponent(typeof(Rigidbody2D) )		as		Rigidbody2D)		.isKinematic = false;
		
		(gunGo.GetComponent(typeof(Rigidbody2D) )		as		Rigidbody2D)		.gravityScale = 3;
		(gunGo.GetComponent(typeof(Rigidbody2D) )		as		Rigidbody2D)		.mass = 0.2f;
		
		Quaternion gunrot = gunGo.transform.rotation;
		gunrot.x = 0;
		gunGo.transform.rotation = gunrot;
		gunrot = gunGo.transform.rotation;
		gunrot.y = 0;
		gunGo.transform.rotation = gunrot;
		gunGo.transform.localScale =new Vector3(1.163727f,1.09974f,0.01f);
		gunGo.layer = 0;
		
		((BoxCollider2D)gunGo.GetComponent(typeof( BoxCollider2D))).enabled = true;
		
		((swordramasse)gunGo.GetComponent(typeof( swordramasse))).enabled = true;
		
		for (int slot=0;slot< mastergame.thrownepee.Length;slot++)
		{
			
			if (mastergame.thrownepee[slot]==null)
   			{
				
				mastergame.thrownepee[slot]= gunGo;
   			    break;
   			}
		}
		
	}
	
	
	if (hammer && hammer.activeInHierarchy)
	{
	
	hammer.transform.parent = null;
		hammer.gameObject.tag = "Ground";
		
		((Rigidbody2D)hammer.GetComponent(typeof(Rigidbody2D))).isKinematic = false;
		
						((Rigidbody2D)hammer.GetComponent(typeof(Rigidbody2D))).gravityScale = 3;
						((Rigidbody2D)hammer.GetComponent(typeof(Rigidbody2D))).mass = 0.2f;
						
							((swordscript)hammer.GetComponent(typeof(swordscript))).enabled = false;
						
		Quaternion hammerrot = hammer.transform.rotation;
		hammerrot.x = 0;
		hammer.transform.rotation = hammerrot;
		hammerrot = hammer.transform.rotation;
		hammerrot.y = 0;
		hammer.transform.rotation = hammerrot;
		hammer.transform.localScale =new Vector3(1.099781f,1.099781f,0.01f);
		
		((swordscript)hammer.GetComponent(typeof(swordscript))). repee.layer = 0;
		
		((swordramasse)hammer.GetComponent(typeof(swordramasse))).enabled= true;
		
		((BoxCollider2D)((swordscript)hammer.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(BoxCollider2D))).enabled=true;
		
		((swordscript)hammer.GetComponent(typeof(swordscript))).trigger.SetActive(true);
		
		((CircleCollider2D)((swordscript)hammer.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(CircleCollider2D))).enabled=true;
		
		Destroy(hammer.GetComponent(typeof(swordscript)));
		
		for (int slot=0;slot< mastergame.thrownepee.Length;slot++)
		{
			
			if (mastergame.thrownepee[slot]==null)
   			{
				
				mastergame.thrownepee[slot]= hammer;
   			    break;
   			}
		}
		
		}
		
		if (spear)
	{
		if (spear.activeInHierarchy)
	{
	
		spear.transform.parent = null;
		spear.gameObject.tag = "Ground";
		
		((Rigidbody2D)spear.GetComponent(typeof(Rigidbody2D))).isKinematic = false;
		
						((Rigidbody2D)spear.GetComponent(typeof(Rigidbody2D))).gravityScale = 3;
						((Rigidbody2D)spear.GetComponent(typeof(Rigidbody2D))).mass = 0.2f;
						
						((swordscript)spear.GetComponent(typeof(swordscript))).enabled = false;
						
		Quaternion spearrot = spear.transform.rotation;
		spearrot.x = 0;
		spear.transform.rotation = spearrot;
		spearrot = spear.transform.rotation;
		spearrot.y = 0;
		spear.transform.rotation = spearrot;
		spear.transform.localScale =new Vector3(1.099781f,1.099781f,0.01f);
		
		((swordscript)spear.GetComponent(typeof(swordscript))). repee.layer = 0;
		
		((swordramasse)spear.GetComponent(typeof(swordramasse))).enabled= true;
		
		var fl = ((swordscript)spear.GetComponent(typeof(swordscript))).fullcollider;
		
		fl.layer=0;
		
		fl.SetActive(true);
		
		(fl.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D).isTrigger=false;
		
		(fl.GetComponent(typeof(CircleCollider2D)) as CircleCollider2D).isTrigger=false;
		
		((BoxCollider2D)((swordramasse)spear.GetComponent(typeof(swordramasse))).GetComponent(typeof(BoxCollider2D))).enabled=true;
		
		for (int slot=0;slot< mastergame.thrownepee.Length;slot++)
		{
			
			if (mastergame.thrownepee[slot]==null)
   			{
				
				mastergame.thrownepee[slot]= spear;
   			    break;
   			}
		}
		
		}
		
		(spear.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D).enabled = true;
		
		((BoxCollider2D)((swordscript)spear.GetComponent(typeof(swordscript))).repee.GetComponent(typeof(BoxCollider2D))).enabled=true;
		}
		
		
		// The shield is dropped whenever the reference exists, active or not, with its guard
		// script removed and gravity scale 1.
		if (shieldg){
		
		shieldg.transform.parent = null;
		shieldg.gameObject.tag = "Ground";
		
				(shieldg.GetComponent(typeof(Rigidbody2D) )	as	Rigidbody2D)		.isKinematic = false;
		
				(shieldg.GetComponent(typeof(Rigidbody2D) )	as	Rigidbody2D)		.gravityScale = 1;
				(shieldg.GetComponent(typeof(Rigidbody2D) )	as	Rigidbody2D)		.mass = 0.2f;
						
					(shieldg.GetComponent(typeof(shieldramasse) )	as	shieldramasse)		.enabled= true;
				
					((BoxCollider2D)shieldg.GetComponent(typeof(BoxCollider2D) )).enabled=true;
					
					((CircleCollider2D)shieldg.GetComponent(typeof(CircleCollider2D) )).enabled=true;
					
					shieldg.layer = 0;
					((shieldscript)shieldg.GetComponent(typeof(shieldscript))).stopparad=true;
					
					shieldg.transform.localScale =new Vector3(1.099781f,1.099781f,0.01f);
						
					Destroy ( (shieldg.GetComponent(typeof(shieldscript) ))) ;	
						
					(shieldg.GetComponent(typeof(Rigidbody2D) )	as	Rigidbody2D).WakeUp();

		for (int slot=0;slot< mastergame.thrownepee.Length;slot++)
		{
			
			if (mastergame.thrownepee[slot]==null)
   			{
				
				mastergame.thrownepee[slot]= shieldg;
   			    break;
   			}
		}		
		
		}
		
			(dep .GetComponent( typeof(swordrotate) )
			
			as	swordrotate				).enabled=false;
					
					foreach(GameObject tfx in transparentfxs)
					{
						if(tfx)
						tfx.SetActive(true);
					}
	Destroy((tete.GetComponent( typeof(testrotate)	)) );
		
		// Rumble on pads 0 to 3 stops before the object is destroyed, and the gamechooser is told
		// to stop vibration for this id.
		if (playerId==0 || playerId==1|| playerId==2 || playerId==3)
								{
		vibrationforce=0;
			
			
			XInputDotNetPure.GamePad.SetVibration((XInputDotNetPure.PlayerIndex)playerId,0,0);
			
			
			mastergame.stopvibration(playerId)	;		}
				
		Destroy(gameObject);
		}
		
}		


/// <summary>
/// Refreshes the four equipment flags from whether each object is active in the hierarchy. Update
/// calls it before any attack or input step reads them.
/// </summary>
public void checksword(){
	
	if (hammer.activeInHierarchy) hammerexist = true; else hammerexist = false;
	
	if (spear.activeInHierarchy) spearexist = true; else spearexist = false;
	
	if (epee.activeInHierarchy) epeeexist = true; else epeeexist = false;
	
	if (shieldg.activeInHierarchy) shieldexist = true; else shieldexist = false;
}
	
/// <summary>
/// Facing follows the move stick, or the look stick when the move stick is centred and the fighter
/// is not on a wall. It is skipped while on a ledge, while clinging, or while the animator object's
/// stopscaling says stop.
/// </summary>
public void scaleV (){
	
	if (!grimpeJ && !climbJ && !((stopscaling)animobject.GetComponent(typeof(stopscaling))).stop)
	{
	
	if (moveVector.x > 0){
					animobject.transform.localScale = new Vector3(1, animobject.transform.localScale.y, animobject.transform.localScale.z);
						}
						else if (moveVector.x < 0)
						{
							animobject.transform.localScale = new Vector3(-1, animobject.transform.localScale.y, animobject.transform.localScale.z);
						}
						
						else if (moveVector.x == 0 && collidewall==false){
							
							if (lookVector.x > 0){
					animobject.transform.localScale = new Vector3(1, animobject.transform.localScale.y, animobject.transform.localScale.z);
						}
						else if (lookVector.x < 0)
						{
							animobject.transform.localScale = new Vector3(-1, animobject.transform.localScale.y, animobject.transform.localScale.z);						}
						
						}
						
						}
	}



/// <summary>
/// getflag is a one-frame request: it becomes caryflag with the carried flag shown, and then clears
/// itself.
/// </summary>
public void flagctrl(){
	
	if (getflag){
		caryflag = true;
			flag.SetActive(true);

		
		getflag=false;
		}
	
	}
	
	
	
/// <summary>
/// Brakes after the stick is released on the ground: canstart is re-armed, after 0.1 s sideways
/// speed is halved, and after 0.2 s more it is zeroed, in each case only if the stick is still
/// centred on the ground and the fighter alive. 12 becomes 6 and then 0.
/// </summary>
public IEnumerator stopadvandce(){
	if (stopvelocity)
	{
		
		stopvelocity = false;
		
		canstart = true;
	yield return new WaitForSeconds(0.1f);
			
			if (moveVector.x == 0 && collideground && stop==false){
					objrigid.velocity = new Vector2  ( objrigid.velocity.x /2, objrigid.velocity.y);
			
			}
			yield return new WaitForSeconds(0.2f);
			if (moveVector.x == 0 && collideground && stop==false){
				
					objrigid.velocity = new Vector2  ( 0	, objrigid.velocity.y);
			}
		}
	}
	
	
	
	/// <summary>
	/// Campaign perks for human fighters, read from PlayerPrefs. The cooldown resets at the end run
	/// for every fighter.
	/// </summary>
	public void ApplyPerks(){
	
	if (AI == false)
	{
		
		if (((gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser) ) ).gametype=="campaign")
	{
		
		if (epeeexist){
		
		((swordscript)epee.GetComponent(typeof(swordscript))).ApplyP();
		}
		
	if (PlayerPrefs.GetInt("Fast Fencer")==1){
		
		a.SetFloat("speedattack",1.3f);
		attackcooltime = 0.3f;
	}
		
	if ( PlayerPrefs.GetInt("heavyattackcampaign") == 0 )
	{
		
		canheavyattack = false;

	}
	else
	{
		
		canheavyattack = true;
	}
		
		
		if (PlayerPrefs.GetInt ("campaigndashkill")==1)
		{
			
			dashkill.SetActive(true);
			
		}
	
	// The faststeps perk raises both speeds by 20% on each call: 40000 becomes 48000.
	if (PlayerPrefs.GetInt("faststeps")==1){
	
		movespeed *= 1.2f;
		movespeeddefault *= 1.2f;
	}
	
	
	if (PlayerPrefs.GetInt("heal1")==1)
	{
	
	StartCoroutine_Auto(heal());
	
	}
	
	
	if (PlayerPrefs.GetInt("health+5")==1)
	
	{
	
	deathcountmax=25;
	
	}
	
	if (PlayerPrefs.GetInt("regen2")==1)
	{
	
	StartCoroutine_Auto(launchregen());
	
	}
	
	// The getshield and getgun perks are consumed here by writing 0 back. heal1 and armour1 are
	// cleared inside their coroutines.
	if (PlayerPrefs.GetInt("getshield")==1)
	{
		PlayerPrefs.SetInt("getshield",0);
		
		shieldg.SetActive(true);
		
		((Animation)shieldg.GetComponent(typeof(Animation))).Play("buildshield");
		
	}
	
	
	if (PlayerPrefs.GetInt("getgun")==1)
	{
		
		getgun.Play();
		
		gunGo.SetActive(true);
		shieldg.SetActive(false);
		epee.SetActive(false);
		
		gunthrowps.Play();
      a.SetBool ("gun",true);
	  gun = true;
	  bullet.tag = tagbody;
	  
		
		PlayerPrefs.SetInt("getgun",0);
		
	
	}
	
	
	if (PlayerPrefs.GetInt("armour1")==1)
	{
		
		StartCoroutine_Auto(armour());
	
	}
	
	}
	dashcooldown = false;
	attackcooldown = false;
	guncool = false;
	throwcool = false;
	}
	
	}
	
	/// <summary>
	/// Called for each contact every physics step. Ground and slope tags set the ground flag, and
	/// the Wall tag sets the wall flag.
	/// </summary>
	public void OnCollisionStay2D(Collision2D other){
		
		if  ( other.gameObject.tag == "Ground"	|| 	other.gameObject.tag == "ground penché"	)
		collideground = true;
		
		if (other.gameObject.tag == "Wall")
		collidewall = true;
		
		}
	
	
public IEnumerator loose(){

if (collideground == false)
{
yield return new WaitForSeconds(0.1f);

if (collideground == false)
lostground = true;
}
}
	
	
	/// <summary>
	/// Any contact ending clears both flags, even when another contact continues; OnCollisionStay2D
	/// sets them again on the next physics step.
	/// </summary>
	public void OnCollisionExit2D(Collision2D other){
		collideground = false;
		StartCoroutine_Auto(loose());
		
			collidewall = false;
			
			
			if (other.gameObject.tag == "Wall")
			climbJ = false;
	}
	
	/// <summary>
	/// Re-reads the ledge point, the facing side from its scale component, and its child
	/// rigidbody's transform each physics step while inside a "grimpe" trigger.
	/// </summary>
	public IEnumerator OnTriggerStay2D(Collider2D other){
		
		if (other.gameObject.tag == "grimpe"){
			
		grimpeT=(true);
		grimpeS = other.transform;
		
		sensS = (other.GetComponent(typeof(scale)) as scale).sens;
		
		grimpeZ = other.gameObject.GetComponentInChildren(typeof(Rigidbody2D) ).transform;
		
		}
		
		yield return typeof(WaitForEndOfFrame);
		}
		
	/// <summary>
	/// Entering a slope trigger turns off gravity and allows free movement (fly). A "Ground"
	/// trigger sets the one-shot groundp flag and the animator's slope pose. A ledge trigger sets
	/// gr, which lets grimpe freeze the fighter.
	/// </summary>
	public void OnTriggerEnter2D(Collider2D other){
			
			if (other.gameObject.tag == "ground penché") fly = true;
			
		if (other.gameObject.tag == "Ground"){
			
			collidegroundpen = true;
			a.SetBool("collidepenché",true);
			
		}
			
				if (other.gameObject.tag == "grimpe"){
			gr = true;
			}
			
		}
		
		
		/// <summary>
		/// Leaving a ledge clears the ledge state and restores speed at once and again 0.2 s later,
		/// with gravity also restored then and grcool re-armed.
		/// </summary>
		public IEnumerator OnTriggerExit2D(Collider2D other){
			
			if (other.gameObject.tag == "ground penché") fly = false;
			
			if (other.gameObject.tag == "Ground"){
			
			collidegroundpen =false;
			a.SetBool("collidepenché",false);
		}

			if (other.gameObject.tag == "grimpe"){
				
				grimpeT=(false);
				grimpeM = false;
				a.SetBool("grimpestop",false);
				a.SetBool("exitgrimpe",true);
				StartCoroutine_Auto(exitgrimperesettrigger());
				movespeed = movespeeddefault;
				grimpeJ=false;
				gr=true;
				
				yield return new WaitForSeconds(0.2f);
				grcool=true;
				
				movespeed = movespeeddefault;
				gravityY=gravitydefault.y;
				
			}
			
		}
		
	public void vibre (float k){
		
		StartCoroutine_Auto ( vibrate ( k ) );
		
	}
		
	/// <summary>
	/// Additive rumble: a pulse adds k to vibrationforce, drives both motors at the total, and
	/// subtracts k after about 0.15 s scaled by timeScale, plus 0.01. Overlapping pulses stack, so
	/// 1 and 0.6 give 1.6. Once the total is above 2, new pulses add 0.
	/// </summary>
	public IEnumerator vibrate (float k){
		
		if (vibrationactive)
		{
			if (vibrationforce > 2) k= 0;
			
			
			if (playerId==0 || playerId==1|| playerId==2 || playerId==3)
			{
				
				
				vibrationforce+=k;
				
				
				XInputDotNetPure.GamePad.SetVibration((XInputDotNetPure.PlayerIndex)playerId,vibrationforce,vibrationforce);
				yield return new WaitForSeconds(0.15f*Time.timeScale	+0.01f);
				
				vibrationforce-=k;
				XInputDotNetPure.GamePad.SetVibration((XInputDotNetPure.PlayerIndex)playerId,vibrationforce,vibrationforce);
				}
			}
			else XInputDotNetPure.GamePad.SetVibration((XInputDotNetPure.PlayerIndex)playerId,0,0);
		
		}


/// <summary>
/// Stops the motors whenever the component is disabled, including when it is destroyed.
/// </summary>
public void OnDisable()
{
	
	XInputDotNetPure.GamePad.SetVibration((XInputDotNetPure.PlayerIndex)playerId,0,0);
	
	}



//REGENERATION
public IEnumerator regenerate(){

regenarationps.Play();

var regcount=0;
foreach (Component ch1 in GetComponentsInChildren(typeof(tagmastering)))
	
	{
		
		if (regcount > 4  ) break;
			
			if (ch1.gameObject.GetComponent(typeof(SpriteRenderer)))
				
				{
		
		if (ch1.gameObject.GetComponent<SpriteRenderer>().color ==new Color(0.9f, 0, 0, 1) )
		{

			ch1.gameObject.GetComponent<SpriteRenderer>().color =new Color(1f, 1f, 1f, 1f);
			regcount ++;
			
			
			if (ch1.gameObject.GetComponent<bx>().ps) Destroy(ch1.gameObject.GetComponent<bx>().ps);
			
			deathcount -=1;
			yield return new WaitForSeconds(0.05f);
			
		}}
		
	}
	
	regenarationps.Stop();

}


/// <summary>
/// Restarts launchregen, so regeneration keeps looping for the fighter's lifetime.
/// </summary>
public void boucleregen (){

StartCoroutine_Auto(launchregen());

}


/// <summary>
/// One-time heal perk. Every red piece with a ramasse component turns white with the "sprites"
/// material and lowers deathcount by 1, 0.2 s apart. Grey pieces turn white without changing the
/// count.
/// </summary>
public IEnumerator heal(){
	
	regenarationps.Play();

var  sp = Resources.Load("sprites") as Material;


foreach (Component ch1 in GetComponentsInChildren(typeof(tagmastering)))
	
{
		
		if (	ch1.gameObject.GetComponent(typeof(ramasse) )   &&   ch1.gameObject.GetComponent(typeof(SpriteRenderer))	)
		
		{
		
			if (ch1.gameObject.GetComponent<SpriteRenderer>().color ==new Color(0.9f, 0, 0, 1) )
			{

				ch1.gameObject.GetComponent<SpriteRenderer>().color =new Color(1f, 1f, 1f, 1f);
				ch1.GetComponent<SpriteRenderer>().material = sp;
	
			
				if (ch1.gameObject.GetComponent<bx>().ps) Destroy(ch1.gameObject.GetComponent<bx>().ps);
			
				deathcount -=1;
				yield return new WaitForSeconds(0.2f);
			
			}
			
			
			if (ch1.gameObject.GetComponent<SpriteRenderer>().color ==new Color(0.8f, 0.8f, 0.8f, 1f) )
			{
			
			ch1.GetComponent<SpriteRenderer>().material = sp;
			
			ch1.gameObject.GetComponent<SpriteRenderer>().color =new Color(1f, 1f, 1f, 1f);
			yield return new WaitForSeconds(0.05f);
			
			}
			
			}}
	
	regenarationps.Stop();


PlayerPrefs.SetInt("heal1",0);

}


/// <summary>
/// One-time armour perk: red, grey and white pieces with ramasse all become blue with the
/// "carreshield" material. A red piece also lowers deathcount by 1. A blue piece is later turned
/// back to white by a stomp instead of taking damage.
/// </summary>
public IEnumerator armour(){

		var  arm = Resources.Load("carreshield") as Material;
		
		armourps.Play();
	

foreach (var ch1 in GetComponentsInChildren(typeof(tagmastering)))
	
{
		
		if (ch1.gameObject.GetComponent(typeof(ramasse))
			&& ch1.gameObject.GetComponent(typeof(SpriteRenderer)))
		
		{
		
			if (ch1.gameObject.GetComponent<SpriteRenderer>().color ==new Color(0.9f, 0, 0, 1) )
			{

				ch1.gameObject.GetComponent<SpriteRenderer>().color =new Color(0.26f, 0.5f, 1f, 1f);
			ch1.GetComponent<SpriteRenderer>().material = arm;
			
				if (ch1.gameObject.GetComponent<bx>().ps) Destroy(ch1.gameObject.GetComponent<bx>().ps);
			
				deathcount -=1;
				yield return new WaitForSeconds(0.1f);
			
			}
			
			
			if (ch1.gameObject.GetComponent<SpriteRenderer>().color ==new Color(0.8f, 0.8f, 0.8f, 1f) )
			{
			
			ch1.GetComponent<SpriteRenderer>().material = arm;
			ch1.gameObject.GetComponent<SpriteRenderer>().color =new Color(0.26f, 0.5f, 1f, 1f);
			yield return new WaitForSeconds(0.1f);
			
			}
			
			
			if (ch1.gameObject.GetComponent<SpriteRenderer>().color ==new Color(1f, 1f, 1f, 1f) )
			{
			
			ch1.GetComponent<SpriteRenderer>().material = arm;
			ch1.gameObject.GetComponent<SpriteRenderer>().color =new Color(0.26f, 0.5f, 1f, 1f);
			yield return new WaitForSeconds(0.1f);
			
			}
			}}
		
	armourps.Stop();
	PlayerPrefs.SetInt("armour1",0);
	
}



/// <summary>
/// Regeneration ticks every 0.4 s. A tick counts only when sideways speed is above 7, and every
/// 10th counted tick (at least 4 s of fast movement) heals the first red piece found, removing its
/// blood and lowering deathcount by 1. Grey pieces met before it turn white, 0.2 s apart.
/// </summary>
public IEnumerator launchregen(){

if (regenarationps.isPlaying) regenarationps.Stop();

yield return new WaitForSeconds(0.4f);


if (Mathf.Abs(objrigid.velocity.x) > 7) countregen++;
				if (countregen==10)
				{
				
				regenarationps.Play();
				countregen=0;
				
		foreach (Component ch1 in GetComponentsInChildren(typeof(tagmastering)))
		
		{
		
		if (ch1.gameObject.GetComponent(typeof(ramasse)) && ch1.gameObject.GetComponent(typeof(SpriteRenderer)))
		{
			
		if (ch1.gameObject.GetComponent<SpriteRenderer>().color ==new Color(0.9f, 0, 0, 1) )
		{
			ch1.gameObject.GetComponent<SpriteRenderer>().color =new Color(1f, 1f, 1f, 1f);
			
			if (ch1.gameObject.GetComponentInChildren(typeof(blood))) Destroy(ch1.gameObject.GetComponentInChildren(typeof(blood)).gameObject);
			
			deathcount -=1;
			break;
			}
			
		if (ch1.gameObject.GetComponent<SpriteRenderer>().color ==new Color(0.8f, 0.8f, 0.8f, 1f) )
		{
			ch1.gameObject.GetComponent<SpriteRenderer>().color =new Color(1f, 1f, 1f, 1f);
			yield return new WaitForSeconds(0.2f);
			}
			
		}}
		
		regenarationps.Stop();
		}

boucleregen();

}
}
