/*
 * Picks gamepad or keyboard for one player slot and stores it in PlayerPrefs under pref, 1 for
 * gamepad and 0 for keyboard. Unless c is set, it also writes the slot's keyboard use into the
 * settings menu's numkeys, which enabledcontrollscheme counts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;

		public class onslect : MonoBehaviour 
{

	//pour le choix du joueur
	public bool checker;
	public int joynum;
	public Text txt;
	public GameObject chose;
	public GameObject centerselected;
	public GameObject gamepad;
	public GameObject keyboard;
	public string pref;
	settingsMenu master ;
	
	public bool c;
	
	void Awake()
	{
		master=GameObject.Find("QualitySettingsMenu").GetComponent<settingsMenu>();
	}
	
	public void ManualChange()
	{
		if(PlayerPrefs.GetInt(pref)==1)
		{
			PlayerPrefs.SetInt(pref,0);
		}
		else if(PlayerPrefs.GetInt(pref)==0)
		{
			PlayerPrefs.SetInt(pref,1);
		}
		EventSystem.current.SetSelectedGameObject(centerselected);
	}
	
	void OnEnable()
	{
		if(!c)
		{
			var joysticks =ReInput.controllers.joystickCount;
			int mode;
			// Slots numbered up to the joystick count start on gamepad; with 2 joysticks, joynum 3
			// starts on keyboard.
			if(joynum<=joysticks)
			{
				mode=1;
			}
			else
			{
				mode=0;
			}
			
	  		PlayerPrefs.SetInt(pref,mode);
		}
	}
   void Update () 
   {
   	  if(checker)
   	  {
   		if(txt.text=="Human")
   		{
   			chose.SetActive(true);

   		}
   		else
   		{
   			chose.SetActive(false);
   			if(!c)
   			{
   				// Clears the keyboard flag of the slot whose chooser is hidden; numkeys is indexed
   				// from 0, so joynum 1 is entry 0.
   				master.numkeys[chose.GetComponent<onslect>().joynum-1]=0;
   			}
   			
   		}
   	  }
   	  else
   	  {
   	  	// Values other than 0 and 1 change nothing here or in the toggles.
   	  	if(PlayerPrefs.GetInt(pref)==0)
   	 		{
   	 			gamepad.SetActive(false);
   	 			if(!c)
   				{
   					master.numkeys[joynum-1]=1;
   				}
   	  			keyboard.SetActive(true);
   	  		}
   	  		else if(PlayerPrefs.GetInt(pref)==1)
   	  		{
   	  			gamepad.SetActive(true);
   	  			if(!c)
   				{
   					master.numkeys[joynum-1]=0;
	   			}
   	  			keyboard.SetActive(false);
   	  		}

   	  	if(EventSystem.current.currentSelectedGameObject==centerselected)
   	  	{
   	  		// While the center button is selected, a switch press from the system player or
   	  		// players 0 to 3 flips the mode.
   	  		if(	ReInput.players.GetPlayer("SYSTEM").GetButtonDown("switch")  
		    ||	ReInput.players.GetPlayer(0).GetButtonDown("switch") 
		    || 	ReInput.players.GetPlayer(1).GetButtonDown("switch") 
		    || 	ReInput.players.GetPlayer(2).GetButtonDown("switch") 
		    || 	ReInput.players.GetPlayer(3).GetButtonDown("switch"))
			{
				if(PlayerPrefs.GetInt(pref)==1)
				{
					PlayerPrefs.SetInt(pref,0);
				}
				else if(PlayerPrefs.GetInt(pref)==0)
				{
					PlayerPrefs.SetInt(pref,1);
				}
			}
   	  	}
   	  
   	  }
   	  
   }
   
}
