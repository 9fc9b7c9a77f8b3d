using System;
using UnityEngine;

[Serializable]
public class bumpFlag : MonoBehaviour
{
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (((Component) other).gameObject.tag == "flag")
		{
			Rigidbody2D component = (Rigidbody2D) ((Component) other).GetComponent(typeof(Rigidbody2D));
			// Mirrors the flag's vertical velocity, then adds a small upward push so it bounces
			// off rather than resting on the trigger.
			float y = -component.velocity.y;
			Vector2 velocity = component.velocity;
			velocity.y = y;
			component.velocity = velocity;
			component.AddForce(new Vector2(0, 50));
		}
	}
}
