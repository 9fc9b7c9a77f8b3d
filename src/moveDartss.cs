using System;
using UnityEngine;
[Serializable]
public class moveDartss : MonoBehaviour
{
    float r;
    Vector3 sp;
    private Vector2 goalpos;
    public float speed;
    public moveDartss() : base()
    {
    }

    public virtual void Awake()
    {
        goalpos = new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)).normalized;
        // A moveIntoCircle must sit on a parent; its maxRange is the radius the dart wanders in.
        r = ((moveIntoCircle)GetComponentInParent(typeof(moveIntoCircle))).maxRange;
    }

    public virtual void FixedUpdate()
    {
        sp = transform.parent.transform.position;
        Rigidbody2D rigidbody2D = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
        // Forces are applied only under speed 7; above 14 the speed is cut to a tenth.
        if (!(rigidbody2D.velocity.magnitude >= (float)7))
        {
            if ((sp - transform.position).magnitude <= r)
            {
                rigidbody2D.AddForce(goalpos * speed);
            }
            else
            {
                // Outside the circle a new random heading is picked and a fourfold pull toward the
                // centre is applied.
                goalpos = new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)).normalized;
                rigidbody2D.AddForce((Vector2)((sp - transform.position).normalized * speed * (float)4));
            }
        }
        if (rigidbody2D.velocity.magnitude > (float)14)
            rigidbody2D.velocity = rigidbody2D.velocity / (float)10;
        // The object removes itself once it has no children left.
        if ((int)transform.childCount == 0)
        {
            Destroy((UnityEngine.Object)gameObject);
        }
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        // Touching a "bord" trigger pushes toward the world origin, harder the farther out it is.
        if ((string)other.tag == "bord")
        {
            ((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).AddForce((Vector2)(-transform.position * (float)20));
        }
    }
}
