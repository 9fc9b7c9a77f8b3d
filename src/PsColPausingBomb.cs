using System;
using UnityEngine;

/// <summary>
/// Spawns a mark prefab at each particle hit on a wall, ground or roof, or on anything in layer 28.
/// </summary>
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
		// Layer 28 counts whatever its tag is. Layer 0 needs one of the three tags.
		if (other.layer == 0 || other.layer == 28)
			if (other.tag == "Wall" || other.tag == "Ground" || other.tag == "Roof" || other.layer == 28)
			{
				int safeCollisionEventSize = ((UnityEngine.Component)this).GetComponent<ParticleSystem>().GetSafeCollisionEventSize();
				// The buffer only ever grows and is reused across hits. Sizing it to the safe size
				// keeps GetCollisionEvents from dropping events.
				if (((System.Array)collisionEvents).Length < safeCollisionEventSize)
					collisionEvents = new ParticleCollisionEvent[safeCollisionEventSize];
				int eventCount = ((UnityEngine.Component)this).GetComponent<ParticleSystem>().GetCollisionEvents(other, this.collisionEvents);
				for (int item = 0; item < eventCount; item++)
				{
					Vector3 intersection = this.collisionEvents[item].intersection;
					Vector3 normal = this.collisionEvents[item].normal;
					// Normal angle in degrees (57.29578 = 180/π). A normal of (0,1) gives 90, so
					// the mark turns about Z to face away from the surface.
					float num = Mathf.Atan2(normal.y, normal.x) * 57.29578f;
					Quaternion quaternion = Quaternion.AngleAxis(num, Vector3.forward);
					GameObject gameObject = (GameObject)(object)UnityEngine.Object.Instantiate((UnityEngine.Object)prefab, intersection, quaternion);
					// Parenting the mark to the hit object makes it move with that object.
					gameObject.transform.SetParent(other.transform);
					// The random z between -11 and -10 gives overlapping marks different depths.
					gameObject.transform.position = gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, (float)UnityEngine.Random.Range(-10f, -11f));
					gameObject.SetActive(true);
				}
			}
	}

	public virtual void Main()
	{
	}
}
