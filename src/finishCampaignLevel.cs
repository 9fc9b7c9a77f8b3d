/*
 * Ends a level when a player object enters: plays the sound, saves LevelPref as 1 in PlayerPrefs,
 * and replaces each of the objects "player" and "player2" that is found with a copy of psEnd at
 * its position. It then shows endLevel 0.5 s later.
 */
using UnityEngine;
using System.Collections;

public class finishCampaignLevel : MonoBehaviour {
	public string LevelPref;
	public GameObject endLevel;
	public GameObject psEnd;
	void OnTriggerEnter2D(Collider2D other)
	{
        if (other.GetComponent<cIdentifierforplayer>())
        {
            GetComponent<AudioSource>().Play();

            PlayerPrefs.SetInt(LevelPref, 1);
            // GameObject.Find returns null for a missing or inactive object, so a player that is
            // absent is skipped.
            GameObject p1 = GameObject.Find("player");
            GameObject p2 = GameObject.Find("player2");
            
            if (p1)
            {
                GameObject ps = Instantiate(psEnd, p1.transform.position, Quaternion.identity) as GameObject;
                ps.SetActive(true);
                ps.GetComponent<ParticleSystem>().Play();
                p1.SetActive(false);
            }
            if (p2)
            {
			GameObject ps = Instantiate(psEnd, p2.transform.position, Quaternion.identity) as GameObject;
			ps.SetActive(true);
            ps.GetComponent<ParticleSystem>().Play();
			p2.SetActive(false);
            }
            StartCoroutine(startanim());
        }
	}
	IEnumerator startanim()
	{
		yield return new WaitForSeconds(0.5f);
		endLevel.SetActive(true);
	}
}
