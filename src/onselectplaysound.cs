/*
 * Plays the sound each time its UI element is selected.
 */
using UnityEngine;
using UnityEngine.EventSystems;

			public class onselectplaysound : MonoBehaviour, ISelectHandler
				
{

	public AudioSource sfx;
		
	

	public void OnSelect(BaseEventData eventData)
	{
		sfx.Play();
	}
}
