/*
 * Drives fade animations when a UI element gains or loses selection. The first menu button also
 * plays the menu's appear animation once per enable, since checkfirst is reset in OnDisable.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;


		public class onselectanimation : MonoBehaviour, ISelectHandler, IDeselectHandler
			
{

	public Animator anim;
	public Animator animenuTOR;
	public bool firstbuttonmenu;
	public bool checkfirst;
	public Animation animmenu;
	public string animmenustr="menuappear";
	
	
	public void OnSelect(BaseEventData eventData)
	{
		if(anim)
		{
			anim.SetTrigger("fadein");
		}
		
		if(firstbuttonmenu && !checkfirst)
		{

			if(animmenu)
			{
				animmenu.Play(animmenustr);
				checkfirst=true;
			}
			if(animenuTOR)
			{
				animenuTOR.SetTrigger("fadein");
				checkfirst=true;
			}
			
		}
	}
	public void OnDeselect(BaseEventData eventData)
	{
		StartCoroutine(desel());
	}
	
	IEnumerator desel()
	{
		if(anim)
		{
			anim.ResetTrigger("fadein");
		}
		// Waiting a frame lets the selection settle, so reselecting this object at once skips the
		// fadeout.
		yield return new WaitForEndOfFrame();
		
		if(EventSystem.current.currentSelectedGameObject!=gameObject)
		{
			if(anim)
			{
		    	anim.SetTrigger("fadeout");
			}
		}
	}

	public void OnDisable()
	{
		checkfirst=false;
	}

}
