/*
 * One second after the object starts, sets its Rigidbody2D velocity to zero, which stops whatever
 * motion it was given.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class yieldforsetvelocity : MonoBehaviour
{
    public yieldforsetvelocity() : base()
    {
    }

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1);
        ((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).velocity = new Vector3(0, 0, 0);
    }
}
