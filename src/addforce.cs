/*
 * On enable, turns this body into a weightless trigger that moves at 4 units per second toward the
 * object named "bot tuto", re-aimed every frame, and destroys itself when it touches that object
 * while enabled.
 */
using UnityEngine;

public class addforce : MonoBehaviour {
	GameObject bot;
	void OnEnable()
	{
		GetComponent<BoxCollider2D>().isTrigger = true;
		bot = GameObject.Find("bot tuto");
		GetComponent<Rigidbody2D>().gravityScale = 0;
	}
	void Update () {
		Vector3 targetpos = bot.transform.position;
		Vector3 thisPos = this.transform.position;
		Vector3 direction = (targetpos - thisPos).normalized;

		GetComponent<Rigidbody2D>().velocity = direction*4;
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if (this.enabled && other.gameObject.name == "bot tuto")
		{
			Destroy(this.gameObject);
		}
	}
}
