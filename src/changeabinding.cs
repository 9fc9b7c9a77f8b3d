/*
 * Lets a UI button rebind one keyboard action of a Rewired player and keeps the chosen key in a
 * file between launches. Start resolves the controller map and the element, found by action or,
 * for axes, by element id, plus an optional second element. It records that element's key as the
 * default and calls Load to apply any saved key. Update shows the bound key and starts polling
 * when the poll object is switched on. Polling waits for a key, replaces the mapping and calls
 * save, which writes the file and reloads it, while restore deletes the file and maps the default
 * back.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Rewired;
using System.Collections.Generic;

using System;
using System.IO;

public class changeabinding : MonoBehaviour 
{

	/// <summary>
	/// Holds the key while it is written or read; the file itself holds only the key's integer
	/// value as text.
	/// </summary>
	[Serializable]
  	class PrefsClass
  	{
      public KeyCode savedKey;
  	}
  	
  	private const string playerPrefsBaseKey  = "Controls";

  	
  	public bool Axis;
  	public int Id;
  	
  	private Rewired.Player player;
  	
  	public int actionId;
  	public int secondActionId;
  	
	 public int ElementUsed;
	 public int secondElementused;
		 
	 public int controllerId;
	 public int mapId;
	 public int CatergoryId;

	 
	 /// <summary>
	 /// Element and Element2 are looked up in Start, before Load or any rebinding, and Element's id
	 /// is part of the save file name.
	 /// </summary>
	 private Rewired.ActionElementMap Element;
	 private Rewired.ActionElementMap Element2;

	public Rewired.ControllerType ct;


	private Rewired.Controller controller;
	private KeyboardMap map;
	private Rewired.ControllerMap Cmap;
		
	public Pole axisContribution;
	private Pole axis2;
		
	 public Text button;
	 public GameObject poll;
		
	 /// <summary>
	 /// The element's key as first found, used by restore and as part of the file name.
	 /// </summary>
	 private KeyCode Default;
	public KeyCode persistentKey; 
	 private GameObject restoreDefault;
	 
	 public bool uniquebutton=true;
	 
	 private bool showing=true;
	 
	 
// Use this for initialization
	void Start () 
	{
	  	restoreDefault=gameObject.GetComponentInParent<closecontrolmapper>().RestoreGo;
	  	
	  	player=ReInput.players.GetPlayer(Id);
	  	
	  	Cmap=player.controllers.maps.GetFirstMapInCategory(ct,controllerId,CatergoryId);
	     
	 	if(!Axis)
	 	{
		 	Element =Cmap.GetFirstButtonMapWithAction(actionId);
		}
		else
		{
	  		Element=Cmap.GetButtonMap(ElementUsed);
		}
		if(!uniquebutton)
		{
			Element2=Cmap.GetButtonMap(secondElementused);
		}
		
		Default=Element.keyCode;
		
		Load ();
		
	}
	  
	void Update()
	{
	  	if(ct==Rewired.ControllerType.Keyboard && showing)
	  	{
	  		
	  		// KeyCode 0 is None, meaning no saved or chosen key, so the element's own name is
	  		// shown instead.
	  		if(persistentKey!=0)
	  		{
	  			button.text = string.Empty+persistentKey;
	  		}
	  		else
	  		{
	  			button.text = string.Empty+Element.elementIdentifierName;
	  		}
	  		
	  		if(poll.activeInHierarchy)
		  	{
		  		
		  		StartCoroutine(polling());
		  		// Turning poll off at once keeps this from starting a second polling coroutine on
		  		// the next frame.
		  		poll.SetActive(false);
		  	}
	  	}
	  	
	  	if(restoreDefault.activeInHierarchy)
	  	{
	  		
	  		// Runs every frame while the restore object is active, reapplying the defaults each
	  		// time.
	  		restore();
	  	}
	}
	  
	IEnumerator polling()
	{
		  	GetComponent<Button>().interactable = false;
		  	
		  	
		  	
		  	var key=ReInput.controllers.Keyboard.PollForFirstKey().keyboardKey;
		  	
		  	// Waits until no key is pressed, so the key that opened the prompt is not taken as the
		  	// new binding.
		  	while(key!=KeyCode.None)
		  	{
		  		key=ReInput.controllers.Keyboard.PollForFirstKey().keyboardKey;
		  		yield return new WaitForEndOfFrame();
		  	}
		  	// Blocks the cancel handler in closecontrolmapper while a key is awaited.
		  	gameObject.GetComponentInParent<closecontrolmapper>().canclose=false;
		  	showing=false;
		  	
		  	button.text= "Press a key";
		  	
		  	int i=0;
		  	var ch=true;
		  	// Tries up to 30 polls 0.1 s apart, about 3 s. The countdown shows 3 for i from 1 to
		  	// 9, 2 for 10 to 19, 1 for 20 to 29 and 0 at 30, after which the loop gives up.
		  	while(key==KeyCode.None)
		  	{
		  		if(i==30)
		  		{
		  			ch=false;
		  			break;
		  		}
		  		
		  		key=ReInput.controllers.Keyboard.PollForFirstKey().keyboardKey;
		  		i++;
		  		button.text= "Press a key  "+(3-i/10);
		  		yield return new WaitForSeconds(0.1f);
		  	}
		  	
		  	if(ch && key!= KeyCode.None)
		  	{
		  		Cmap.ReplaceElementMap(Element.id,actionId,axisContribution,key,ModifierKeyFlags.None);
		  		if(!uniquebutton)
		  		{
		  			Cmap.ReplaceElementMap(Element2.id,secondActionId,axis2,key,ModifierKeyFlags.None);
		  		}
		  		// Fetches the map again so that later replacements act on the current map.
		  		Cmap=player.controllers.maps.GetFirstMapInCategory(ct,controllerId,CatergoryId);
		  		persistentKey=key;
		  		showing=true;
		  		save();
		  	}
		  	GetComponent<Button>().interactable = true;
		  	showing=true;
		  	gameObject.GetComponentInParent<closecontrolmapper>().canclose=true;
	}
	  
	void restore()
	{
		// The file name joins player, action, element id and the default key, so each binding has
		// its own file, found again at the next launch.
		if(File.Exists(Application.persistentDataPath + "/SaveKey"+Id+actionId+Element.id+Default+".dat"))
		{
			File.Delete(Application.persistentDataPath + "/SaveKey"+Id+actionId+Element.id+Default+".dat");
		}
		persistentKey=0;
		Cmap.ReplaceElementMap(Element.id,actionId,axisContribution,Default,ModifierKeyFlags.None);
		if(!uniquebutton)
  		{
  			Cmap.ReplaceElementMap(Element2.id,secondActionId,axis2,Default,ModifierKeyFlags.None);
  		}
  		Cmap=player.controllers.maps.GetFirstMapInCategory(ct,controllerId,CatergoryId);
	}
	
	void save()
	{
		  	if(persistentKey!=0)
		 	{
     		// FileMode.Create overwrites an earlier save for the same binding.
     		FileStream file = File.Open(Application.persistentDataPath + "/SaveKey"+Id+actionId+Element.id+Default+".dat", FileMode.Create);
      
      		PrefsClass prefsToSave= new PrefsClass();
      
      		prefsToSave.savedKey = persistentKey;

      		StreamWriter writer = new StreamWriter(file);
      		writer.Write((int)prefsToSave.savedKey);
      		writer.Close();

      		// Reloading reapplies the saved key to the map by the same path used at start.
      		Load ();
  			}
	}
	
	void Load()
  	{
  		// For Id 0, actionId 5, element id 12 and default Space, the name is SaveKey0512Space.dat.
  		if(File.Exists(Application.persistentDataPath + "/SaveKey"+Id+actionId+Element.id+Default+".dat"))
      	{
      	FileStream file = File.Open(Application.persistentDataPath + "/SaveKey"+Id+actionId+Element.id+Default+".dat", FileMode.Open);
      
      	StreamReader reader = new StreamReader(file);
      	int savedValue;
      	// A file that does not parse as an integer is ignored and the current mapping stays.
      	bool parsed = int.TryParse(reader.ReadToEnd(), out savedValue);
      	reader.Close();

      	if(parsed)
      	{
      	PrefsClass loadedPrefs = new PrefsClass();
      	loadedPrefs.savedKey = (KeyCode)savedValue;

      	persistentKey = loadedPrefs.savedKey;
      	Cmap.ReplaceElementMap(Element.id,actionId,axisContribution,persistentKey,ModifierKeyFlags.None);
      	if(!uniquebutton)
  		{
  		   	Cmap.ReplaceElementMap(Element2.id,secondActionId,axis2,persistentKey,ModifierKeyFlags.None);
  		}
      	}
      	}
  	}
	   
}
