/*
 * Drives one arrow or toggle button of the match options menu, with its bool fields choosing which
 * PlayerPrefs setting it edits. Update treats this object being selected by the EventSystem as a
 * press: it changes the stored value and moves selection back to center, so the next frame no
 * longer matches and each selection counts once. Labels in textce are rewritten from the stored
 * values every frame. The game mode branch also swaps the active sub-menu, writes gametype on the
 * gamechooser of mastergame and repoints the downward navigation of center.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[System.Serializable]
public class selectplayers : MonoBehaviour {

	/// <summary>
	/// When set, Update runs only the human or none toggle for stringHU and skips every other
	/// branch.
	/// </summary>
	public bool campaignplayers;
	public int nb=1;
	public GameObject center;
	public Text textce;
	/// <summary>
	/// With this set, the player arrows can leave both keys at 0, which is the none state; without
	/// it, that state is turned into human.
	/// </summary>
	public bool check;
	public bool weapons;
	/// <summary>
	/// Highest weapon index; the weapon branch wraps between 0 and this value.
	/// </summary>
	public int weaponnumber;

	public bool slowmotion;

	public bool deathmatchcountmode;
	/// <summary>
	/// The deathmatchcountmode and flag branches both read and toggle this key, so those two
	/// options share one stored value.
	/// </summary>
	public string countmode = "countdeathmatchmode";
	public string stringHU= "player2Human";
	public string stringAI= "player2AI";
	public string stringnumberalone ="numberofroundsdeathmatch";
	public string slowm ="slowmotiondeathmatch";
	public string dompoints = "numberofpointspergame";
	public int domint = 50;
	/// <summary>
	/// Left arrows step back or decrease; otherwise the button steps forward or increases.
	/// </summary>
	public bool left;
	public bool Aimenu = true;
	public bool rounds;
	/// <summary>
	/// When positive, a round count equal to it is pulled back to limit-1; with limit 10 the count
	/// stays at 9.
	/// </summary>
	public int limit;
	public bool flag;
	public bool shield;
	public bool last;
	public bool dominationPoints;
	public bool dominationTime;
	public GameObject[] objectscount;
	public Animator animatormenuAI;

	public bool gamemodechose;
	public GameObject l;
	/// <summary>
	/// Index of the last game mode, so menus and centers need at least four entries.
	/// </summary>
	int maxl = 3;
	GameObject master;
	public GameObject[] menus;
	public Button[] centers;


	// Use this for initialization
	void Start () {
		// if the option is about having humans or AI
		if(!check&&!campaignplayers){
			// Only in Start, so a slot whose label already reads none becomes human once per
			// scene.
			if(textce.text=="none")
			// at least one player should be human
			PlayerPrefs.SetInt(stringHU,1);}
		// Cached for the game mode branch, which writes gametype through it.
		master =GameObject.Find ("mastergame");

		}
	
	// Update is called once per frame
	void Update () {
		if(campaignplayers){
			
			// Flipping stringHU and then selecting center makes one selection toggle exactly once.
			if(EventSystem.current.currentSelectedGameObject==gameObject){
				if(PlayerPrefs.GetInt(stringHU)==0)  
					PlayerPrefs.SetInt(stringHU,1); 
				else
					PlayerPrefs.SetInt(stringHU,0);
				EventSystem.current.SetSelectedGameObject(center);
}
				if(PlayerPrefs.GetInt(stringHU)==1)
					textce.text = "Human";
				else
					textce.text = "None";
		}else{
			
		if(Aimenu){
				
				if(left){
				// textce is not changed within this block, so only one of the label checks below
				// matches per press.
				if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject==gameObject){
						animatormenuAI.SetTrigger("fadein");
					// Left arrow order: Human becomes AI, AI becomes none with check or Human
					// without it, and none becomes Human.
					if(textce.text=="Human") {
						PlayerPrefs.SetInt(stringAI,1); 
						PlayerPrefs.SetInt(stringHU,0);}
					if(textce.text=="AI") {
						if(check){
							PlayerPrefs.SetInt(stringAI,0); 
							PlayerPrefs.SetInt(stringHU,0);}
						else{
							PlayerPrefs.SetInt(stringAI,0); 
							PlayerPrefs.SetInt(stringHU,1);}}
					if(textce.text=="none") { PlayerPrefs.SetInt(stringHU,1); PlayerPrefs.SetInt(stringAI,0);}
					EventSystem.current.SetSelectedGameObject(center);
				}}else{
				 // Right arrow order: Human becomes none with check or AI without it, AI becomes
				 // Human, and none becomes AI.
				 if(EventSystem.current.currentSelectedGameObject==gameObject){
						animatormenuAI.SetTrigger("fadein");
					if(textce.text=="Human") 
						if(check){
							PlayerPrefs.SetInt(stringAI,0); 
							PlayerPrefs.SetInt(stringHU,0);
					}else{
							PlayerPrefs.SetInt(stringAI,1); 
							PlayerPrefs.SetInt(stringHU,0);
						}
					if(textce.text=="AI") { PlayerPrefs.SetInt(stringAI,0); PlayerPrefs.SetInt(stringHU,1);}
					if(textce.text=="none") { PlayerPrefs.SetInt(stringHU,0); PlayerPrefs.SetInt(stringAI,1);}
					EventSystem.current.SetSelectedGameObject(center);
				}}
				// Runs every frame regardless of selection: while player 3 is neither human nor
				// AI, this slot is forced to none.
				if(last){ 
						if(PlayerPrefs.GetInt("player3Human")==0&&PlayerPrefs.GetInt("player3AI")==0){
								PlayerPrefs.SetInt(stringAI,0); 
								PlayerPrefs.SetInt(stringHU,0);}
				}
			}
			
			//rounds is the number of rounds needed to win the game/deathmatch
			if(PlayerPrefs.GetInt(stringnumberalone)==0&&!weapons&&!shield) PlayerPrefs.SetInt(stringnumberalone,1);//if nothing else {0} then it's one

			if(limit>0&&PlayerPrefs.GetInt(stringnumberalone)==limit) PlayerPrefs.SetInt(stringnumberalone,limit-1);
			if(rounds){
					textce.text = ""+PlayerPrefs.GetInt(stringnumberalone);
				if(left){
					if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject==gameObject){
						// The count never drops below 1: with nb 1, a count of 3 goes to 2, but at
						// 1 the result would be 0 and is skipped.
						if(PlayerPrefs.GetInt(stringnumberalone)-nb>0) PlayerPrefs.SetInt(stringnumberalone,PlayerPrefs.GetInt(stringnumberalone)-nb);
						EventSystem.current.SetSelectedGameObject(center);}
				}else{
					if(EventSystem.current.currentSelectedGameObject==gameObject){
						// No upper bound here beyond the limit pull-back above.
						PlayerPrefs.SetInt(stringnumberalone,PlayerPrefs.GetInt(stringnumberalone)+nb);
						EventSystem.current.SetSelectedGameObject(center);}

				}}
			//here we have a boolean count and it's for count on kills or on lives
			if(deathmatchcountmode){
				// 0 means lives and shows objectscount[0]; any other value means kills and shows
				// objectscount[1].
				if(PlayerPrefs.GetInt(countmode)==0) {
					textce.text = "Count on lives"; 
					objectscount[0].SetActive(true);
					objectscount[1].SetActive(false);}
				else{
					textce.text = "Count on kills";
					objectscount[0].SetActive(false);
					objectscount[1].SetActive(true);					
				}
				if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject==gameObject)
					if(PlayerPrefs.GetInt(countmode)==0) {PlayerPrefs.SetInt(countmode,1);EventSystem.current.SetSelectedGameObject(center);}
					else {PlayerPrefs.SetInt(countmode,0);EventSystem.current.SetSelectedGameObject(center);}

			}
			
			// Same stored value as the count mode: 0 reads as one flag, anything else as two.
			if(flag) {
				if(PlayerPrefs.GetInt(countmode)==0) 
					textce.text = "1 flag"; 
				else
					textce.text = "2 flags";
				if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject==gameObject)
					if(PlayerPrefs.GetInt(countmode)==0) {PlayerPrefs.SetInt(countmode,1);EventSystem.current.SetSelectedGameObject(center);}
					else {PlayerPrefs.SetInt(countmode,0);EventSystem.current.SetSelectedGameObject(center);}
				
			}
			
			
			// slowmotion is a feature to add bullet time to the last kill
			if(slowmotion)
				{
				
				// A stored 0 shows true, so slow motion is on by default when the key is unset.
				if(PlayerPrefs.GetInt(slowm)==0) 
					textce.text = "true"; 
				else
					textce.text = "false";
				if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject==gameObject)
					if(PlayerPrefs.GetInt(slowm)==0) {PlayerPrefs.SetInt(slowm,1);EventSystem.current.SetSelectedGameObject(center);}
					else {PlayerPrefs.SetInt(slowm,0);EventSystem.current.SetSelectedGameObject(center);}
				}
			if(shield)
			{
				
				// Reads and toggles the slowm key, with labels opposite to the slowmotion branch:
				// 0 shows false.
				if(PlayerPrefs.GetInt(slowm)==0) 
					textce.text = "false"; 
				else
					textce.text = "true";
				if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject==gameObject)
					if(PlayerPrefs.GetInt(slowm)==0) {PlayerPrefs.SetInt(slowm,1);EventSystem.current.SetSelectedGameObject(center);}
					else {PlayerPrefs.SetInt(slowm,0);EventSystem.current.SetSelectedGameObject(center);}
				
			}
			if(dominationTime){
				// how many seconds is each round
				textce.text = ""+PlayerPrefs.GetInt("timeperround");
				// An unset value of 0 becomes 120 seconds.
				if(PlayerPrefs.GetInt("timeperround")==0) PlayerPrefs.SetInt("timeperround",120);
				if(left){
					if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject==gameObject){
						// Steps of 30 with a floor of 30: 60 goes to 30, and 30 stays.
						if(PlayerPrefs.GetInt("timeperround")>30) PlayerPrefs.SetInt("timeperround",PlayerPrefs.GetInt("timeperround")-30);
						EventSystem.current.SetSelectedGameObject(center);}
				}else{
					if(EventSystem.current.currentSelectedGameObject==gameObject){
						// From 120, steps of 30 run 150, 180 and on to 990, which is below 1000
						// and becomes 1020, the highest reachable value.
						if(PlayerPrefs.GetInt("timeperround")<1000) PlayerPrefs.SetInt("timeperround",PlayerPrefs.GetInt("timeperround")+30);
						EventSystem.current.SetSelectedGameObject(center);}
					
				}}
			// Reuses the stringnumberalone key; the rule above that forces 0 to 1 is skipped when
			// weapons is set, so 0, the random choice, survives.
			if(weapons){
				// cycles through the weapon choices
				if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject==gameObject)
					if(left){
						// With weaponnumber 4, left from 0 wraps to 4 and right from 4 wraps to 0.
						if(PlayerPrefs.GetInt(stringnumberalone)>0) PlayerPrefs.SetInt(stringnumberalone,PlayerPrefs.GetInt(stringnumberalone)-1); else PlayerPrefs.SetInt(stringnumberalone,weaponnumber);
						EventSystem.current.SetSelectedGameObject(center);}
					else{
						if(PlayerPrefs.GetInt(stringnumberalone)<weaponnumber) PlayerPrefs.SetInt(stringnumberalone,PlayerPrefs.GetInt(stringnumberalone)+1); else PlayerPrefs.SetInt(stringnumberalone,0);
						EventSystem.current.SetSelectedGameObject(center);}
				// Only indices 0 to 4 have labels; other values leave the text as it was.
				if(PlayerPrefs.GetInt(stringnumberalone)==0 ) textce.text = "Random";
				if(PlayerPrefs.GetInt(stringnumberalone)==1 ) textce.text = "Sword";
				if(PlayerPrefs.GetInt(stringnumberalone)==2) textce.text = "Hammer";
				if(PlayerPrefs.GetInt(stringnumberalone)==3) textce.text = "Gun";
				if(PlayerPrefs.GetInt(stringnumberalone)==4) textce.text = "none";
			}
			
			if(dominationPoints){
				// how many points is needed to win a domination game
				textce.text = ""+PlayerPrefs.GetInt(dompoints);
				// An unset value of 0 becomes 250 points.
				if(PlayerPrefs.GetInt(dompoints)==0) PlayerPrefs.SetInt(dompoints,250);
				if(left){
					if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject==gameObject){
						// With domint 50 the value stops at 50, and from 250 the right arrow
						// climbs to 1000 and stops there.
						if(PlayerPrefs.GetInt(dompoints)>domint) PlayerPrefs.SetInt(dompoints,PlayerPrefs.GetInt(dompoints)-domint);
						EventSystem.current.SetSelectedGameObject(center);}
				}else{
					if(EventSystem.current.currentSelectedGameObject==gameObject){
						if(PlayerPrefs.GetInt(dompoints)<1000)PlayerPrefs.SetInt(dompoints,PlayerPrefs.GetInt(dompoints)+domint);
						EventSystem.current.SetSelectedGameObject(center);}
					
				}}
			
			
			//gametypemenu
			
			if(gamemodechose){
				// The current mode index lives in the llimit component on l, so it persists across
				// presses and buttons.
				if(gameObject==EventSystem.current.currentSelectedGameObject){
				//first we close the current menu
				if(menus[l.GetComponent<llimit>().l].GetComponentInChildren(typeof(Animator))) menus[l.GetComponent<llimit>().l].GetComponentInChildren<Animator>().SetTrigger("fadeout");
				// The old menu is hidden before the index changes, so only one menu is active at a
				// time.
				menus[l.GetComponent<llimit>().l].SetActive(false);
				//set it to the right one
				if(left){
					// Wraps around: left from 0 goes to maxl and right from maxl goes to 0.
					if(l.GetComponent<llimit>().l==0) l.GetComponent<llimit>().l =maxl;else l.GetComponent<llimit>().l -=1;
				}else{
					if(l.GetComponent<llimit>().l==maxl) l.GetComponent<llimit>().l =0; else l.GetComponent<llimit>().l =l.GetComponent<llimit>().l+1;}
				
				//set ending of text according to the number
				if(l.GetComponent<llimit>().l==0) {textce.text = "Deathmatch";master.GetComponent<gamechooser>().gametype = "deathmatch";}
				if(l.GetComponent<llimit>().l==1) {textce.text = "Capture the flag";master.GetComponent<gamechooser>().gametype = "capturetheflag";}
				if(l.GetComponent<llimit>().l==2) {textce.text = "Domination";master.GetComponent<gamechooser>().gametype = "domination";}
				if(l.GetComponent<llimit>().l==3) {textce.text = "Mashup";master.GetComponent<gamechooser>().gametype = "mashup";}
				//open right menu
				menus[l.GetComponent<llimit>().l].SetActive(true);
				// Navigation is a struct, so the copy is edited and assigned back for the new down
				// target to take effect.
				Button menuCenter = centers[l.GetComponent<llimit>().l];
				Navigation nav = center.GetComponent<Button>().navigation;
				nav.selectOnDown = menuCenter;
				center.GetComponent<Button>().navigation= nav;
				// Uses the result directly, so every menu needs an Animator among its children.
				menus[l.GetComponent<llimit>().l].GetComponentInChildren<Animator>().SetTrigger("fadein");

				EventSystem.current.SetSelectedGameObject(center);
				}}
			
		}
	}
}
