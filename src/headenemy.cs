/*
 * Works as a head trigger on an enemy: when a collider carrying footcollision enters, the enemy's
 * lasthit becomes that player's object and its health drops by healthminus, which is 1 by default.
 */
using System;
using UnityEngine;
[Serializable]
public class headenemy : MonoBehaviour
{
    public int healthminus;
    public headenemy()
    {
        healthminus = 1;
    }

    public virtual void OnTriggerEnter2D(Collider2D other)
    {
        if ((bool)other.GetComponent(typeof(footcollision)))
        {
            ((enemyScript)GetComponentInParent(typeof(enemyScript))).lasthit = ((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject;
            ((enemyScript)GetComponentInParent(typeof(enemyScript))).health = ((enemyScript)GetComponentInParent(typeof(enemyScript))).health - healthminus;
        }
    }
}
