/*
 * When a collider tagged flag enters this trigger, flips its body's vertical velocity and adds an
 * upward force of 50, bouncing it back.
 */
using System;
using UnityEngine;

[Serializable]
public class bumpFlag : MonoBehaviour
{
	public virtual void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "flag")
		{
			Rigidbody2D body = (Rigidbody2D) other.GetComponent(typeof(Rigidbody2D));
			Vector2 velocity = body.velocity;
			velocity.y = -body.velocity.y;
			body.velocity = velocity;
			body.AddForce(new Vector2(0, 50));
		}
	}
}
