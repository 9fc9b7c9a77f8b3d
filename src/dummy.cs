/*
 * Reacts to two kinds of hit. A collider named "projecteur" plays ps1 and fires "dummy2" on the
 * bot's sens Animator. A player's "ss" collider, once checkenable is active in the hierarchy,
 * fires "dummy3" and this object's "dummy" animation, hides Col, plays ps2 and removes this
 * component. The bot is prompted only if an object named "bot tuto" exists.
 */
using UnityEngine;

public class dummy : MonoBehaviour {
	public ParticleSystem ps1;
	public ParticleSystem ps2;
	bool check;
    public GameObject Col;
    public GameObject checkenable;
	void OnTriggerEnter2D (Collider2D other) {
	
		if (other.name == "projecteur")
        {
            if (GameObject.Find("bot tuto"))
            {
                GameObject.Find("bot tuto").GetComponent<Botscript>().sens.GetComponent<Animator>().SetTrigger("dummy2");
            }
            check = true;
			ps1.Play();
		}
        if (other.name == "ss" && other.GetComponentInParent<cIdentifierforplayer>() && checkenable.activeInHierarchy)
        {
            if (GameObject.Find("bot tuto"))
            {
                GameObject.Find("bot tuto").GetComponent<Botscript>().sens.GetComponent<Animator>().SetTrigger("dummy3");
            }
            GetComponent<Animator>().SetTrigger("dummy");
			Col.SetActive(false);
			ps2.Play();
        Destroy(this);
		}
	
	}
}
