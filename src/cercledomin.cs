/*
 * On enable, animates four radial Image fills to show each player's share of all domination
 * points, with a blip sound playing throughout. The circles fill one after another, each up to the
 * running total of shares so far. The animation stops early once that total reaches 1, and
 * OnDisable zeroes every fill so the next enable starts empty.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class cercledomin : MonoBehaviour
{
	public GameObject[] circles;

	public AudioSource blip;

	public float i;

	public float dominmax;

	public virtual void OnEnable()
	{
		StartCoroutine_Auto(check());
	}

	public virtual IEnumerator check()
	{
		gamechooser m = (gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser));
		dominmax = m.DominationPointplayer1 + m.DominationPointplayer2 + m.DominationPointplayer3 + m.DominationPointplayer4;
		// Example: points 2, 1, 1, 0 give a dominmax of 4, so circle 0 fills to about 0.5, circle
		// 1 to 0.75 and circle 2 to 1.0, and circle 3 is skipped; each step adds 0.01 every 0.01
		// s.
		i = m.DominationPointplayer1 / dominmax;
		float j = 0f;
		blip.Play();
		while (j < i)
		{
			((Image) circles[0].GetComponent(typeof(Image))).fillAmount = j;
			j += 0.01f;
			yield return new WaitForSeconds(0.01f);
		}
		j = 0f;
		if (!(i >= 1))
		{
			i += m.DominationPointplayer2 / dominmax;
			while (j < i)
			{
				((Image) circles[1].GetComponent(typeof(Image))).fillAmount = j;
				j += 0.01f;
				yield return new WaitForSeconds(0.01f);
			}
			j = 0f;
			if (!(i >= 1))
			{
				i += m.DominationPointplayer3 / dominmax;
				while (j < i)
				{
					((Image) circles[2].GetComponent(typeof(Image))).fillAmount = j;
					j += 0.01f;
					yield return new WaitForSeconds(0.01f);
				}
				j = 0f;
				if (!(i >= 1))
				{
					i += m.DominationPointplayer4 / dominmax;
					while (j < i)
					{
						((Image) circles[3].GetComponent(typeof(Image))).fillAmount = j;
						j += 0.01f;
						yield return new WaitForSeconds(0.01f);
					}
					j = 0f;
				}
			}
		}
		blip.Stop();
	}

	public virtual void OnDisable()
	{
		foreach (GameObject circle in circles)
		{
			((Image) circle.GetComponent(typeof(Image))).fillAmount = 0f;
		}
	}
}
