using System;
using UnityEngine;
[Serializable]
public class look : MonoBehaviour
{
    public Transform target;
    public bool followpos;
    public bool lookatheading;
    /// <summary>
    /// Range on an int allows only -1, 0 or 1; 1 (the default) faces away from the target, -1
    /// toward it, and 0 gives a zero vector.
    /// </summary>
    [Range(-1f, 1f)]
    public int invert;
    private Rigidbody2D rigid;
    public look()
    {
        invert = 1;
    }

    public virtual void Start()
    {
        // With a parent, the rigidbody comes from the enclosing enemyScript, so that must exist up
        // the hierarchy.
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
            Vector3 vector = -(target.transform.position - transform.position) * (float)invert;
            // 57.29578 converts radians to degrees; for example a vector of (0, 1) gives 90.
            float num = Mathf.Atan2(vector.y, vector.x) * 57.29578f;
            // Lerp by deltaTime * 3 turns about 5% of the way per frame at 60 fps, easing toward
            // the angle.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.AngleAxis(num, Vector3.forward), Time.deltaTime * 3);
        }
        else if (lookatheading)
        {
            Vector2 vector2 = rigid.velocity;
            float num2 = Mathf.Atan2(vector2.y, vector2.x) * 57.29578f;
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.AngleAxis(num2, Vector3.forward), Time.deltaTime * 3);
        }
        else
        {
            int num3 = default(int);
            Quaternion rotation = transform.rotation;
            float result;
            // Setting the raw quaternion z to 0 leaves a non-normalised quaternion, not a zero
            // Euler angle.
            rotation.z = (result = num3);
            Quaternion quaternion;
            transform.rotation = quaternion = rotation;
        }
    }
}
