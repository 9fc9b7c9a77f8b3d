/*
 * When a player object enters, fires Trigger on the sens Animator of the "bot tuto" Botscript,
 * then destroys this trigger object so it fires once.
 */
using UnityEngine;

public class launchAnim : MonoBehaviour {
	public string Trigger;
	public void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.GetComponent<cIdentifierforplayer>())
		{
			GameObject bot = GameObject.Find("bot tuto");
			bot.GetComponent<Botscript>().sens.GetComponent<Animator>().SetTrigger(Trigger);
			Destroy(this.gameObject);
		} 
	}
}
