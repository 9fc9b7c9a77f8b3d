/*
 * Swings a tentacle's local rotation toward randomly chosen directions. Each frame it lerps toward
 * the angle of dir at rate speedR. Once the rotation's z component reaches maxrotation/360, or the
 * Euler z comes within 1 degree of that angle, it lerps back toward zero and boucle picks a new
 * random dir. Start also fetches the Rigidbody2D of the enemyScript above it, and when relance is
 * set, boucle repeats itself every 0.5 to 1.5 s.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class tentacMove : MonoBehaviour
{
    private Rigidbody2D rb;
    public float speedR;
    public float maxrotation;
    private Vector2 dir;
    public bool relance;
    public tentacMove()
    {
        speedR = 1;
    }

    public virtual void Start()
    {
        rb = (Rigidbody2D)((enemyScript)GetComponentInParent(typeof(enemyScript))).gameObject.GetComponent(typeof(Rigidbody2D));
        boucle();
    }

    public virtual void Update()
    {
        float angle = Mathf.Atan2(dir.y, dir.x) * 57.29578f;
        if (transform.localRotation == Quaternion.AngleAxis(angle, Vector3.forward))
            boucle();
        if (!(Mathf.Abs(transform.localRotation.z) >= maxrotation / 360) && !(Mathf.Abs(transform.localEulerAngles.z - angle) <= 1))
        {
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.AngleAxis(angle, Vector3.forward), Time.deltaTime * speedR);
        }
        else
        {
            transform.localRotation = Quaternion.Lerp(transform.localRotation, Quaternion.AngleAxis((float)0, Vector3.forward), Time.deltaTime * speedR);
            boucle();
        }
    }

    public virtual void boucle()
    {
        dir = new Vector2(UnityEngine.Random.Range(-1f, 1f), UnityEngine.Random.Range(-1f, 1f));
        if (relance)
            StartCoroutine(check());
    }

    public virtual IEnumerator check()
    {
        yield return new WaitForSeconds(UnityEngine.Random.Range(0.5f, 1.5f));
        boucle();
    }
}
