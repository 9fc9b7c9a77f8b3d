/*
 * Reacts to its particles hitting objects on layer 23 by knocking back and vibrating the
 * movingplayer above the hit object, playing a throttled flesh sound, spawning an effect, and
 * changing the hit sprite's colour. The SpriteRenderer colour acts as a state: white turns red
 * with blood, light blue turns white, and grey turns red after a child blood effect plays. White
 * and grey hits add one to deathcount.
 */
using System;
using System.Collections;
using UnityEngine;
[Serializable]
public class particleDamageScript : MonoBehaviour
{
    public AudioSource swordFxflesh;
    public AudioSource swordFxcol;
    public bool coolaudio;
    public GameObject shards;
    private GameObject pp;
    public GameObject explosion2;
    public Material sprite;
    public particleDamageScript() : base()
    {
    }

    public virtual void Start()
    {
        // Replaces the inspector value with the Resources asset named sprites; this material goes
        // to every sprite the script recolours.
        sprite = (Material)Resources.Load("sprites");
    }

    public virtual void OnParticleCollision(GameObject other)
    {
        if (other.gameObject.layer == 23)
        {
            // Pushes the player away from this object with a force of 200 along the line between
            // them.
            if (other.GetComponentInParent(typeof(movingplayer)))
            {
                ((movingplayer)other.GetComponentInParent(typeof(movingplayer))).vibre(0.2f);
                ((Rigidbody2D)((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject.GetComponent(typeof(Rigidbody2D))).AddForce((((movingplayer)other.GetComponentInParent(typeof(movingplayer))).gameObject.transform.position - transform.position).normalized * 200);
            }
            // coolaudio blocks the sound for one second until resetaudio clears it; the sound also
            // stays silent while swordFxcol is playing.
            if (!swordFxcol.isPlaying && !coolaudio)
            {
                swordFxflesh.Play();
                coolaudio = true;
                StartCoroutine(resetaudio());
            }
            if (other.GetComponent(typeof(SpriteRenderer)))
            {
                // A light blue sprite (0.26, 0.5, 1) spawns shards and any other colour spawns
                // explosion2, at the hit object's position.
                if (((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color != new Color(0.26f, 0.5f, 1, 1))
                    pp = (GameObject)Instantiate((UnityEngine.Object)explosion2, other.transform.position, Quaternion.identity);
                else
                    pp = (GameObject)Instantiate((UnityEngine.Object)shards, other.transform.position, Quaternion.identity);
                // The spawned copy is detached, activated and played explicitly, so it plays on
                // its own at the hit point.
                pp.transform.parent = null;
                pp.SetActive(true);
                ((ParticleSystem)pp.GetComponent(typeof(ParticleSystem))).Play();
                // White means not yet hit: a copy of the player's bloodspit is parented to the hit
                // object and stored in its bx, deathcount rises by one, the sprite turns red with
                // the shared material, and bx is enabled.
                if (((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color == new Color(1, 1, 1, 1))
                {
                    GameObject bloodPrefab = ((movingplayer)other.GetComponentInParent(typeof(movingplayer))).bloodspit.gameObject;
                    GameObject bloodEffect = (GameObject)Instantiate(bloodPrefab, other.gameObject.transform.position, Quaternion.identity);
                    ((bx)other.GetComponent(typeof(bx))).ps = bloodEffect;
                    bloodEffect.transform.parent = other.gameObject.transform;
                    ((ParticleSystem)bloodEffect.GetComponent(typeof(ParticleSystem))).Play();
                    ((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount = ((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount + 1;
                    ((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).color = new Color(0.9f, 0, 0, 1);
                    ((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).material = sprite;
                    ((bx)other.GetComponent(typeof(bx))).enabled = true;
                }
                // This check comes after the white branch, so a light blue sprite only turns white
                // on this hit and needs another hit to turn red.
                if (((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color == new Color(0.26f, 0.5f, 1, 1))
                {
                    ((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).color = new Color(1, 1, 1, 1);
                    ((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).material = sprite;
                }
                // A grey sprite counts a death, plays the particle system on the first child with
                // a blood component, then turns red.
                if (((SpriteRenderer)other.gameObject.GetComponent(typeof(SpriteRenderer))).color == new Color(0.8f, 0.8f, 0.8f, 1))
                {
                    ((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount = ((movingplayer)other.gameObject.GetComponentInParent(typeof(movingplayer))).deathcount + 1;
                    int childCount = other.transform.childCount;
                    for (int i = 0; i < childCount; i++)
                    {
                        if ((blood)other.transform.GetChild(i).GetComponent(typeof(blood)))
                        {
                            ((ParticleSystem)other.transform.GetChild(i).GetComponent(typeof(ParticleSystem))).Play();
                            break;
                        }
                    }
                    ((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).color = new Color(0.9f, 0, 0, 1);
                    ((SpriteRenderer)other.GetComponent(typeof(SpriteRenderer))).material = sprite;
                }
            }
        }
    }

    public virtual IEnumerator resetaudio()
    {
        yield return new WaitForSeconds(1);
        coolaudio = false;
    }
}
