/*
 * Chooses a character for one slot and stores its index in PlayerPrefs under pref. Flags set the
 * role an instance plays. With checker it shows or hides the chooser by the slot's type text, and
 * with button it shows the chosen portrait and opens the menu. With menu it is the pop-up list
 * itself, which reads the saved index on enable and writes a new one in closeMenu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Rewired;

		public class characterchooser : MonoBehaviour 
{

	//pour le choix du joueur
	public bool checker;
	public bool button;
	public bool menu;
	public bool change;
	public Text txt;
	public GameObject chose;
	public GameObject centerselected;
	public GameObject menuG;
	public GameObject selectedplayerimage;
	public GameObject selectafterclose;
	public GameObject[] players;

	public string pref;
	
	
	
	void OnEnable()
	{
		
		
		if(menu)
		{
			gameObject.GetComponent<Animator>().SetTrigger("fadein");
			var selected= PlayerPrefs.GetInt(pref);
			selectedplayerimage.GetComponent<RectTransform>().position=players[selected].GetComponent<RectTransform>().position;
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
   			// A slot that is not Human falls back to character 0 on every frame.
   			PlayerPrefs.SetInt(pref, 0);
   		}
   	  }
   	  
   	  if(button)
   	  {
   	  	// An index past the end of players is reset to 0 before it is used as an index.
   	  	if(PlayerPrefs.GetInt(pref)>players.Length-1)
   	  	{
   	  		PlayerPrefs.SetInt(pref,0);
   	  	}
   	  
   	  	var selected = PlayerPrefs.GetInt(pref);
   	  	players[selected].SetActive(true);
   	  	for(int l=0; l<players.Length; l++)
   	  	{
   	  		if(l!=selected)
   	  		{
   	  			players[l].SetActive(false);
   	  		}
   	  	}
   	  	
   	  	
   	  	
   	  	if(EventSystem.current.currentSelectedGameObject==centerselected)
   	  	{
   	  		if( ReInput.players.GetPlayer("SYSTEM").GetButtonDown("rematch")     
		    || ReInput.players.GetPlayer(0).GetButtonDown("rematch") 
		    || ReInput.players.GetPlayer(1).GetButtonDown("rematch") 
		    || ReInput.players.GetPlayer(2).GetButtonDown("rematch") 
		    || ReInput.players.GetPlayer(3).GetButtonDown("rematch"))
		    {
		    	// The shared menu learns which pref to write and which button to reselect when it
		    	// closes.
		    	menuG.GetComponent<characterchooser>().pref=pref;
		    	menuG.GetComponent<characterchooser>().selectafterclose=centerselected;
		    	menuG.SetActive(true);

		    }
   	  	}
   		
   	  }
   	  
   }
   
   public void openMenu()
   {
   		menuG.GetComponent<characterchooser>().pref=pref;
   		menuG.GetComponent<characterchooser>().selectafterclose=centerselected;
   		menuG.SetActive(true);
   }
   
   public void SetChange()
   {
   		change=true;
   }
   
   
   public void closeMenu()
   {
   		// Without an earlier SetChange the saved index is left alone; if the selection is not one
   		// of players, 0 is stored.
   		if(change)
   		{
   			change=false;
   			int selected=0;
   			for(int j=0; j<players.Length; j++)
   			{
   				if(EventSystem.current.currentSelectedGameObject== players[j])
   				{
   					selected=j;
   					break;
   				}
   			}
   			PlayerPrefs.SetInt(pref,selected);
   		}
   		gameObject.GetComponent<Animator>().SetTrigger("fadeout");

   }
   
   public void close()
   {
   	    EventSystem.current.SetSelectedGameObject(selectafterclose);
   		gameObject.SetActive(false);
   }
}
