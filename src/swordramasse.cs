/*
 * Manages a dropped weapon. Unless ontable is set, it may settle after 0.5 s, and after 40 s more
 * it shrinks and is destroyed. Once allowed, the first collision starts a loop that samples the
 * position every 0.1 s; when the movement stays under 0.02 on both axes, the loop makes the body
 * kinematic and destroys the listed colliders.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class swordramasse : MonoBehaviour
{
    public bool staring;

    public bool recup;

    public bool ontable;

    public bool atter;

    private bool canstop;

    public int weapon;

    public BoxCollider2D[] colliderstodisable;

    public CircleCollider2D[] colliderstodisable2;

    public swordramasse()
    {
    }

    public virtual IEnumerator Start()
    {
        staring = true;
        if (!ontable)
        {
            // Only objects named exactly lance(Clone) get extra drag.
            if (gameObject.name == "lance(Clone)")
            {
                ((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).drag = 1f;
            }
            yield return new WaitForSeconds(0.5f);
            canstop = true;
            yield return new WaitForSeconds(40f);
            // The countdown destroys the object 0.5 s later, about when the ten 0.05 s shrink
            // steps end; each step takes i × 0.02 off the scale, 0.9 in all.
            StartCoroutine(destroycountdown());
            for (int i = 0; i < 10; i++)
            {
                transform.localScale = transform.localScale - new Vector3(i, i, 0f) * 0.02f;
                yield return new WaitForSeconds(0.05f);
            }
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual IEnumerator destroycountdown()
    {
        yield return new WaitForSeconds(0.5f);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual IEnumerator OnCollisionEnter2D()
    {
        if (canstop)
        {
            // Cleared at once so later collisions do not start another sampling loop.
            canstop = false;
            // The loop keeps sampling while a Rigidbody2D is attached, so a later still sample
            // repeats the steps, and the null checks skip colliders already destroyed. For
            // example, moving 0.01 in x and 0.015 in y over 0.1 s counts as still.
            while (GetComponent(typeof(Rigidbody2D)))
            {
                Vector3 pos1 = transform.position;
                yield return new WaitForSeconds(0.1f);
                Vector3 pos2 = transform.position;
                if (!(Mathf.Abs(pos1.x - pos2.x) >= 0.02f) && !(Mathf.Abs(pos1.y - pos2.y) >= 0.02f))
                {
                    if (GetComponent(typeof(Rigidbody2D)))
                    {
                        ((Rigidbody2D)GetComponent(typeof(Rigidbody2D))).isKinematic = true;
                    }
                    int i = 0;
                    BoxCollider2D[] boxColliders = colliderstodisable;
                    for (int length = boxColliders.Length; i < length; i++)
                    {
                        if (boxColliders[i])
                        {
                            UnityEngine.Object.Destroy(boxColliders[i]);
                        }
                    }
                    CircleCollider2D[] circleColliders = colliderstodisable2;
                    for (int j = 0; j < circleColliders.Length; j++)
                    {
                        if (circleColliders[j])
                        {
                            UnityEngine.Object.Destroy(circleColliders[j]);
                        }
                    }
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
