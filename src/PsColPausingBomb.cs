/*
 * On each particle collision with a wall, ground, roof or layer-28 object, this spawns a copy of
 * prefab at every contact point, turned to match the surface normal and parented to the hit
 * object. The event buffer made in Start is grown to the size the particle system asks for before
 * events are read, so Start must run before the first collision.
 */
using System;
using UnityEngine;

[Serializable]
public class PsColPausingBomb : UnityEngine.MonoBehaviour
{
	public UnityEngine.GameObject prefab;

	private UnityEngine.ParticleCollisionEvent[] collisionEvents;

	public PsColPausingBomb()
	{
	}

	public virtual void Start()
	{
		collisionEvents = new ParticleCollisionEvent[1];
	}

	public virtual void OnParticleCollision(UnityEngine.GameObject other)
	{
		// Layer-28 objects pass whatever their tag, while layer-0 objects need the Wall, Ground or
		// Roof tag.
		if (other.layer == 0 || other.layer == 28)
			if (other.tag == "Wall" || other.tag == "Ground" || other.tag == "Roof" || other.layer == 28)
			{
				int safeCollisionEventSize = GetComponent<ParticleSystem>().GetSafeCollisionEventSize();
				if (collisionEvents.Length < safeCollisionEventSize)
					collisionEvents = new ParticleCollisionEvent[safeCollisionEventSize];
				int eventCount = GetComponent<ParticleSystem>().GetCollisionEvents(other, this.collisionEvents);
				for (int eventIndex = 0; eventIndex < eventCount; eventIndex++)
				{
					Vector3 intersection = this.collisionEvents[eventIndex].intersection;
					Vector3 normal = this.collisionEvents[eventIndex].normal;
					// 57.29578 turns radians into degrees, so an upward normal (0,1) gives 90.
					float angle = Mathf.Atan2(normal.y, normal.x) * 57.29578f;
					Quaternion quaternion = Quaternion.AngleAxis(angle, Vector3.forward);
					GameObject mark = (GameObject)UnityEngine.Object.Instantiate(prefab, intersection, quaternion);
					mark.transform.SetParent(other.transform);
					// x and y stay at the contact point, and z gets a random value between -11 and
					// -10.
					mark.transform.position = mark.transform.position = new Vector3(mark.transform.position.x, mark.transform.position.y, UnityEngine.Random.Range(-10f, -11f));
					mark.SetActive(true);
				}
			}
	}

	public virtual void Main()
	{
	}
}
