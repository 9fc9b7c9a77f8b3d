/*
 * Handles one shield piece, which reacts only while the parent shieldscript has parad set. A layer
 * 24 bullet is reflected toward its firing point or removed, depending on a per-mode preference.
 * An enemyDamageZone whose check is false, a thrown enemy sword or an attacking sword owner also
 * spends the piece, and the attacking owner is pushed away. Each spent hit spawns a copy of ps as
 * a burst and deactivates the piece, which shieldscript counts and can reactivate.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class shieldpartscript : MonoBehaviour
{
    public bool hammerparadtype;

    public bool parad;

    public GameObject ps;

    public GameObject psnew;

    private float speed;

    private gamechooser master;

    private GameObject playerparent;

    public shieldpartscript()
    {
        // Knockback multiplier; the push vector is not normalised, so the push grows with
        // distance.
        speed = 250f;
    }

    public virtual void Start()
    {
        master = (gamechooser)GameObject.Find("mastergame").GetComponent(typeof(gamechooser));
    }

    public virtual IEnumerator OnTriggerEnter2D(Collider2D other)
    {
        if (((shieldscript)GetComponentInParent(typeof(shieldscript))).parad)
        {
            if (other.gameObject.layer == 24)
            {
                if ((bool)other.gameObject.GetComponent(typeof(bullet)))
                {
                    psnew = (GameObject)Instantiate(ps, transform.position, Quaternion.identity);
                    psnew.SetActive(true);
                    ((ParticleSystem)psnew.GetComponent(typeof(ParticleSystem))).Play();
                    // The bullet may be gone after this wait, hence the existence check next.
                    yield return new WaitForEndOfFrame();
                    if ((bool)other)
                    {
                        if (other.gameObject.name != "dashk")
                        {
                            // The key is shieldreflect plus the game mode, e.g.
                            // shieldreflectfight; only a stored 1 enables reflection.
                            if (PlayerPrefs.GetInt(RuntimeServices.op_Addition("shieldreflect", master.gametype)) == 1)
                            {
                                playerparent = ((shieldscript)GetComponentInParent(typeof(shieldscript))).playerparent;
                                ((Rigidbody2D)other.GetComponent(typeof(Rigidbody2D))).velocity = new Vector2(0f, 0f);
                                // Velocity is zeroed so the new force alone sets the path: the
                                // unit vector from the bullet back to its initpos, times
                                // bulletspeed.
                                Vector2 direction = (((bullet)other.GetComponent(typeof(bullet))).initpos - other.transform.position).normalized;
                                ((Rigidbody2D)other.GetComponent(typeof(Rigidbody2D))).AddForce(direction * ((bullet)other.GetComponent(typeof(bullet))).bulletspeed);
                                // From here the bullet carries the shield's tag and owner.
                                other.gameObject.tag = gameObject.tag;
                                ((bullet)other.GetComponentInParent(typeof(bullet))).playerparent = playerparent;
                                // Converts radians to degrees; subtracting 90 aligns the sprite's
                                // up axis with the flight, so direction (0,1) gives 90 − 90 = 0.
                                float angle = (float)Math.Atan2(direction.y, direction.x) * 57.29578f;
                                other.transform.rotation = Quaternion.AngleAxis(angle - 90f, Vector3.forward);
                            }
                            else
                            {
                                UnityEngine.Object.Destroy(other.gameObject);
                            }
                        }
                        else
                        {
                            other.gameObject.SetActive(false);
                        }
                    }
                    // The piece is spent whether the bullet was reflected, destroyed, deactivated
                    // or already gone.
                    gameObject.SetActive(false);
                }
                else if ((bool)other.gameObject.GetComponent(typeof(enemyDamageZone)))
                {
                    // A zone with check set leaves the piece untouched.
                    if (!((enemyDamageZone)other.gameObject.GetComponent(typeof(enemyDamageZone))).check)
                    {
                        psnew = (GameObject)Instantiate(ps, transform.position, Quaternion.identity);
                        psnew.SetActive(true);
                        ((ParticleSystem)psnew.GetComponent(typeof(ParticleSystem))).Play();
                        gameObject.SetActive(false);
                    }
                }
                else if ((bool)other.gameObject.GetComponentInParent(typeof(swordscript)) && ((swordscript)other.gameObject.GetComponentInParent(typeof(swordscript))).gameObject.tag != gameObject.tag)
                {
                    ((swordscript)other.GetComponentInParent(typeof(swordscript))).stunt = true;
                    // Any sword with another tag is stunned; a thrown one is also stopped and
                    // flagged as hitting level geometry.
                    if (((swordscript)other.GetComponentInParent(typeof(swordscript))).throwing)
                    {
                        ((Rigidbody2D)other.GetComponentInParent(typeof(Rigidbody2D))).velocity = new Vector3(0f, 0f, 0f);
                        ((swordtestingcolliders)((swordscript)other.gameObject.GetComponentInParent(typeof(swordscript))).gameObject.GetComponentInChildren(typeof(swordtestingcolliders))).collidingwithlevel = true;
                        psnew = (GameObject)Instantiate(ps, transform.position, Quaternion.identity);
                        psnew.SetActive(true);
                        ((ParticleSystem)psnew.GetComponent(typeof(ParticleSystem))).Play();
                        gameObject.SetActive(false);
                    }
                    // This can follow the thrown case in the same hit. The push is attacker
                    // position minus shield owner position, times speed, so owners 2 units apart
                    // give a force of 500.
                    if ((bool)other.GetComponentInParent(typeof(movingplayer)) && ((movingplayer)other.GetComponentInParent(typeof(movingplayer))).attackstate)
                    {
                        psnew = (GameObject)Instantiate(ps, transform.position, Quaternion.identity);
                        ((Rigidbody2D)((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).gameObject.GetComponent(typeof(Rigidbody2D))).AddForce((((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).transform.position - ((movingplayer)GetComponentInParent(typeof(movingplayer))).transform.position) * speed);
                        psnew.SetActive(true);
                        ((ParticleSystem)psnew.GetComponent(typeof(ParticleSystem))).Play();
                        gameObject.SetActive(false);
                    }
                }
            }
            // Layer 31 contacts are handled whenever parad is set, separately from the layer 24
            // branches.
            if ((bool)other && other.gameObject.layer == 31)
            {
                psnew = (GameObject)Instantiate(ps, transform.position, Quaternion.identity);
                psnew.SetActive(true);
                ((ParticleSystem)psnew.GetComponent(typeof(ParticleSystem))).Play();
                // The piece stays 0.2 s after its burst, and a hammerparadtype piece stays active
                // after that.
                yield return new WaitForSeconds(0.2f);
                if (!hammerparadtype)
                {
                    gameObject.SetActive(false);
                }
            }
        }
    }

    public virtual void Main()
    {
    }
}
