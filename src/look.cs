/*
 * Each frame, rotates the object toward or away from a target, along the heading of a rigidbody's
 * velocity, or back toward level, and can copy that rigidbody's position. The rigidbody comes from
 * the parent enemyScript when the object has a parent, and from the object itself otherwise.
 */
using System;
using UnityEngine;
[Serializable]
public class look : MonoBehaviour
{
    public Transform target;
    public bool followpos;
    public bool lookatheading;
    [Range(-1f, 1f)]
    public int invert;
    private Rigidbody2D rigid;
    public look()
    {
        invert = 1;
    }

    public virtual void Start()
    {
        if ((bool)transform.parent)
            rigid = (Rigidbody2D)((enemyScript)GetComponentInParent(typeof(enemyScript))).GetComponent(typeof(Rigidbody2D));
        else
            rigid = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
    }

    public virtual void Update()
    {
        if (followpos)
            ((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).position = rigid.position;
        if ((bool)target)
        {
            // With invert at 1 the vector points from the target to this object, and at -1 it
            // points toward the target; 57.29578 converts radians to degrees for AngleAxis, and
            // the lerp turns at three times deltaTime.
            Vector3 direction = -(target.transform.position - transform.position) * invert;
            float angle = Mathf.Atan2(direction.y, direction.x) * 57.29578f;
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.AngleAxis(angle, Vector3.forward), Time.deltaTime * 3);
        }
        else if (lookatheading)
        {
            Vector2 velocity = rigid.velocity;
            float headingAngle = Mathf.Atan2(velocity.y, velocity.x) * 57.29578f;
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.AngleAxis(headingAngle, Vector3.forward), Time.deltaTime * 3);
        }
        else
        {
            Quaternion rotation = transform.rotation;
            rotation.z = 0;
            transform.rotation = rotation;
        }
    }
}
