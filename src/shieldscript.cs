/*
 * Checks each frame how many shield pieces are still active. Fewer than 36 sets ramasse, more than
 * 15 keeps the shield up, and 15 or fewer bursts a pscube effect at each remaining piece and
 * deactivates the shield. A set ramassage flag reactivates the pieces cached in Awake and is then
 * cleared, while stopparad keeps parad off.
 */
using System;
using System.Runtime.CompilerServices;
using Boo.Lang.Runtime;
using UnityEngine;

[Serializable]
public class shieldscript : MonoBehaviour
{
    public bool parad;

    public bool ramasse;

    public bool ramassage;

    public Component[] parts;

    public GameObject pscube;

    public bool stopparad;

    [HideInInspector]
    public GameObject playerparent;

    public shieldscript()
    {
    }

    public virtual void Update()
    {
        if (stopparad)
        {
            parad = false;
        }
        // A pickup reactivates every piece cached in Awake, including ones that were turned off.
        if (ramassage)
        {
            int i = 0;
            Component[] cachedParts = parts;
            for (int length = cachedParts.Length; i < length; i++)
            {
                ((shieldpartscript)cachedParts[i]).gameObject.SetActive(true);
            }
            ramassage = false;
        }
        // Counts only active pieces, since this lookup skips inactive children; e.g. 20 active
        // pieces give ramasse true and the shield stays.
        Component[] componentsInChildren = GetComponentsInChildren(typeof(shieldpartscript));
        if (componentsInChildren.Length < 36)
        {
            ramasse = true;
        }
        else
        {
            ramasse = false;
        }
        if (componentsInChildren.Length > 15)
        {
            gameObject.SetActive(true);
            return;
        }
        int j = 0;
        Component[] remainingParts = componentsInChildren;
        for (int length2 = remainingParts.Length; j < length2; j++)
        {
            GameObject newps = (GameObject)Instantiate(pscube, ((shieldpartscript)remainingParts[j]).transform.position, Quaternion.identity);
            newps.SetActive(true);
            // Detached so the burst survives the shield being deactivated below.
            newps.transform.parent = null;
            ((ParticleSystem)newps.GetComponent(typeof(ParticleSystem))).Play();
        }
        gameObject.SetActive(false);
    }

    public virtual void Awake()
    {
        // shieldpartscript reads this owner when it reflects a bullet.
        playerparent = ((movingplayer)GetComponentInParent(typeof(movingplayer))).gameObject;
        // Pieces are cached only here, so ramassage can restore only the pieces present at Awake.
        parts = GetComponentsInChildren(typeof(shieldpartscript));
    }

    public virtual void OnDestroy()
    {
        int i = 0;
        Component[] cachedParts = parts;
        for (int length = cachedParts.Length; i < length; i++)
        {
            // Only the BoxCollider2D of each cached piece is removed, not the piece itself.
            UnityEngine.Object.Destroy(((shieldpartscript)cachedParts[i]).gameObject.GetComponent(typeof(BoxCollider2D)));
        }
    }

    public virtual void Main()
    {
    }
}
