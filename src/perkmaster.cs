/*
 * Offers one perk from perksGo in this slot and sells it for cells kept in PlayerPrefs. OnEnable
 * and switchperk run the same roll: hide every perk, show a random one that is unowned and
 * affordable, fall back to any unowned perk, and leave the slot empty when all are owned. click
 * charges the price, marks the shown perk as owned through setfunc, and rerolls after 0.2 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class perkmaster : MonoBehaviour {
	public string perk;
	public GameObject[] perksGo;
	public GameObject[] buttons;
	cost cs;


	void OnEnable(){
		int nb=0;
		bool check = false;
		int random;
		GameObject[] gos= null;
		foreach(GameObject gp in perksGo){
			// A perk's price comes from the cost component at child 1, child 0. cellsnb is the
			// cell total, and a perk name key reading 0 (or missing) means not yet bought.
			cs = gp.transform.GetChild(1).GetChild(0).GetComponent("cost") as cost;
			if(cs.price<=PlayerPrefs.GetInt("cellsnb") && PlayerPrefs.GetInt(gp.name)==0){
				
				nb++;
				check = true;
			}
			gp.SetActive(false);
		}
		
		 gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true;


		// Example: with cellsnb 10 and unowned prices 5, 12 and 8, gos holds the 5 and 8 perks and
		// random is 0 or 1. With cellsnb 3 none qualify, so all three unowned perks go into gos.
		if (check) {
			gos = new GameObject[nb];
			nb = 0;
			foreach (GameObject gp in perksGo) {
				cs = gp.transform.GetChild (1).GetChild (0).GetComponent ("cost") as cost;
				if (cs.price <= PlayerPrefs.GetInt ("cellsnb") && PlayerPrefs.GetInt (gp.name) == 0) {
					gos [nb] = gp;

					nb++;
				}
			}

			// Integer Random.Range excludes its maximum, so random is a valid index whenever gos
			// has entries.
			random = Random.Range (0, gos.Length);

		} else {
			nb = 0;
			foreach (GameObject gp in perksGo) {
				if (PlayerPrefs.GetInt (gp.name) == 0)
					nb++;


			}
			gos = new GameObject[nb];
			nb = 0;
			foreach (GameObject gp in perksGo) {

				if (PlayerPrefs.GetInt (gp.name) == 0) {
					gos [nb] = gp;

					nb++;
				}

			}
			random = Random.Range (0, gos.Length);
		}
		

		// With every perk bought there is nothing to offer: the slot stays empty.
		if (gos.Length == 0) return;
		perk = gos [random].name;
		gos [random].SetActive (true);
	}

	public void click(){

		// The price is read from the hierarchy under this object's first Text child, not through
		// the perk field.
		cs = this.GetComponentInChildren(typeof(UnityEngine.UI.Text)).gameObject.transform.GetChild(1).GetChild(0).GetComponent("cost") as cost;
		if(cs.price<=PlayerPrefs.GetInt("cellsnb")){
			(GetComponent (typeof(Animator)) as Animator).SetTrigger("accepted");
	
			// setfunc runs up to its first yield right away, so the perk is marked owned before
			// cellsnb drops on the next line, and the reroll sees the lower total.
			StartCoroutine (setfunc ());
PlayerPrefs.SetInt("cellsnb",PlayerPrefs.GetInt("cellsnb")-cs.price);
		}else
			(GetComponent (typeof(Animator)) as Animator).SetTrigger("refused");
	}


	IEnumerator setfunc(){



	
		
		PlayerPrefs.SetInt (perk, 1);
		yield return new WaitForSeconds (0.2f);
		switchperk ();
	}
	/// <summary>
	/// Same roll as OnEnable, reached after a purchase through setfunc.
	/// </summary>
	public void switchperk(){
		int nb=0;
		bool check = false;
		int random;
		GameObject[] gos = null;
		foreach (GameObject gp in perksGo) {
			cs = gp.transform.GetChild (1).GetChild (0).GetComponent ("cost") as cost;
			if (cs.price <= PlayerPrefs.GetInt ("cellsnb") && PlayerPrefs.GetInt (gp.name) == 0) {

				nb++;
				check = true;
			}
			gp.SetActive (false);
		}

	 gameObject.GetComponent<UnityEngine.UI.Button>().enabled = true;

		if (check) {
			gos = new GameObject[nb];
			nb = 0;
			foreach (GameObject gp in perksGo) {
				cs = gp.transform.GetChild (1).GetChild (0).GetComponent ("cost") as cost;
				if (cs.price <= PlayerPrefs.GetInt ("cellsnb") && PlayerPrefs.GetInt (gp.name) == 0) {
					gos [nb] = gp;

					nb++;
				}
			}

			random = Random.Range (0, gos.Length);

		} else {
			nb = 0;
			foreach (GameObject gp in perksGo) {
				if (PlayerPrefs.GetInt (gp.name) == 0)
					nb++;


			}
			gos = new GameObject[nb];
			nb = 0;
			foreach (GameObject gp in perksGo) {

				if (PlayerPrefs.GetInt (gp.name) == 0) {
					gos [nb] = gp;

					nb++;
				}

			}
			random = Random.Range (0, gos.Length);
		}

		if (gos.Length == 0) return;
		perk = gos [random].name;
		gos [random].SetActive (true);

	}
}
