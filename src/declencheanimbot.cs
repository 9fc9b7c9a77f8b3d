/*
 * When an object with a Botscript enters, fires animTrigger on that object's sens Animator and
 * sets its speed to 8.
 */
using UnityEngine;

public class declencheanimbot : MonoBehaviour {
	public string animTrigger;
	void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.GetComponent<Botscript>())
		{
            other.gameObject.GetComponent<Botscript>().sens.GetComponent<Animator>().SetTrigger(animTrigger);
			other.gameObject.GetComponent<Botscript>().speed = 8;
		}
	}

}
