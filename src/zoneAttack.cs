/*
 * An enemy's attack zone. Awake turns its CircleCollider2D off, and OnEnable starts pop, which
 * after 0.2 s sets started and turns the collider back on. From then on, a trigger entry by an
 * opposing movingplayer does four things: it aims lookGo, may slow the enemy, plays ps, and sets
 * the parent enemyScript's target to the collider that entered.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class zoneAttack : MonoBehaviour
{
    public GameObject lookGo;
    public ParticleSystem ps;
    private bool started;
    public zoneAttack() : base()
    {
    }

    public virtual void Awake()
    {
        ((Behaviour)GetComponent(typeof(CircleCollider2D))).enabled = false;
    }

    public virtual void OnEnable()
    {
        StartCoroutine(pop());
    }

    public virtual IEnumerator pop()
    {
        yield return new WaitForSeconds(0.2f);
        started = true;
        ((Behaviour)GetComponent(typeof(CircleCollider2D))).enabled = true;
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        // The collider's parent must carry movingplayer with a tag different from this zone's; a
        // collider without a parent throws.
        if (started && (bool)other.transform.parent.gameObject.GetComponent(typeof(movingplayer)) && ((movingplayer)other.transform.parent.gameObject.GetComponent(typeof(movingplayer))).gameObject.tag != tag)
        {
            // lookGo is optional; when it has a look component, that component is enabled and
            // aimed at the collider that entered.
            if ((bool)lookGo && (bool)lookGo.GetComponent(typeof(look)))
            {
                ((Behaviour)lookGo.GetComponent(typeof(look))).enabled = true;
                ((look)lookGo.GetComponent(typeof(look))).target = other.transform;
            }
            // The "slowingenemies" preference set to 1 also slows the enemy for 0.5 and plays its
            // slow effect.
            if (PlayerPrefs.GetInt("slowingenemies") == 1)
            {
                ((enemyScript)GetComponentInParent(typeof(enemyScript))).freeze = 0.5f;
                ((enemyScript)GetComponentInParent(typeof(enemyScript))).slowps.Play();
            }
            // ps is optional and plays only when assigned.
            if ((bool)ps)
                ps.Play();
            ((enemyScript)GetComponentInParent(typeof(enemyScript))).target = other.transform;
        }
    }
}
