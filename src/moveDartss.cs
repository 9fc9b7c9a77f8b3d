/*
 * Moves a dart around its parent's position, within the maxRange read at Awake from the
 * moveIntoCircle above it. Below speed 7 it pushes along a random unit direction while in range,
 * or pulls back toward the centre at four times speed and picks a new direction once outside.
 * Above 14 its velocity is cut to a tenth.
 */
using System;
using UnityEngine;
[Serializable]
public class moveDartss : MonoBehaviour
{
    float range;
    Vector3 centre;
    private Vector2 goalpos;
    public float speed;
    public moveDartss() : base()
    {
    }

    public virtual void Awake()
    {
        goalpos = new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)).normalized;
        range = ((moveIntoCircle)GetComponentInParent(typeof(moveIntoCircle))).maxRange;
    }

    public virtual void FixedUpdate()
    {
        centre = transform.parent.transform.position;
        Rigidbody2D rigidbody2D = (Rigidbody2D)GetComponent(typeof(Rigidbody2D));
        if (!(rigidbody2D.velocity.magnitude >= 7))
        {
            if ((centre - transform.position).magnitude <= range)
            {
                rigidbody2D.AddForce(goalpos * speed);
            }
            else
            {
                goalpos = new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f)).normalized;
                rigidbody2D.AddForce((centre - transform.position).normalized * speed * 4);
            }
        }
        if (rigidbody2D.velocity.magnitude > 14)
            rigidbody2D.velocity = rigidbody2D.velocity / 10;
        if (transform.childCount == 0)
        {
            Destroy(gameObject);
        }
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        // A collider tagged bord pushes the dart toward the world origin, with a force of 20 times
        // its position.
        if (other.tag == "bord")
        {
            ((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).AddForce(-transform.position * 20);
        }
    }
}
