/*
 * Keeps the control-remapping menu alive across scene loads and closes it on cancel. Awake makes
 * it persistent and, while check is false, shows the menu for 0.15 s so its children run their
 * start-up, then hides it. After each level 0 load it reconnects the Controls button so the menu
 * can be opened and reselected.
 */
using UnityEngine;
using System.Collections;
using Rewired;
using UnityEngine.UI;
using UnityEngine.EventSystems;

		public class closecontrolmapper : MonoBehaviour 
{

	public GameObject controls;
	
	public GameObject menu;
	public GameObject keyboardMenu;
	public GameObject RestoreGo;
	
	private bool check;
	
	public bool canclose=true;
	
  void OnLevelWasLoaded()
  {
	if(Application.loadedLevel!=0)
  	{
  		check=true;
  		
  	}

    // check becomes true only once a level other than 0 has loaded, so an instance that has seen
    // only level 0 destroys itself on a level 0 load.
    if(!check)
    {
    	Destroy(gameObject);
    	return;
    }
  	
 
  	

  	
  	if(Application.loadedLevel==0)
  	{
  	
  		controls= GameObject.Find("Controls");
  		GameObject.Find("Controls").GetComponent<opencontrol>().remappingMenu=menu;
  	}
  	
  	menu.SetActive(false);
	menu.GetComponent<RectTransform>().localPosition=new Vector2(0,0);
  	
  }
  
  void Awake()
   {
   		DontDestroyOnLoad(gameObject);
   		if(!check)
   		{
   			StartCoroutine(go());
   		}
   }
   
   IEnumerator go()
   {
   		menu.SetActive(true);
   		yield return new WaitForSeconds(0.15f);
   		keyboardMenu.SetActive(false);
   		menu.SetActive(false);
   		menu.GetComponent<RectTransform>().localPosition=new Vector2(0,0);
   }
   void Update()
   {
   		// canclose is false while a binding button waits for a key.
   		if(canclose)
   		{
   			if(menu.activeInHierarchy )
   			{
   				if( ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel")     
   				    || ReInput.players.GetPlayer(0).GetButtonDown("cancel") 
   				    || ReInput.players.GetPlayer(1).GetButtonDown("cancel") 
   				    || ReInput.players.GetPlayer(2).GetButtonDown("cancel") 
   				    || ReInput.players.GetPlayer(3).GetButtonDown("cancel"))
   				    {
   				    	menu.SetActive(false);
   				    	if(controls)
   				   	 	{
   				   	  	EventSystem.current.SetSelectedGameObject(controls);
   				   	 	}
   				    }
   				    
   			}
   		}
   		
   	}
}
