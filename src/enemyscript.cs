/*
 * Runs one enemy: it pushes a Rigidbody2D toward a target, fires one of fifteen projectile or
 * laser patterns when a raycast sees the player, and on death spawns effects, drops pieces and
 * destroys itself. Update calls AI, which only handles death, and then Animate. FixedUpdate caches
 * the velocity, starts the move coroutine and applies gravity. move steers by the movement flags
 * spider, flyingspider and dig, raycasts when canshoot is set, and starts shoots or charge; the
 * flags shootcool, coolbelier and belier keep one volley and one ram going at a time. Awake clears
 * target and the class only reads it afterwards, so all target-driven steering and shooting waits
 * until it is assigned from elsewhere.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

[Serializable]
public class enemyScript : MonoBehaviour
{
	/// <summary>
	/// Ground walker: moves only along x toward the target, jumps when stuck or when the target is
	/// high above, and shows a fall animation.
	/// </summary>
	public bool spider;
	/// <summary>
	/// When set, multi takes the value of multiplier as soon as a target is present, which scales
	/// both the speed caps and the push.
	/// </summary>
	public bool onrencontrespeedup;
	public float multiplier;
	/// <summary>
	/// Scales the speed caps and the push; it starts at 1 and, once set to multiplier, is not set
	/// back in this class.
	/// </summary>
	private float multi=1;
	/// <summary>
	/// Free-moving flyer: steers on both axes and picks random headings at start, on wall, ground
	/// or roof contact, and when stuck.
	/// </summary>
	public bool flyingspider;
	/// <summary>
	/// Fires the "attack" trigger every physics step while the target is within raylength.
	/// </summary>
	public bool animattack;
	/// <summary>
	/// Lets flyers and diggers ram through charge() and belier.
	/// </summary>
	public bool cancharge;
	/// <summary>
	/// Enables the sight raycast toward the target and the starting of shoots().
	/// </summary>
	public bool canshoot;
	/// <summary>
	/// Seconds waited after a volley before shootcool clears and another volley may start.
	/// </summary>
	public float shootcooldown=1.5f;
	/// <summary>
	/// Round count for the repeating patterns; shoots() also copies it into iteration.
	/// </summary>
	public int shootiteration=5;
	/// <summary>
	/// Reach of the sight raycast, maximum laser length in pattern 9, and distance for the attack
	/// trigger.
	/// </summary>
	public float raylength=12;
	/// <summary>
	/// Selects the case run by shoots(); values outside 0 to 14 match no case and fire nothing.
	/// </summary>
	public int pattern;
	/// <summary>
	/// Start point of the sight ray and the laser. In pattern 12 and sub-pattern 2 of pattern 14,
	/// it is swung round by rotating the transform of the look component found on it or its
	/// parents.
	/// </summary>
	public Transform rayorigin;
	/// <summary>
	/// Magnitude of the single AddForce given to each bullet; Start also writes it into the
	/// template's bullet component.
	/// </summary>
	public float bulletspeed=300;
	public ParticleSystem psshoot;
	/// <summary>
	/// Template cloned for each shot and spawned at its own current position; pattern 11 launches
	/// the template object itself.
	/// </summary>
	public GameObject bulletshoot;
	/// <summary>
	/// The enemy dies on the first AI call that finds this at 0 or below.
	/// </summary>
	public int health;
	public GameObject damagerepost;
	public Animator an;
	/// <summary>
	/// Multiplies the flyer and digger push. It is set to 0 during a charge wind-up and during ring
	/// volleys so the enemy holds still.
	/// </summary>
	private int overidespeed=1;
	/// <summary>
	/// Aim and steering target; while it is null there is no steering toward anything and no volley
	/// is started.
	/// </summary>
	public Transform target;
	/// <summary>
	/// Multiplies both the speed caps and the push, so lowering it slows the enemy and 0 stops its
	/// movement force.
	/// </summary>
	[HideInInspector]
	public float freeze=1;
	public ParticleSystem slowps;
	/// <summary>
	/// Set while a charge() coroutine is pending, so move() starts only one at a time.
	/// </summary>
	private bool coolbelier;
	/// <summary>
	/// Set by charge() after the wind-up; move() consumes it with one ram push and clears it.
	/// </summary>
	private bool belier;
	/// <summary>
	/// When false, FixedUpdate skips gravity() entirely.
	/// </summary>
	public bool gravityActive=true;
	/// <summary>
	/// Death effect object, detached from the enemy and switched on when it dies.
	/// </summary>
	public GameObject psdeath;
	public GameObject[] severalDeathps;
	/// <summary>
	/// Base push strength; each step's force is movespeed times deltaTime times the scale factors,
	/// so doubling it doubles the push.
	/// </summary>
	public float movespeed;
	/// <summary>
	/// Per-axis speed limits. A push is added only while the cached speed on the checked axes is
	/// under these values times multi and freeze.
	/// </summary>
	public Vector2 maxVelocity;
	/// <summary>
	/// Direction of the push. It is normalized when aimed at the target but not when picked at
	/// random, so a random heading pushes with a length between 0 and about 1.41.
	/// </summary>
	public Vector2 moveVector;
	/// <summary>
	/// Velocity at the start of the current physics step, set in FixedUpdate before move() runs.
	/// </summary>
	private Vector2 speed;
	/// <summary>
	/// Upward force added each physics step by gravity(); a negative value pulls the body down.
	/// </summary>
	public float gravityForce;
	/// <summary>
	/// x scale used to face left or right; 0 switches facing off.
	/// </summary>
	public float changesize;
	/// <summary>
	/// Transform that is flipped for facing; if none is set, Awake uses the animator's transform.
	/// </summary>
	public Transform objectToScale;
	public GameObject blood;
	/// <summary>
	/// Position saved when the body was found almost still; checkvelocity() compares against it.
	/// </summary>
	private Vector3 moveatnovelocity;
	/// <summary>
	/// True while a checkvelocity() run is pending.
	/// </summary>
	private bool check;
	/// <summary>
	/// True while touching a collider tagged Ground; it drives spider jumping and the fall
	/// animation.
	/// </summary>
	private bool collideground;
	/// <summary>
	/// Jump request, consumed by move() with one upward force.
	/// </summary>
	private bool jump;
	/// <summary>
	/// Pieces attached to the enemy that are turned into loose physics objects on death.
	/// </summary>
	public GameObject[] carres;
	/// <summary>
	/// Plays during the charge wind-up and before the charged patterns.
	/// </summary>
	public ParticleSystem chargeps;
	public ParticleSystem psjump;
	public ParticleSystem bloody;
	public float damagew;
	/// <summary>
	/// Template cloned on death so the sound keeps playing after this object is destroyed.
	/// </summary>
	public AudioSource deathsound;
	/// <summary>
	/// Set while a volley runs; shoots() returns at once while it is true.
	/// </summary>
	private bool shootcool;
	/// <summary>
	/// Set whenever the sight ray hits a non-AI player; it stops flyers from picking random
	/// headings when stuck.
	/// </summary>
	private bool shoot;
	private const string constantStringGround="Ground";
	private int n;
	/// <summary>
	/// An immobile flyer gets no push and only turns toward a far target after a delay.
	/// </summary>
	public bool immobile;
	/// <summary>
	/// Multiplies the ram push: a ram is one step's force, movespeed times deltaTime times this,
	/// along moveVector.
	/// </summary>
	[Range(0.1f,100)]
	public float chargespeed=25;
	/// <summary>
	/// Chance in each charge() call that a ram is wound up; otherwise the next try comes 3 s later.
	/// </summary>
	[Range(0.01f,1)]
	public float chargechance;
	/// <summary>
	/// Object whose transform dropped pieces are attracted to; this class only reads it.
	/// </summary>
	[HideInInspector]
	public GameObject lasthit;
	public AudioSource shootsound;
	/// <summary>
	/// Seconds between rounds in patterns 8, 10, 12 and 13 and in the ring sub-pattern of 14.
	/// </summary>
	public float cooliteration=0.3f;
	[Range(0,1),Tooltip("The time it waits to shoot after having aimed.")]
	public float waitaim=0.2f;
	[Range (0, 10), Tooltip ("Time to charge a shot.")]
	public float timecharge=2;
	public GameObject raybullet;
	[Range (1, 10), Tooltip ("Time the ray is active.")]
	public float raytime=4;
	[Range (1, 10), Tooltip ("Speed of the laser.")]
	public float rayspeed=1;
	/// <summary>
	/// Point the sight ray last struck; pattern 9 uses it to cut the laser.
	/// </summary>
	private Vector3 hitpoint;
	/// <summary>
	/// True when the ray last struck something other than the player; pattern 9 then clips the
	/// beam.
	/// </summary>
	private bool hitmatters;
	/// <summary>
	/// Marks the far end of the laser; it is placed at the beam's length along its local x.
	/// </summary>
	public Transform hitparticle;
	/// <summary>
	/// Switched off while the laser fires and back on afterwards.
	/// </summary>
	public GameObject zonetrigger;
	private bool stopray;//used for ray pattern
	public AudioSource chargesound;
	/// <summary>
	/// Digger: moves on both axes like a flyer, starts with a random heading, and can ram.
	/// </summary>
	public bool dig;
	[Range(0, 5), Tooltip ("Time waiting before Ramming into player.")]
	public float waitbelier=2;
	[Tooltip("number of instantiated bullet in the circle of pattern 12"),Range(5,120)]
	public float num360=18;
	/// <summary>
	/// In pattern 10 and sub-pattern 1 of pattern 14, round i gets scale startSize/(i+1); for
	/// example, startSize 2 gives 2, 1, 0.67 and 0.5.
	/// </summary>
	[Tooltip("for creating blasts")]
	public bool sizechange;
	public float startSize=2;
	/// <summary>
	/// When set, the enemy dies after a pattern 12 volley.
	/// </summary>
	public bool triggerdeath;
	/// <summary>
	/// True while checkCollideGround() is waiting, so only one runs at a time.
	/// </summary>
	private bool collidegroundtrig;
	/// <summary>
	/// When set, Awake spawns bcol as a child of the enemy at its position.
	/// </summary>
	public bool barrierdependant;
	public GameObject bcol;
	/// <summary>
	/// True while an immobile enemy waits to turn, so turns do not stack.
	/// </summary>
	private bool permitted;
	/// <summary>
	/// Becomes true once pattern 14 has switched on its child objects.
	/// </summary>
	private bool released;
	/// <summary>
	/// Spawns the barrier child, clears target, and picks the animator's transform for facing when
	/// none is set.
	/// </summary>
	void Awake()
	{
		if(barrierdependant){
			var barrier=(GameObject)Instantiate(bcol,transform.position,Quaternion.identity);
			barrier.transform.parent=transform;	
		}
		target=null;
		if(objectToScale==null && an)
			objectToScale=an.transform;
	}
	/// <summary>
	/// Applies settings once: writes the owner and speed into the bullet template, lowers health on
	/// the easier setting, and picks a starting heading for each movement kind.
	/// </summary>
	void Start()
	{
		if(canshoot)
		{
			// Only a template carrying a bullet component gets the owner and speed; any other
			// template keeps its own values.
			if(bulletshoot && bulletshoot.GetComponent (typeof(bullet)))
			{

				(bulletshoot.GetComponent (typeof(bullet)) as bullet).playerparent = gameObject;
				// Settings are applied to the prefab reference itself, so every bullet
				// instantiated later inherits the parent and the halved speed.
				if(PlayerPrefs.GetInt("slowbullet")==1)
					bulletspeed*=0.5f;
				(bulletshoot.GetComponent (typeof(bullet)) as bullet).bulletspeed = bulletspeed;
			}
		}

		// The easier setting removes one hit point, but never takes health below 1.
		if(health>1 && PlayerPrefs.GetInt("enemieshp")==1)
			health--;
		if(spider)
		{
			// Range(0, 2) on ints returns 0 or 1, mapped here to a start direction of -1 or 1.
			int side = Random.Range (0, 2);
			if (side == 0)
				side = -1;
			else
				side = 1;
			moveVector.x = side;
		}
		// Random heading with each part in -1 to 1, not normalized; for example (0.3, -0.8).
		if(flyingspider)
		{
			float randx = Random.Range (-1f, 1f);
			float randy = Random.Range (-1f, 1f);
			moveVector=new Vector2(randx,randy);
		}
		// Diggers start the same way as flyers.
		if(dig)
		{
			float randx = Random.Range (-1f, 1f);
			float randy = Random.Range (-1f, 1f);
			moveVector=new Vector2(randx,randy);
		}

	}
	/// <summary>
	/// AI runs first, so a dead enemy is queued for destruction before Animate. Destroy takes
	/// effect at the end of the frame, so Animate still runs this one last time.
	/// </summary>
	void Update()
	{
		AI ();
		Animate ();
	}

	void OnCollisionEnter2D(Collision2D other)
	{
		// Ground contact is tracked from enter, stay and exit; stay also restores the flag if
		// enter was missed.
		if(other.gameObject.tag==constantStringGround){
			collideground=true;

		}
		// Flyers leave level geometry by drawing a fresh random heading, not by reflecting the old
		// one.
		if(flyingspider)
		{
			if(other.gameObject.tag=="Wall" || other.gameObject.tag=="Ground" || other.gameObject.tag=="Roof")
			{
				float randx = Random.Range (-1f, 1f);
				float randy = Random.Range (-1f, 1f);
				moveVector=new Vector2(randx,randy);
			}
		}
	}
	void OnCollisionStay2D(Collision2D other)
	{
		if(other.gameObject.tag==constantStringGround){
			collideground=true;
		}
	}
	/// <summary>
	/// Exit clears the flag even if another Ground collider is still touching; that collider's next
	/// stay event sets it back.
	/// </summary>
	void OnCollisionExit2D(Collision2D other)
	{
		if(other.gameObject.tag==constantStringGround)
			collideground=false;
	}

	/// <summary>
	/// Only spiders with an animator are animated: losing ground contact starts a delayed fall
	/// check, and regaining contact clears fall at once.
	/// </summary>
	public virtual void Animate()
	{
		if(spider && an)
		{
			if(!collideground)
			{
				if(!collidegroundtrig)
					StartCoroutine(checkCollideGround());
			}
			else
				an.SetBool("fall", false);
		}
	}

	/// <summary>
	/// The 0.05 s delay keeps the fall animation from flickering on brief ground contact losses;
	/// collidegroundtrig allows one pending check at a time.
	/// </summary>
	IEnumerator checkCollideGround()
	{
		collidegroundtrig = true;
		yield return new WaitForSeconds(0.05f);
		if(!collideground)
			an.SetBool("fall", true);
		collidegroundtrig = false;
	}
	void FixedUpdate()
	{
		// Velocity is cached before move() runs so the speed caps below compare against this
		// step's starting velocity.
		speed = GetComponent<Rigidbody2D> ().velocity;
		// A new move coroutine starts every physics step. It mostly finishes at once; only the
		// immobile turn-around branch waits, and permitted keeps that branch from stacking.
		StartCoroutine (move ());
		if(gravityActive)
			gravity ();
	}
	/// <summary>
	/// Uses the default continuous force mode, so the effect per step scales with the fixed
	/// timestep.
	/// </summary>
	public virtual void gravity()
	{
		GetComponent<Rigidbody2D> ().AddForce(new Vector2(0,gravityForce));
	}
	/// <summary>
	/// Runs one volley of the chosen pattern and holds shootcool for its whole length, clearing it
	/// after the final shootcooldown wait. It is started every physics step while the player is
	/// seen, and each later call returns at once until shootcool clears. Most multi-shot patterns
	/// check target between shots and end early, skipping the cooldown, once it is gone. Pattern 11
	/// never clears shootcool because it ends the enemy.
	/// </summary>
	IEnumerator shoots()
	{
		if(!shootcool)
		{
			GameObject bullet=null;
			Vector3 dir;
			// Round count in patterns 4, 6, 8, 10, 12, 13 and 14; patterns 3 and 5 read
			// shootiteration directly.
			int iteration=shootiteration;
			float angle;

			switch(pattern)
			{

			// A single aimed shot, then the cooldown.
			case 0:
				shootcool=true;
				// Each bullet is cloned from the template at the template's current position, with
				// no rotation until it is aimed.
				bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
				bullet.SetActive (true);
				psshoot.Play ();
				shootsound.Play ();

				dir = (target.position - bullet.transform.position).normalized;
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				// Adding 270 degrees turns the sprite so its local up axis points along dir: e.g.
				// dir (1,0) gives angle 0 and rotation 270.
				bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
				bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// Four aimed shots 0.1 s apart, each aimed at where the target is at that moment.
			case 1:
				shootcool=true;
				an.SetTrigger("shoot");
				bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
				bullet.SetActive (true);
				shootsound.Play ();
				psshoot.Play ();

				dir = (target.position - bullet.transform.position).normalized;
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
				bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
				yield return new WaitForSeconds(.1f);
				// The target may be gone after a 0.1 s wait; the volley then ends without the
				// cooldown wait.
				if(target==null){
					shootcool=false;
					break;
				}
				bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
				bullet.SetActive (true);
				shootsound.Play ();
				psshoot.Play ();

				dir = (target.position - bullet.transform.position).normalized;
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
				bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
				yield return new WaitForSeconds(.1f);
				if(target==null){
					shootcool=false;
					break;
				}
				bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
				bullet.SetActive (true);
				psshoot.Play ();
				shootsound.Play ();

				dir = (target.position - bullet.transform.position).normalized;
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
				bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
				yield return new WaitForSeconds(.1f);
				if(target==null){
					shootcool=false;
					break;
				}
				bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
				bullet.SetActive (true);
				psshoot.Play ();
				shootsound.Play ();

				dir = (target.position - bullet.transform.position).normalized;
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
				bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// One aimed shot, then 0.01 s later two more aimed 2 units above and below the target;
			// only the first plays the sound.
			case 2:
				shootcool=true;
				bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
				bullet.SetActive (true);
				psshoot.Play ();
				shootsound.Play ();

				dir = (target.position - bullet.transform.position).normalized;
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
				bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
				yield return new WaitForSeconds(.01f);
				if(target==null){
					shootcool=false;
					break;
				}
				bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
				bullet.SetActive (true);
				psshoot.Play ();

				// The extra bullets aim 2 units above and below the target, giving a three-way
				// spread.
				dir = (new Vector3(target.position.x,target.position.y+2,target.position.z) - bullet.transform.position).normalized;
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
				bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
				bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
				bullet.SetActive (true);
				psshoot.Play ();

				dir = (new Vector3(target.position.x,target.position.y-2,target.position.z) - bullet.transform.position).normalized;
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
				bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// shootiteration rings of eight bullets each, 0.1 s apart.
			case 3:
				shootcool=true;
				an.SetTrigger("shoot");
				for(int i=0;i<shootiteration;i++)
				{
					if(target==null)
						break;
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();
					shootsound.Play ();

					// Eight directions at 45 degree steps; diagonals are normalized so every
					// bullet gets the same force.
					dir = new Vector3(1,0,0).normalized;
					// Worked example: (1,1) normalized gives an angle of 45 degrees and a rotation
					// of 315.
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(1,1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(0,1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(-1,1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(-1,0,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(-1,-1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(0,-1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(1,-1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(0.1f);
				}
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// Each round fires an aimed shot, then 0.03 s later two shots at 2 units above and
			// below the target; rounds are 0.1 s apart.
			case 4:
				shootcool=true;
				for(int i=0;i<iteration;i++)
				{
					if(target==null)
						break;
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();
					shootsound.Play ();

					dir = (target.position - bullet.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(0.03f);
					if(target==null)
						break;
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = (new Vector3(target.position.x,target.position.y+2,target.position.z) - bullet.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = (new Vector3(target.position.x,target.position.y-2,target.position.z) - bullet.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(.1f);
				}
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// Like pattern 3, but with four more bullets per ring, twelve in all.
			case 5:
				shootcool=true;
				an.SetTrigger("shoot");
				for(int i=0;i<shootiteration;i++)
				{
					if(target==null)
						break;
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();
					shootsound.Play ();

					dir = new Vector3(1,0,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(1,1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(0,1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(-1,1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(-1,0,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(-1,-1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(0,-1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(1,-1,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					// The half-step directions sit about 26.6 degrees off the horizontal, since
					// the arctangent of 0.5 is about 26.57 degrees.
					dir = new Vector3(1,0.5f,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(1,-0.5f,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(-1,-0.5f,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = new Vector3(-1,0.5f,0).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(.1f);
				}
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// Like pattern 4, but five-way per round: at the target and at offsets of 2 and 4
			// above and below it.
			case 6:
				shootcool=true;
				for(int i=0;i<iteration;i++)
				{
					if(target==null)
						break;
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();
					shootsound.Play ();

					dir = (target.position - bullet.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(0.03f);
					if(target==null)
						break;
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = (new Vector3(target.position.x,target.position.y+2,target.position.z) - bullet.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = (new Vector3(target.position.x,target.position.y-2,target.position.z) - bullet.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = (new Vector3(target.position.x,target.position.y-4,target.position.z) - bullet.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = (new Vector3(target.position.x,target.position.y+4,target.position.z) - bullet.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(.1f);
				}
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			case 7:
				shootcool=true;

				// The bullet is parented to the enemy, so it moves with it; the waits add up to
				// 1.5 s plus shootcooldown minus 0.5 s.
				yield return new WaitForSeconds (.5f);
				psshoot.Play ();
				yield return new WaitForSeconds (.5f);
				// Unlike every other pattern, no force is added to this bullet.
				bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
				bullet.SetActive (true);
				bullet.transform.parent=transform;
				yield return new WaitForSeconds (.5f);
				shootsound.Play ();
				yield return new WaitForSeconds (shootcooldown-0.5f);
				shootcool=false;
				break;
			// Charged, aimed stream: after timecharge, iteration shots are fired, each aimed just
			// before its waitaim pause, cooliteration apart.
			case 8:
				shootcool=true;
				chargeps.Play ();
				chargesound.Play ();
				yield return new WaitForSeconds (timecharge);
				chargesound.Stop ();
				for(int i=0;i<iteration;i++)
				{
					if(target==null)
						break;
					// Aim is taken before waitaim, so the player can dodge during that pause.
					dir = (target.position - bulletshoot.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					yield return new WaitForSeconds (waitaim);
					psshoot.Play ();
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.transform.localScale=new Vector3(1,1,0.01f);
					bullet.SetActive (true);
					shootsound.Play ();
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(cooliteration);
				}
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// Laser: after timecharge the beam grows from rayorigin for at least raytime seconds,
			// and then everything it changed is put back.
			case 9:
				shootcool=true;
				chargeps.Play ();
				chargesound.Play ();
				yield return new WaitForSeconds (timecharge);
				chargesound.Stop ();
				raybullet.SetActive (true);
				// The beam starts at zero length and grows toward raylength; its centre is kept at
				// half its length so one end stays at the origin.
				raybullet.transform.localScale = new Vector3 (0, raybullet.transform.localScale.y, raybullet.transform.localScale.z);
				raybullet.transform.position=rayorigin.transform.position;
				psshoot.Play ();
				hitparticle.gameObject.SetActive (true);

				// A look component must be on rayorigin or one of its parents; it is switched off
				// for the beam and on again afterwards.
				var looker = rayorigin.GetComponentInParent(typeof(look)) as look;
				zonetrigger.SetActive (false);
				// The look component is disabled again every step so nothing re-enables aiming
				// while the beam is firing.
				looker.enabled=false;
				// stopray makes move() cast its sight ray along the beam's direction, so hitpoint
				// and hitmatters describe what the beam meets.
				stopray=true;

				raybullet.GetComponent<BoxCollider2D> ().enabled=true;
				raybullet.GetComponent<ParticleSystem>().Play();
				// The body is made kinematic during the beam so forces and gravity do not move the
				// firing enemy; it is released after.
				GetComponent<Rigidbody2D> ().isKinematic = true;
				shootsound.Play ();
				// raytime times 100 steps of 0.01 s each; real frame timing makes the total at
				// least raytime seconds.
				for(int i = 0; i < raytime * 100; i += 1)
				{
					looker.enabled=false;
					if(!hitmatters)
					{
						// The hit particle is moved to the length reached on the previous step,
						// before the beam is resized.
						hitparticle.localPosition=new Vector3(raybullet.transform.localScale.x,0,0);
						// Lerp by deltaTime times rayspeed eases the length toward raylength,
						// slowing as it gets close.
						raybullet.transform.localScale = new Vector3 (Mathf.Lerp (raybullet.transform.localScale.x, raylength, Time.deltaTime*rayspeed), raybullet.transform.localScale.y, raybullet.transform.localScale.z);
						// Worked example: with deltaTime 0.02 and rayspeed 1, each step closes 2%
						// of the gap, so with raylength 12 the first step takes the length from 0
						// to 0.24; a length of 12 puts the centre at 6.
						float posx=raybullet.transform.localScale.x/2;
						raybullet.transform.localPosition=new Vector3(posx,raybullet.transform.localPosition.y,raybullet.transform.localPosition.z);
					}
					else
					{
						hitparticle.localPosition=new Vector3(raybullet.transform.localScale.x,0,0);
						// When something other than the player blocks the ray, the beam is cut to
						// the distance to that hit point.
						raybullet.transform.localScale=new Vector3((hitpoint-rayorigin.transform.position).magnitude, raybullet.transform.localScale.y, raybullet.transform.localScale.z);
						float posx=raybullet.transform.localScale.x/2;
						raybullet.transform.localPosition=new Vector3(posx,raybullet.transform.localPosition.y,raybullet.transform.localPosition.z);
					}
					yield return new WaitForSeconds(.01f);
				}
				// Teardown: the beam length is zeroed, its collider and particles are turned off,
				// and aiming, the zone and physics are restored.
				raybullet.transform.localScale = new Vector3 (0, raybullet.transform.localScale.y, raybullet.transform.localScale.z);
				raybullet.transform.position=rayorigin.transform.position;
				raybullet.GetComponent<BoxCollider2D> ().enabled=false;
				raybullet.GetComponent<ParticleSystem>().Stop();
				looker.enabled=true;
				stopray=false;
				shootsound.Stop ();
				zonetrigger.SetActive (true);
				GetComponent<Rigidbody2D> ().isKinematic = false;

				hitparticle.gameObject.SetActive (false);
				psshoot.Stop ();

				// raybullet stays active through the cooldown and is switched off only when it
				// ends.
				yield return new WaitForSeconds(shootcooldown);
				raybullet.SetActive (false);
				shootcool=false;
				break;
			// Charged stream along one direction, fixed once after the charge; bullets leave
			// cooliteration apart and do not follow the target.
			case 10:
				shootcool=true;
				chargeps.Play ();
				chargesound.Play ();
				yield return new WaitForSeconds (timecharge);
				chargesound.Stop ();
				if(target==null){
					shootcool=false;
					break;
				}
				dir = (target.position - bulletshoot.transform.position).normalized;
				angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
				// The shot particles are started once for the whole stream.
				psshoot.Play ();
				for(int i=0;i<iteration;i++)
				{
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.transform.localScale=new Vector3(1,1,0.01f);
					if(sizechange)
						bullet.transform.localScale=new Vector3(startSize/(i+1),startSize/(i+1),0.01f);
					bullet.SetActive (true);
					shootsound.Play ();
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(cooliteration);
				}
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// Self-launch: the template object is sent off after waitaim and the enemy is killed;
			// shootcool is left set, so no other volley starts meanwhile.
			case 11:
				shootcool=true;
				psshoot.Play ();
				yield return new WaitForSeconds (waitaim);
				shootsound.Play ();
				// The prefab object itself is detached and launched, and health is set to 0 so the
				// enemy dies on the next AI call.
				bulletshoot.transform.parent = null;
				bulletshoot.SetActive (true);
				health = 0;
				break;

			// Ring volley: iteration rings of num360+1 bullets each, with cooliteration between
			// rings.
			case 12:
				shootcool=true;
				var ringLook = rayorigin.GetComponentInParent(typeof(look)) as look;
				ringLook.enabled=false;
				var ringPivot=ringLook.transform;
				// overidespeed is saved and zeroed so flyers and diggers stop pushing while the
				// ring sweeps, and it is restored after the last ring.
				int savedOverride=overidespeed;
				overidespeed=0;
				int ringShot=0;
				for(int i=0;i<iteration;i++)
				{
					psshoot.Play ();
					shootsound.Play ();
					ringShot=0;
					// The loop runs num360+1 times, so the first and last bullets share the 0 and
					// 360 degree heading; with 18, shots are 20 degrees apart.
					while(ringShot<=num360)
					{
						// num360 is a float, so the step need not be whole: with 7 the steps are
						// about 51.43 degrees and eight bullets are fired.
						float angle360=ringShot*(360/num360);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						// Rotating the look transform swings rayorigin around the bullet spawn,
						// and the bullet direction is read from that offset.
						ringPivot.rotation = Quaternion.AngleAxis(angle360, Vector3.forward);
						dir=(rayorigin.position-bulletshoot.transform.position).normalized;
						bullet.SetActive (true);
						bullet.transform.rotation = Quaternion.AngleAxis (angle360 + 270, Vector3.forward);
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						// One bullet per frame, so the ring sweeps round instead of appearing at
						// once.
						yield return new WaitForEndOfFrame();

						ringShot++;
					}
					yield return new WaitForSeconds(cooliteration);
				}
				ringLook.enabled=true;
				overidespeed=savedOverride;
				if(triggerdeath)
					health=0;
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// Stream of aimed shots cooliteration apart, with the animator's shoot bool held true
			// for the whole stream.
			case 13:
				shootcool=true;
				shootsound.Play ();
				an.SetBool("shoot",true);
				for(int i=0;i<iteration;i++)
				{
					if(target==null)
						break;
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					psshoot.Play ();

					dir = (target.position - bullet.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					bullet.transform.rotation = Quaternion.AngleAxis (angle + 270, Vector3.forward);
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(cooliteration);
				}
				an.SetBool("shoot",false);
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			// Mixed pattern: one random sub-pattern per volley, after a 1.5 s wind-up with psshoot
			// playing.
			case 14:
				shootcool=true;
				// Once health is 7 or less, the first nine children are switched on a single time;
				// released stops it repeating.
				if(health<=7 && !released)
				{
					GameObject bullets;
					// Children 0 to 8 are taken by index, so the enemy needs at least nine
					// children when this runs.
					for(int i=0;i<=8;i++)
					{
						bullets=transform.GetChild(i).gameObject;
						bullets.SetActive(true);
						
					}
					released=true;
				}
				// Each volley randomly picks one of four sub-patterns (0 to 3).
				int subPattern=UnityEngine.Random.Range(0,4);
				psshoot.Play();
				yield return new WaitForSeconds(1.5f);
				// Sub-pattern 0: five rounds of the five-way spread at the target and at 2 and 4
				// above and below it; bullets here keep their spawn rotation.
				if(subPattern==0)
				{

				
				for(int i=0;i<5;i++)
				{
					if(target==null)
						break;
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);
					shootsound.Play ();

					dir = (target.position - bullet.transform.position).normalized;
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(.03f);
					if(target==null)
						break;
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);

					dir = (new Vector3(target.position.x,target.position.y+2,target.position.z) - bullet.transform.position).normalized;		
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);

					dir = (new Vector3(target.position.x,target.position.y-2,target.position.z) - bullet.transform.position).normalized;
				
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);

					dir = (new Vector3(target.position.x,target.position.y-4,target.position.z) - bullet.transform.position).normalized;

					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
					bullet.SetActive (true);

					dir = (new Vector3(target.position.x,target.position.y+4,target.position.z) - bullet.transform.position).normalized;
					
					bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
					yield return new WaitForSeconds(.1f);
				}
			
				}
				else if(subPattern==1 && target!=null)
				{
					dir = (target.position - bulletshoot.transform.position).normalized;
					angle = Mathf.Atan2 (dir.y, dir.x) * Mathf.Rad2Deg;
					// iteration bullets along one fixed direction, 0.07 s apart, shrinking when
					// sizechange is set.
					for(int i=0;i<iteration;i++)
					{
					
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.transform.localScale=new Vector3(1,1,0.01f);
						if(sizechange)
							bullet.transform.localScale=new Vector3(startSize/(i+1),startSize/(i+1),0.01f);
						bullet.SetActive (true);
						shootsound.Play ();
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						yield return new WaitForSeconds(.07f);
					}
				}
				else if(subPattern==2)
				{
					var look360=rayorigin.GetComponentInParent(typeof(look)) as look;
					look360.enabled=false;
					var rota360=look360.transform;
					int savedspeed=overidespeed;
					overidespeed=0;
					int count=0;
					for(int i=0;i<iteration;i++)
					{
						shootsound.Play ();
						count=0;
						while(count<=num360)
						{
							float angle360=count*(360/num360);
							bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
							rota360.rotation = Quaternion.AngleAxis(angle360, Vector3.forward);
							dir=(rayorigin.position-bulletshoot.transform.position).normalized;
							bullet.SetActive (true);
						
							bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
							yield return new WaitForEndOfFrame();

							count++;
						}
						yield return new WaitForSeconds(cooliteration);
					}
					look360.enabled=true;
					overidespeed=savedspeed;
				}else if(subPattern==3)
				{
					// Sub-pattern 3: six rounds of the twelve-way ring, 0.2 s apart, ending early
					// if the target goes.
					for(int i=0;i<6;i++)
					{
						if(target==null)
							break;
						
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						shootsound.Play ();
						
						dir = new Vector3(1,0,0).normalized;
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(1,1,0).normalized;
					
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(0,1,0).normalized;
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(-1,1,0).normalized;
					
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(-1,0,0).normalized;
						
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(-1,-1,0).normalized;
					
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(0,-1,0).normalized;
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(1,-1,0).normalized;
					
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(1,0.5f,0).normalized;
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(1,-0.5f,0).normalized;
					
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(-1,-0.5f,0).normalized;

						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						bullet = (GameObject)Instantiate (bulletshoot, bulletshoot.transform.position, Quaternion.identity);
						bullet.SetActive (true);
						
						dir = new Vector3(-1,0.5f,0).normalized;
					
						bullet.GetComponent<Rigidbody2D> ().AddForce (dir * bulletspeed);
						yield return new WaitForSeconds(.2f);
					}

				}

				// Runs after every sub-pattern, so the particles stop before the cooldown.
				psshoot.Stop();
				yield return new WaitForSeconds(shootcooldown);
				shootcool=false;
				break;
			}
		}
	}

	/// <summary>
	/// Ram attempt. With probability chargechance it winds up for waitbelier seconds (in 0.1 s
	/// steps, so waitbelier 2 gives 20 waits), then sets belier so move() applies one charge push;
	/// otherwise it retries after 3 s.
	/// </summary>
	IEnumerator charge()
	{
		float rd = Random.Range (0f, 1f);
		// For example, with chargechance 0.25 about one roll in four starts a wind-up.
		if(rd<chargechance)
		{
			chargeps.Play ();
			// Stops the normal flying push during the wind-up; restored 0.8 s after the ram.
			overidespeed = 0;
			// A fractional count rounds up: waitbelier 0.25 gives 3 waits, since i runs 0, 1 and 2
			// while i is below 2.5.
			for(int i = 0; i < waitbelier * 10; ++i)
			{
				yield return new WaitForSeconds (.1f);
			}
			// The next move() step reads belier, pushes along moveVector and clears it.
			belier = true;
			chargesound.Play ();
			yield return new WaitForSeconds (0.8f);
			overidespeed = 1;
			chargeps.Stop ();
			// coolbelier clears only after the 0.8 s, so no new attempt can start during the ram.
			coolbelier = false;
		}
		else
		{
			// A failed roll also holds coolbelier for 3 s, so there is at most one roll every 3 s.
			yield return new WaitForSeconds(3);
			coolbelier=false;
		}
	}
	/// <summary>
	/// Started every physics step. It handles facing, stuck detection, steering, the sight raycast,
	/// rams and jumps, then adds the capped push for the movement kind. It normally finishes in one
	/// pass without yielding. When the immobile turn branch waits, the rest of that call runs once
	/// more after the 4 s, outside the physics step, using the speed cached by the latest
	/// FixedUpdate.
	/// </summary>
	IEnumerator move()
	{
		if(changesize!=0)
		{
			// The 0.2 dead zone keeps the sprite from flipping on tiny velocity changes.
			if(((Rigidbody2D) GetComponent (typeof(Rigidbody2D))).velocity.x > 0.2f)
				objectToScale.localScale = new Vector3 (changesize, objectToScale.localScale.y, objectToScale.localScale.z);
			else if((((Rigidbody2D) GetComponent (typeof(Rigidbody2D))).velocity.x < -0.2f))
				objectToScale.localScale = new Vector3 (-changesize, objectToScale.localScale.y, objectToScale.localScale.z);
			// Immobile enemies only turn toward a player more than 10 units away, and only 4 s
			// later; permitted allows one pending turn.
			if(immobile)
				if(target)
					if(Mathf.Abs(target.position.x-transform.position.x)>10)
					{
						if(!permitted)
						{
							permitted=true;
							yield return new WaitForSeconds(4);
							// target is read again after the 4 s wait, if it is still there.
							if(target)
								if(target.position.x-transform.position.x > 0)
									objectToScale.localScale = new Vector3 (changesize, objectToScale.localScale.y, objectToScale.localScale.z);
								else
									objectToScale.localScale = new Vector3 (-changesize, objectToScale.localScale.y, objectToScale.localScale.z);
							// Cleared after the turn so a later far-target step can schedule
							// another.
							permitted=false;
						}
					}
		}
		// When the body is almost still, its position is noted and checked 0.1 s later; check
		// stops a second check starting while one is pending.
		if(Mathf.Abs(((Rigidbody2D) GetComponent (typeof(Rigidbody2D))).velocity.x)<0.05f && Mathf.Abs(((Rigidbody2D) GetComponent (typeof(Rigidbody2D))).velocity.y)<0.05f && !check)
		{
			check = true;
			moveatnovelocity = transform.position;
			StartCoroutine (checkvelocity ());
		}
		// Steering only runs with a target; without one, moveVector keeps its last value and the
		// push below still uses it.
		if(target)
		{
			if(onrencontrespeedup)
				multi=multiplier;
			if(spider)
			{	
				// A grounded spider asks for a jump when the target is more than 10 units higher.
				if (collideground) {
					if(target.position.y-transform.position.y>10)
						jump = true;
				}
				// The walker always picks a side: moveVector.x becomes 1 or -1 every step, and its
				// y part is left as it is.
				if(target.position.x-transform.position.x>0)
				{
					moveVector.x = 1;
				}
				else
				{
					moveVector.x = -1;
				}
				if(animattack)
					if((target.position-transform.position).magnitude<raylength)
						an.SetTrigger("attack");
			}

			Vector2 dir;
			if(canshoot)
			{
				// vray only gives the direction; Raycast takes raylength as the distance.
				Vector2 vray=new Vector2();
				// While the laser is firing (stopray), the ray follows the rotated ray origin
				// instead of the target, so hitpoint tracks where the beam actually points.
				if(stopray)
					vray=new Vector2(rayorigin.position.x-transform.position.x,rayorigin.position.y-transform.position.y);
				else
					vray=new Vector2 (target.position.x - transform.position.x,target.position.y - transform.position.y);
				// Layer mask 1 means only objects on the Default layer can block or be hit by this
				// ray; the ray length is raylength, so targets farther away count as "no hit".
				RaycastHit2D hit=Physics2D.Raycast(new Vector2(rayorigin.position.x,rayorigin.position.y),vray,raylength,1);
				if(hit.collider!=null)
				{
					hitpoint=hit.point;
					// A hit on the player stops movement and starts a volley; a hit on anything
					// else sets hitmatters so pattern 9 clips the laser to hitpoint instead of
					// growing it.
					if(hit.collider.gameObject.GetComponent(typeof(movingplayer)) as movingplayer)
					{
						hitmatters=false;
						// Players flagged as AI are seen but never shot at.
						if(!(hit.collider.gameObject.GetComponent(typeof(movingplayer)) as movingplayer).AI)
						{
							shoot=true;
							// Started every physics step while the player is in sight; shoots()
							// returns at once while shootcool is set, so only one pattern runs at
							// a time.
							StartCoroutine (shoots ());
							// This zero lasts only for kinds that do not steer below. Flyers and
							// diggers overwrite moveVector a few lines on, so they keep closing in
							// while firing.
							moveVector = new Vector2 (0, 0);
						}
					}
					else {
						hitmatters=true;
						// A blocked view still steers the enemy straight at the target.
						moveVector = new Vector2 (target.position.x - transform.position.x,target.position.y - transform.position.y).normalized;
						
					}
				}else
				{
					// Nothing on the Default layer within raylength, so the enemy approaches the
					// target.
					dir = new Vector2 (target.position.x - transform.position.x,target.position.y - transform.position.y);
					moveVector = dir.normalized;
				}
			}
			if(flyingspider)
			{
				if(cancharge)
				{
					if(belier)
					{
						// One-step force scaled by chargespeed; belier is cleared at once so the
						// ram fires only once per charge.
						GetComponent<Rigidbody2D> ().AddForce (moveVector * movespeed * Time.deltaTime * chargespeed);
						belier = false;
					}
					else
					{
						if(!coolbelier)
						{
							coolbelier = true;
							StartCoroutine (charge ());
						}
					}
					// moveVector is recomputed after the ram check, so a ram uses the direction
					// set earlier in this step or in the last one.
					dir = new Vector2 (target.position.x - transform.position.x,target.position.y - transform.position.y);
					moveVector = dir.normalized;
				}
				else
				{
					dir = new Vector2 (target.position.x - transform.position.x,target.position.y - transform.position.y);
					moveVector = dir.normalized;
				}
				if(animattack)
					if((target.position-transform.position).magnitude<raylength)
						an.SetTrigger("attack");
			}

			// Diggers follow the same ram and steering rules as flyers, but skip the immobile
			// check and the attack trigger.
			if(dig)
			{
				if(cancharge)
				{
					if(belier)
					{
						GetComponent<Rigidbody2D> ().AddForce (moveVector * movespeed * Time.deltaTime * chargespeed);
						belier = false;
					}
					else
					{
						if(!coolbelier)
						{
							coolbelier = true;
							StartCoroutine (charge ());
						}
					}
					dir = new Vector2 (target.position.x - transform.position.x,target.position.y - transform.position.y);
					moveVector = dir.normalized;
				}
				else
				{
					dir = new Vector2 (target.position.x - transform.position.x,target.position.y - transform.position.y);
					moveVector = dir.normalized;
				}
			}
			
		}
		// A jump request from steering or from checkvelocity is consumed here, once per request.
		if(jump)
		{
			if(psjump)
				psjump.Play();
			jump = false;
			// A fixed 2000 impulse-sized force in one step, independent of movespeed and
			// gravityForce.
			GetComponent<Rigidbody2D> ().AddForce (new Vector2(0,2000));
			if(an)
				an.SetTrigger("jump");
		}

			if(spider){
			// Force is only added while the speed on an axis is below maxVelocity scaled by multi
			// and freeze, so freeze 0.5 halves the cap and the push together, and freeze 0 stops
			// the walk.
			if(!(Mathf.Abs(speed.x)>=maxVelocity.x*multi*freeze))
					GetComponent<Rigidbody2D> ().AddForce (moveVector * movespeed * Time.deltaTime*multi*freeze);
			}
			// Flyers and diggers need both axes under their caps; for example, maxVelocity (5,3),
			// multi 1, freeze 1 and speed (2,3.2) give no push because y is over 3.
			if(flyingspider)
			{
			if(!immobile && !(Mathf.Abs(speed.x)>=maxVelocity.x*multi*freeze) && !(Mathf.Abs(speed.y)>=maxVelocity.y*multi*freeze))
					GetComponent<Rigidbody2D> ().AddForce (moveVector * movespeed * Time.deltaTime*overidespeed*multi*freeze);
			}
			// Diggers push even when immobile is set.
			if(dig)
			{
			if(!(Mathf.Abs(speed.x)>=maxVelocity.x*multi*freeze) && !(Mathf.Abs(speed.y)>=maxVelocity.y*multi*freeze))
					GetComponent<Rigidbody2D> ().AddForce (moveVector * movespeed * Time.deltaTime*overidespeed*multi*freeze);
			}
	}
	
	/// <summary>
	/// Checks for death every frame and does nothing while health is above 0. On death it may start
	/// the player's regenerate, plays a detached sound, releases effects and pieces, then destroys
	/// the enemy.
	/// </summary>
	public void AI()
	{
		// Death is handled here in Update so every path that sets health to 0 ends up here.
		if(health <= 0)
		{
			// The regenerate roll needs a target to reach the player.
			if(target!=null)
			{
				if(PlayerPrefs.GetInt("killsregenerate")==1)
				{
					// One chance in six (value 2 of 0 to 5) to start the player's regenerate when
					// that setting is on.
					int chance=Random.Range(0,6);
					if (chance == 2 && target.GetComponent(typeof(movingplayer)) as movingplayer)
						StartCoroutine((target.GetComponent(typeof(movingplayer)) as movingplayer).regenerate());
				}

			}
			
			// The cloned sound is detached and left in the scene after the enemy is gone.
			var deathsnds=(GameObject)Instantiate(deathsound.gameObject,transform.position,Quaternion.identity);
			deathsnds.transform.parent=null;
			deathsnds.SetActive(true);

			(deathsnds.GetComponent(typeof(AudioSource)) as AudioSource).Play();
			// Effects are detached before Destroy so they are not removed with the enemy.
			psdeath.transform.parent=null;
			psdeath.SetActive(true);
			foreach(GameObject go in severalDeathps)
			{
				go.transform.parent=null;
				go.SetActive(true);
			}
		
			// A GameObject named mastergame with a gamechooser component must exist whenever
			// carres is not empty.
			if(carres.Length>0)
			{
				// y2 is used as the capacity of the shared dynamicRigidbodies array and y as the
				// current count; pieces are only released while the count is below capacity.
				int limit = (GameObject.Find("mastergame").GetComponent(typeof(gamechooser)) as gamechooser).y2;
				var gm = GameObject.Find ("mastergame");
				int rigidbodyCount = default(int);
				rigidbodyCount = (gm.GetComponent(typeof(gamechooser)) as gamechooser).y;


				// With the cells setting on, two extra copies of the first piece are released and
				// stored in the first empty slots, without comparing the count to limit.
				if(PlayerPrefs.GetInt("cells")==1)
				{
					GameObject piece = null;
					piece = (GameObject)Instantiate(carres[0], carres[0].transform.position,Quaternion.identity);
					piece.transform.localScale=carres[0].transform.localScale;
					piece.transform.parent=null;
					piece.SetActive(true);
					(piece.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D).isTrigger=false;
					(piece.GetComponent(typeof(CircleCollider2D)) as CircleCollider2D).enabled=true;
					(piece.GetComponent(typeof(ramasse)) as ramasse).enabled=true;
					(piece.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).isKinematic=false;
					// The enemy life part is removed so a dropped piece no longer reacts as part
					// of the enemy.
					Destroy((piece.GetComponent(typeof(lifeEnemy)) as lifeEnemy));
					piece.layer=0;
					if(lasthit)
						(piece.GetComponent(typeof(ramasse)) as ramasse).attractedobj=lasthit.transform;
					// Dropped pieces are tagged as ground, so spiders and jump logic treat them as
					// floor.
					piece.tag=constantStringGround;
					int firstSlot = default(int);
					// Finds the first empty slot; if none is found firstSlot equals limit and the write
					// below goes one past the searched range.
					for(; firstSlot < limit; firstSlot += 1)
					{
						if((gm.GetComponent(typeof(gamechooser)) as gamechooser).dynamicRigidbodies[firstSlot] == null)
						{
							break;
						}
					}
					
					(gm.GetComponent(typeof(gamechooser)) as gamechooser).dynamicRigidbodies[firstSlot] = piece;
			
					// The second copy is set up the same way, except for the scale copy.
					piece = (GameObject)Instantiate(carres[0],carres[0].transform.position,Quaternion.identity);
					piece.transform.parent=null;
					(piece.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D).isTrigger=false;
					(piece.GetComponent(typeof(CircleCollider2D)) as CircleCollider2D).enabled=true;
					piece.SetActive(true);
					(piece.GetComponent(typeof(ramasse)) as ramasse).enabled=true;
					(piece.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).isKinematic=false;
					Destroy((piece.GetComponent(typeof(lifeEnemy)) as lifeEnemy));
					piece.layer=0;
					if(lasthit)
						(piece.GetComponent(typeof(ramasse)) as ramasse).attractedobj=lasthit.transform;
					piece.tag=constantStringGround;
					int secondSlot = 0;
					for(; secondSlot < limit; secondSlot += 1)
					{
						if((gm.GetComponent(typeof(gamechooser)) as gamechooser).dynamicRigidbodies[secondSlot] == null)
						{
							break;
						}
					}
					
					(gm.GetComponent(typeof(gamechooser)) as gamechooser).dynamicRigidbodies[secondSlot] = piece;
				}
				// Worked example: y 48, y2 50 and four pieces release the first two; the other two
				// stay children and are removed with the enemy.
				foreach(GameObject go in carres)
				{
					if(rigidbodyCount<limit)
					{
					go.transform.parent=null;
					(go.GetComponent(typeof(BoxCollider2D)) as BoxCollider2D).isTrigger=false;
					(go.GetComponent(typeof(CircleCollider2D)) as CircleCollider2D).enabled=true;
					(go.GetComponent(typeof(ramasse)) as ramasse).enabled=true;
					(go.GetComponent(typeof(Rigidbody2D)) as Rigidbody2D).isKinematic=false;
					Destroy((go.GetComponent(typeof(lifeEnemy)) as lifeEnemy));
					go.layer=0;
					if(lasthit)
						(go.GetComponent(typeof(ramasse)) as ramasse).attractedobj=lasthit.transform;
					go.tag=constantStringGround;
					// Each piece goes into the first null slot, searched from the start every
					// time.
					int slot = default(int);
					for(; slot < limit; slot += 1)
					{
						if((gm.GetComponent(typeof(gamechooser)) as gamechooser).dynamicRigidbodies[slot] == null)
						{
							break;
						}
					}
					
					(gm.GetComponent(typeof(gamechooser)) as gamechooser).dynamicRigidbodies[slot] = go;
					// Only the local count goes up; the stored y is not written back.
					rigidbodyCount++;
					}
				}
			}
			// Destroying the enemy also removes any pieces not released above, since they are
			// still its children.
			Destroy(gameObject);
		}
	}

	/// <summary>
	/// move() starts one run per still period; check blocks overlapping runs until it is cleared at
	/// the end.
	/// </summary>
	IEnumerator checkvelocity()
	{
		yield return new WaitForSeconds(0.1f);
		// Moved less than 0.05 on both axes in 0.1 s: spiders jump and turn back, flying ones pick
		// a new random heading unless they have been shooting.
		if(Mathf.Abs(moveatnovelocity.x - transform.position.x)<0.05f && Mathf.Abs(moveatnovelocity.y - transform.position.y)<0.05f)
		{
			if(spider)
			{
				jump = true;
				// Turning back: a spider heading right (x 1) now heads left (x -1), until steering
				// toward a target sets x again.
				moveVector = -moveVector;
			}
			// flyingspider is checked twice; shoot is set once any volley has started, and is
			// never cleared in the code shown.
			if(flyingspider && flyingspider && !shoot)
			{
				float randx = Random.Range (-1f, 1f);
				float randy = Random.Range (-1f, 1f);
				moveVector=new Vector2(randx,randy);
			}
		}
		check = false;
	}
}
