/*
 * Plays the assigned AudioSource whenever the UI event system selects this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UiPlaySound : MonoBehaviour , ISelectHandler
{

	public AudioSource sfx;


	public void OnSelect(BaseEventData eventData)
	{
		sfx.Play();
	}
}
