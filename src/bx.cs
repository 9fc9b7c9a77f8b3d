/*
 * Restores one body piece after a delay. On enable it finds the game mode and its parent
 * movingplayer, and in campaign mode it runs only if the regen1 preference is 1. The regen
 * coroutine waits the parent's timeregen seconds, resets a piece tinted exactly 0.9,0,0 to
 * 0.8,0.8,0.8 with the loaded material, lowers the parent's deathcount and stops its particles,
 * then disables the component.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

[Serializable]
public class bx : MonoBehaviour
{
    public float t;

    public GameObject ps;

    public Material mmd;

    private movingplayer mparent;

    private gamechooser master;

    public bx()
    {
    }

    public virtual void Start()
    {
        // Loaded once here; regen applies it only after its wait.
        mmd = (Material)Resources.Load("carremetal");
    }

    public virtual void OnEnable()
    {
        master = (gamechooser)GameObject.Find("mastergame").GetComponent(typeof(gamechooser));
        mparent = (movingplayer)GetComponentInParent(typeof(movingplayer));
        if (master.gametype == "campaign")
        {
            if (PlayerPrefs.GetInt("regen1") == 1)
            {
                StartCoroutine(regen());
            }
            else
            {
                enabled = false;
            }
        }
        else
        {
            StartCoroutine(regen());
        }
    }

    public virtual void check()
    {
        int childCount = transform.childCount;
        if (childCount > 0)
        {
            for (int i = 0; i < childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (child.GetComponent(typeof(blood)) && child.GetComponent(typeof(ParticleSystem)))
                {
                    ((ParticleSystem)child.GetComponent(typeof(ParticleSystem))).Stop();
                }
            }
        }
    }

    public virtual System.Collections.IEnumerator regen()
    {
        if ((bool)mparent)
        {
            t = mparent.timeregen;
            yield return new WaitForSeconds(t);
            // The colour must match exactly; a piece with any other tint is left as it is and
            // deathcount is not changed.
            if (((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color == new Color(0.9f, 0f, 0f, 1f))
            {
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).color = new Color(0.8f, 0.8f, 0.8f, 1f);
                ((SpriteRenderer)GetComponent(typeof(SpriteRenderer))).material = mmd;
                if ((bool)mparent)
                {
                    mparent.deathcount--;
                }
                if ((bool)ps)
                {
                    ((ParticleSystem)ps.GetComponent(typeof(ParticleSystem))).Stop();
                }
            }
            check();
        }
        // Disabling at the end means the next enable runs OnEnable again and starts a fresh timer.
        enabled = false;
    }

    public virtual void Main()
    {
    }
}
