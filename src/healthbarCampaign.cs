/*
 * Keeps one player's campaign health bar current by polling every 0.3 s. cycle reads deathcount
 * and deathcountmax from that player's movingplayer, shows the lives left and fills the bar with
 * deaths so far. It sets the blood screen's "low" (player 1) or "low2" (player 2) flag when five
 * or fewer lives remain, then schedules itself again through boucle. OnDisable and the no-player
 * cases reset the display to zero lives and a bar value of 25.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[System.Serializable]
public class healthbarCampaign : MonoBehaviour {
	private gamechooser master;
	[Range(1,4)]
	public int playernum;
	public GameObject healthbar;
	public Text deathmax;
	public Text life;
	public Slider bar;
	public GameObject bloodScreen;
	private Animator anim;
	
	public virtual void Awake(){
		master = GameObject.Find("mastergame").GetComponent<gamechooser>();
		anim = bloodScreen.GetComponent<Animator>();
	}
	public virtual void OnEnable(){
		cycle();
	}
	public virtual void OnDisable(){
		anim.SetBool("low2",false);
		anim.SetBool("low",false);
		life.text = string.Empty + 0;
		bar.value = 25;
		healthbar.SetActive(false);
	}
	public virtual void cycle(){
		if (master.player1 || master.player2) {
			int deathMax = 0;
			int deathCount = 0;
			// The else binds to the inner player check, so the reset runs only when playernum is 1
			// and player1 is absent.
			if(playernum == 1)
			if(master.player1){
				deathMax = master.player1.GetComponent<movingplayer>().deathcountmax;
				deathCount = master.player1.GetComponent<movingplayer>().deathcount;
				healthbar.SetActive(true);
				deathmax.text = string.Empty + deathMax;
				life.text = string.Empty + (deathMax-deathCount);
				bar.value = (float)deathCount;
				// Example: deathcountmax 25 and deathcount 21 show 4 lives and a bar value of 21,
				// and set "low" since 4 <= 5.
				if(deathMax - deathCount <= 5)
					anim.SetBool("low",true);
				else
					anim.SetBool("low",false);
			}else{
				anim.SetBool("low",false);
				life.text = string.Empty + 0;
				bar.value = 25;
			}
			if(playernum == 2)
			if(master.player2){
				deathMax = master.player2.GetComponent<movingplayer>().deathcountmax;
				deathCount = master.player2.GetComponent<movingplayer>().deathcount;
				healthbar.SetActive(true);
				deathmax.text = string.Empty + deathMax;
				life.text = string.Empty + (deathMax-deathCount);
				bar.value = (float)deathCount;
				if(deathMax - deathCount <= 5)
					anim.SetBool("low2",true);
				else
					anim.SetBool("low2",false);
			}else{
				anim.SetBool("low2",false);
				life.text = string.Empty + 0;
				bar.value = 25;
			}
		} else {
			anim.SetBool("low2",false);
			anim.SetBool("low",false);
			life.text = string.Empty + 0;
			bar.value = 25;
		}
		// cycle and boucle call each other, so the poll repeats every 0.3 s while the coroutine
		// keeps running.
		StartCoroutine (boucle ());
	}
	public virtual IEnumerator boucle(){
		yield return new WaitForSeconds (.3f);
			cycle ();
	}
}
