/*
 * When an object carrying cIdentifierforplayer enters, Object is turned off if deActivate is set
 * and turned on otherwise; nothing happens when no Object is set.
 */
using UnityEngine;

public class activateOnTrigger : MonoBehaviour {
	public GameObject Object;
	public bool deActivate;

	public void OnTriggerEnter2D(Collider2D other)
	{
        if (Object && other.gameObject.GetComponent<cIdentifierforplayer>())
		{
			if (deActivate)
			{
				Object.SetActive(false);
			}
			else
			{
				Object.SetActive(true);
			}
		}
	}
}
