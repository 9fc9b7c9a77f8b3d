/*
 * Runs enemy waves: each enemy type has a stock that is spent one spawn at a time, bosses appear
 * once the stock is gone and the field is clear, and the level is then flagged finished. Two
 * self-restarting coroutine loops share state. boucleCount recounts every 0.5 s the summed
 * enemyValue of live tracked enemies (numEnemiesInstant) and the stock left (enemiesLeft). spawn
 * reads those counts to choose a regular spawn, the boss wave or finishing, then waits
 * cooldownenemies and restarts through bouclespawn. Both loops stop rescheduling once the
 * component is disabled, and extint destroys tracked enemies and restores stocks from the copy
 * taken in Awake.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class WavesController : MonoBehaviour {
	public GameObject[] enemies;
	/// <summary>
	/// Remaining stock per index of enemies; decremented at each spawn, summed by countEnemies and
	/// restored by extint.
	/// </summary>
	public int[] numberforeach;
	public GameObject[] spawnpoints;
	/// <summary>
	/// Cap on the summed enemyValue of live enemies; it also sets how many tracking slots
	/// enemiesonlevel gets.
	/// </summary>
	public int maxnumberofenemiesOnlevel;
	public GameObject ps;
	public bool randomspawn = true;
	public GameObject psboss;
	public GameObject[] boss;
	public bool spawnboss = true;
	public GameObject[] spawnpointboss;
	public float cooldownenemies;
	[HideInInspector]
	public int numEnemiesInstant;
	/// <summary>
	/// Starts at 1 so the first spawn pass, which can run before any recount, does not take the
	/// boss branch.
	/// </summary>
	private int enemiesLeft = 1;
	private GameObject master;
	[HideInInspector]
	public int[] numforeachinit;
	/// <summary>
	/// Fixed-size slots; a spawn takes the first null slot, and destroyed Unity objects compare
	/// equal to null, so slots free up as enemies die.
	/// </summary>
	public GameObject[] enemiesonlevel = new GameObject[0];
	public GameObject endportal;
	public bool endportalinstant;
	/// <summary>
	/// Next spawn point index in sequential mode, wrapped back to 0 at spawnpoints.Length.
	/// </summary>
	private int spawnnum;
	public GameObject[] disableonbossspawn;
	private Transform player;
	public virtual void Awake(){
		// Snapshot of the starting stocks so extint can refill numberforeach after it has been
		// spent.
		numforeachinit = new int[numberforeach.Length];
		for (int i = 0; i < numberforeach.Length; i++)
			numforeachinit[i] = numberforeach[i];
	}
	public virtual void OnEnable(){
		foreach (GameObject g in disableonbossspawn)
			g.SetActive(true);
		if (endportalinstant)
			endportal.SetActive(true);
		else
			endportal.SetActive(false);
		enemiesonlevel = new GameObject[maxnumberofenemiesOnlevel];
		for (int i = 0; i < spawnpoints.Length; i++)
			spawnpoints[i].GetComponentInChildren<ParticleSystem>().Play();
		master = GameObject.Find("mastergame");
		spawnboss = true;
		player = master.GetComponent<gamechooser>().player1 ? master.GetComponent<gamechooser>().player1.transform : null;
		// Both loops start on every enable; the counter keeps enemiesLeft and numEnemiesInstant
		// current for spawn.
		StartCoroutine(boucleCount());
		StartCoroutine(spawn());
	}
	public virtual void extint(){
		foreach (GameObject g in enemiesonlevel) {
			if (g != null)
				Destroy(g);
		}
		enemiesLeft = 1;
		numEnemiesInstant = 0;
		for (int i = 0; i < numberforeach.Length; i++)
			numberforeach[i] = numforeachinit[i];
		this.enabled = false;
		}

	public virtual IEnumerator spawn(){
			// Boss or finish only when no stock remains and the live enemy value has dropped to
			// zero.
			if (enemiesLeft <= 0) {
				if(numEnemiesInstant == 0){
					// spawnboss is reset to true in OnEnable, so the first empty pass spawns
					// bosses and the next one, after they die, finishes the level.
					if(spawnboss){
						GameObject.Find("Main Camera").GetComponent<camerashake>().shake = true;
						foreach(GameObject g in disableonbossspawn)
							g.SetActive(false);
						int j = 0;
						for(int i = 0; i < boss.Length; i++){
							// Each boss defaults to a random regular spawn point, replaced by
							// spawnpointboss[j] when that entry is set; j advances with i.
							int randomSpawn = Random.Range(0,spawnpoints.Length);
							Vector3 rSpawn = spawnpoints[randomSpawn].transform.position;
							if(spawnpointboss[j] != null)
								rSpawn = spawnpointboss[j].transform.position;
							((GameObject)Instantiate(psboss,rSpawn,Quaternion.identity)).SetActive(true);
							GameObject spawned = (GameObject)Instantiate(boss[i],rSpawn,Quaternion.identity);
							// Bosses come one after another, each activated 1.5 s after its
							// particle effect appears.
							yield return new WaitForSeconds(1.5f);
							spawned.SetActive(true);

							j++;
							for(int m = 0; m < enemiesonlevel.Length; m++){
								if(enemiesonlevel[m] == null){
									enemiesonlevel[m] = spawned;
									break;
								}
								numEnemiesInstant = 1;
							}
						}
						GameObject.Find("Main Camera").GetComponent<camerashake>().shake = false;
						spawnboss = false;
					}else{
						
						foreach (GameObject e in spawnpoints) 
							e.GetComponentInChildren<ParticleSystem>().Stop();
						
						// Finishing stops the spawn particles and disables the component; yield
						// break skips bouclespawn, ending the loop.
						master.GetComponent<gamechooser>().finishLevel = true;
						this.enabled = false;
						yield break;
					}
				}
			}else if (numEnemiesInstant < maxnumberofenemiesOnlevel){
				// If the random type would push the live value over the cap, index 0 is used
				// instead. Example: cap 10, live 8, pick worth 3, 8 + 3 = 11 > 10, so i = 0.
				int i = Random.Range(0, enemies.Length);
				if(numEnemiesInstant + enemies[i].GetComponent<enemyValue>().value >maxnumberofenemiesOnlevel)
					i = 0;
				// Rerolls once per frame until a type with stock is found; once the recount shows
				// no stock left, nothing spawns and the loop starts over.
				while (numberforeach[i] == 0) {
					// Once the recount shows no stock, the pass restarts at once so the next pass
					// can reach the boss branch.
					if(enemiesLeft == 0){
						bouclespawn();
						yield break;
					}
					i = Random.Range(0, enemies.Length);
					if(numEnemiesInstant + enemies[i].GetComponent<enemyValue>().value > maxnumberofenemiesOnlevel){
						i = 0;
						yield return new WaitForEndOfFrame();
					}
					yield return new WaitForEndOfFrame();
				}
				int closestspawnpoint = 0;
				// Distance target falls back from player1 to player2 and then to the mastergame
				// transform.
				if(player == null && master.GetComponent<gamechooser>().player2 != null)
					player = master.GetComponent<gamechooser>().player2.transform;
				if(player == null)
					player = master.transform;
				// Finds the spawn point nearest that target; ties keep the lower index.
				float min = (spawnpoints[0].transform.position - player.position).magnitude;
				for(int j = 0; j < spawnpoints.Length; j++){
					if((spawnpoints[j].transform.position - player.position).magnitude < min){
						min = (spawnpoints[j].transform.position - player.position).magnitude;
						closestspawnpoint = j;
					}
				}
				// With more than one spawn point, rerolls once per frame until a point other than
				// the nearest is chosen.
				int randomSpawnComplex = Random.Range(0, spawnpoints.Length);
				if(spawnpoints.Length > 1){
					while(randomSpawnComplex == closestspawnpoint){
						randomSpawnComplex = Random.Range(0, spawnpoints.Length);
						yield return new WaitForEndOfFrame();
					}
				}
				if(spawnnum == spawnpoints.Length)
					spawnnum = 0;
				// Sequential mode replaces the random choice, so the nearest point can still be
				// used here.
				if(!randomspawn){
					randomSpawnComplex = spawnnum;
					spawnnum++;
				}
				Vector3 randomSpawn2 = spawnpoints[randomSpawnComplex].transform.position;
				((GameObject)Instantiate(ps,randomSpawn2,Quaternion.identity)).SetActive(true);
				GameObject spawned = (GameObject)Instantiate(enemies[i],randomSpawn2,Quaternion.identity);
				spawned.SetActive(true);
				for(int m = 0; m < enemiesonlevel.Length; m++){
					if(enemiesonlevel[m] == null){
						enemiesonlevel[m] = spawned;
						break;
					}
				}
				// Stock drops even when every tracking slot was full and the enemy went untracked.
				numberforeach[i]--;
			}
			// bouclespawn only restarts the pass while enabled, so disabling ends the loop after
			// this wait.
			yield return new WaitForSeconds(cooldownenemies);
		bouclespawn();
	}
	/// <summary>
	/// Example: live enemies worth 2 and 3 give numEnemiesInstant 5; stocks {1, 0, 4} give
	/// enemiesLeft 5. It then schedules the next recount, so this and boucleCount loop.
	/// </summary>
	public virtual void countEnemies(){
		int testvalue = 0;
		int left = 0;
		foreach (GameObject g in enemiesonlevel) {
			if (g != null) {
				testvalue = testvalue + g.GetComponent<enemyValue>().value;
			}
		}
		for (int i = 0; i < enemies.Length; i++) {
			left = numberforeach [i] + left;
		}
		numEnemiesInstant = testvalue;
		enemiesLeft = left;
		StartCoroutine (boucleCount ());
	}
	public virtual IEnumerator boucleCount(){
		yield return new WaitForSeconds (.5f);
		if (this.enabled)
			countEnemies ();
	}
	public virtual void bouclespawn(){
		if (this.enabled)
			StartCoroutine (spawn ());
	}
}
