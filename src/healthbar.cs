/*
 * Shows a player's damage, read from movingplayer.deathcount (c) against deathcountmax, as a
 * slider with triangle and rectangle markers, and only in scene 1. check repeats every 0.2 s
 * through boucle while the object is active. When the player is gone or another scene is loaded,
 * it deactivates itself, which ends the polling until OnEnable runs again.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class healthbar : MonoBehaviour
{
	public int c;

	public GameObject player;

	public GameObject bltriangle;

	public GameObject filrect;

	public GameObject frectangle;

	public bool wonround;

	public bool ralentitrigger;

	public int deathmax;

	public GameObject slowobj;

	/// <summary>
	/// frectangle is hidden before the first check. The fighter reads its health in its Start, after
	/// this, so check takes deathmax again at each poll.
	/// </summary>
	public virtual void OnEnable()
	{
		frectangle.SetActive(false);
		check();
		if (player)
		{
			deathmax = ((movingplayer) player.GetComponent(typeof(movingplayer))).deathcountmax;
			((Slider) filrect.GetComponent(typeof(Slider))).maxValue = (float)(deathmax - 3) * 1.22f;
		}
	}

	public virtual void check()
	{
		// Scene index 1 is the only scene where the bar is shown.
		if (Application.loadedLevel == 1)
		{
			if (player != null)
			{
				gameObject.SetActive(true);
				c = ((movingplayer) player.GetComponent(typeof(movingplayer))).deathcount;
				deathmax = ((movingplayer) player.GetComponent(typeof(movingplayer))).deathcountmax;
				((Slider) filrect.GetComponent(typeof(Slider))).maxValue = (float)(deathmax - 3) * 1.22f;
				if (c > 0)
				{
					// The shared damage flag turns true once c passes 3.
					if (c > 3)
					{
						((gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).damage = true;
					}
					else
					{
						((gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser))).damage = false;
					}
					bltriangle.SetActive(true);
					if (c > 1)
					{
						// Example with deathmax 10: c from 2 to 7 shows the value c; c = 8 shows
						// 7, overwritten by the next branch; c = 9 or 10 shows 7 and also the
						// rectangle. A c of 1 shows only the triangle.
						if (c <= deathmax - 2)
						{
							filrect.transform.parent.gameObject.SetActive(true);
							((Slider) filrect.GetComponent(typeof(Slider))).value = (float)c;
						}
						if (c == deathmax - 2)
						{
							((Slider) filrect.GetComponent(typeof(Slider))).value = (float)(deathmax - 3);
							filrect.transform.parent.gameObject.SetActive(true);
						}
						if (c == deathmax - 1 || c == deathmax)
						{
							frectangle.SetActive(true);
							filrect.transform.parent.gameObject.SetActive(true);
							((Slider) filrect.GetComponent(typeof(Slider))).value = (float)(deathmax - 3);
						}
						else
						{
							frectangle.SetActive(false);
						}
					}
				}
				if (c < deathmax - 3)
				{
					frectangle.SetActive(false);
				}
				// At zero or below, the slider and both markers are hidden.
				if (c < 1)
				{
					filrect.transform.parent.gameObject.SetActive(false);
					frectangle.SetActive(false);
				}
				if (c <= 0)
				{
					bltriangle.SetActive(false);
					filrect.transform.parent.gameObject.SetActive(false);
				}
			}
			if (player == null)
			{
				gameObject.SetActive(false);
				filrect.transform.parent.gameObject.SetActive(false);
				c = 0;
			}
		}
		else
		{
			gameObject.SetActive(false);
		}
		// A new poll is scheduled only while the object is active, so deactivating it above stops
		// the loop.
		if (gameObject.active)
		{
			StartCoroutine_Auto(boucle());
		}
	}

	public virtual IEnumerator boucle()
	{
		yield return new WaitForSeconds(0.2f);
		check();
	}
}
