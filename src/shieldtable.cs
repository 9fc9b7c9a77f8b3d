/*
 * Spawns copies of a shield or weapon template at the template's position and under its parent,
 * with a particle effect for weapons. Awake picks the template from saved settings, enabling the
 * object makes the first copy, and each check call adds one more copy after t seconds.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class shieldtable : MonoBehaviour{

	
	public bool weapon;
	public GameObject[] weapons;
	public GameObject shield;
	public float t=30;
	public bool ready;
	private GameObject newshield;
	
	public ParticleSystem ps;
	
	
	
		/// <summary>
		/// Outside campaign, the saved choice picks the item: 0 is random, 1 to n picks
		/// weapons[choice-1], larger values turn the table off.
		/// </summary>
		public virtual void  Awake (){
		if (weapon) {
			string gamemode = GameObject.Find("mastergame").GetComponent<gamechooser>().gametype;
			
			if (gamemode != "campaign") {
				int choice = PlayerPrefs.GetInt("weaponOnTable"+gamemode);
				
				if (choice == 0) {
					shield = weapons[UnityEngine.Random.Range(0,weapons.Length)];
				} else {
					if (choice <= weapons.Length) {
						shield = weapons[choice-1];
					} else {
						this.gameObject.SetActive(false);
					}
				}
				
			}
			
		}
	}
	
		public virtual void  OnEnable (){
		
		newshield = (GameObject)Instantiate(shield,shield.transform.position,Quaternion.identity);
		// Keeps only the z and w parts of the template's local rotation, so any x or y part is
		// dropped.
		newshield.transform.rotation = new Quaternion(0, 0, shield.transform.localRotation.z,shield.transform.localRotation.w);
		
		if (weapon) ps.Play();
		

		// Parenting after Instantiate puts the copy beside the template in the hierarchy.
		newshield.transform.parent = shield.transform.parent;
		newshield.GetComponent<Animation>().Play();
		newshield.SetActive(true);
	}
	
		public virtual void  check (){
		
		StartCoroutine_Auto (boucle());
		
	}
	
		public virtual IEnumerator  boucle (){
		// t defaults to 30, so unless it is changed, each check call delays its copy by 30
		// seconds.
		yield return new WaitForSeconds (t);
		
		
		newshield = (GameObject)Instantiate(shield,shield.transform.position,Quaternion.identity);
		newshield.transform.rotation = new Quaternion(0, 0, shield.transform.localRotation.z,shield.transform.localRotation.w);
		
		if (weapon) ps.Play();
		newshield.transform.parent = shield.transform.parent;
		if (newshield.GetComponent<Animation>()) newshield.GetComponent<Animation>().Play();
		newshield.SetActive(true);

	
	
	}
}
