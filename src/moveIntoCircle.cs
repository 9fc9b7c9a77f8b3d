/*
 * Holds maxRange, which moveDartss reads, and draws it in the editor as a half-transparent blue
 * wire sphere when the object is selected.
 */
using System;
using UnityEngine;
[Serializable]
public class moveIntoCircle : MonoBehaviour
{
    public float maxRange;
    public moveIntoCircle() : base()
    {
    }

    public virtual void OnDrawGizmosSelected()
    {
        Gizmos.color = new Color((float)0, (float)0, (float)1, (float)0.5);
        Gizmos.DrawWireSphere(transform.position, maxRange);
    }
}
