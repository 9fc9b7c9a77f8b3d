/*
 * Drives a dropped shield pickup. In fight mode, a layer 15 collider that touches it gets a
 * particle effect attached and its movingplayer's shieldy.ramassage set, which shieldscript uses
 * to restore its pieces, and the pickup is destroyed. Unless ontable is set, Start lets the pickup
 * fall, freezes it and removes it after about 18.5 seconds.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class shieldramasse : MonoBehaviour
{
    public bool started;

    public bool ontable;

    public shieldramasse()
    {
    }

    public virtual IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        GameObject newpsob = default(GameObject);
        if (((gamechooser)GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).gametype == "fight")
        {
            if (other && other.gameObject.layer == 15)
            {
                // The prefab is loaded by the string form of the touching object's materialscript
                // and placed at the second Collider2D found in its children, 5 units lower on z.
                newpsob = (GameObject)Instantiate(Resources.Load(RuntimeServices.op_Addition(string.Empty, other.GetComponentInChildren(typeof(materialscript)))), new Vector3(other.GetComponentsInChildren(typeof(Collider2D))[1].transform.position[0], other.GetComponentsInChildren(typeof(Collider2D))[1].transform.position[1], other.GetComponentsInChildren(typeof(Collider2D))[1].transform.position[2] - 5f), Quaternion.identity);
                newpsob.gameObject.transform.localEulerAngles = new Vector3(0f, 0f, -90f);
                newpsob.SetActive(true);
                newpsob.transform.localScale = transform.localScale - new Vector3(0.5f, 0.5f, 0f);
                newpsob.transform.parent = other.transform;
                ((ParticleSystem)newpsob.GetComponent(typeof(ParticleSystem))).Play();
                // Destroy takes effect later in the frame, so the lines after it still run.
                UnityEngine.Object.Destroy(gameObject);
                if (other)
                {
                    ((movingplayer)other.GetComponent(typeof(movingplayer))).shieldy.ramassage = true;
                }
            }
        }
        yield return null;
    }

    public virtual IEnumerator Start()
    {
        started = true;
        if (!ontable)
        {
            ((Rigidbody2D)this.GetComponent(typeof(Rigidbody2D))).sleepMode = RigidbodySleepMode2D.NeverSleep;
            yield return new WaitForSeconds(1f);
            ((Rigidbody2D)this.GetComponent(typeof(Rigidbody2D))).gravityScale = 1f;
            yield return new WaitForSeconds(2f);
            ((Rigidbody2D)this.GetComponent(typeof(Rigidbody2D))).isKinematic = true;
            ((CircleCollider2D)GetComponent(typeof(CircleCollider2D))).enabled = false;
            yield return new WaitForSeconds(15f);
            // Each step subtracts i × 0.02, so the ten steps remove 0.9 in total; a scale of 1
            // ends at 0.1.
            for (int i = 0; i < 10; i++)
            {
                transform.localScale = transform.localScale - new Vector3(i, i, 0f) * 0.02f;
                yield return new WaitForSeconds(0.05f);
            }
            UnityEngine.Object.Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
