/*
 * Each frame, shows or hides the player portrait images based on saved PlayerPrefs flags. Player 3
 * or 4 counts as present when its Human or AI flag is nonzero. If neither is present, players 1
 * and 2 use their full images; otherwise they use their small images.
 */
using System;
using UnityEngine;

[Serializable]
public class AImenuback : MonoBehaviour
{
	public GameObject player1image;

	public GameObject player2image;

	public GameObject player1imagefull;

	public GameObject player2imagefull;

	public GameObject player3image;

	public GameObject player4image;

	public virtual void Update()
	{
		if (PlayerPrefs.GetInt("player4Human") == 0 && PlayerPrefs.GetInt("player4AI") == 0)
		{
			player4image.SetActive(false);
		}
		else
		{
			player4image.SetActive(true);
		}
		if (PlayerPrefs.GetInt("player3Human") == 0 && PlayerPrefs.GetInt("player3AI") == 0)
		{
			player3image.SetActive(false);
		}
		else
		{
			player3image.SetActive(true);
		}
		if (PlayerPrefs.GetInt("player3Human") == 0 && PlayerPrefs.GetInt("player3AI") == 0 && PlayerPrefs.GetInt("player4Human") == 0 && PlayerPrefs.GetInt("player4AI") == 0)
		{
			player1image.SetActive(false);
			player2image.SetActive(false);
			player1imagefull.SetActive(true);
			player2imagefull.SetActive(true);
		}
		else
		{
			player1image.SetActive(true);
			player2image.SetActive(true);
			player1imagefull.SetActive(false);
			player2imagefull.SetActive(false);
		}
		// This block runs after the one above and overrides it when only player 3 is present (a
		// flag equal to 1): player 1 gets its small image, player 2 its full image, and player 3
		// is shown.
		if ((PlayerPrefs.GetInt("player3Human") == 1 || PlayerPrefs.GetInt("player3AI") == 1) && PlayerPrefs.GetInt("player4Human") == 0 && PlayerPrefs.GetInt("player4AI") == 0)
		{
			player1imagefull.SetActive(false);
			player2imagefull.SetActive(true);
			player1image.SetActive(true);
			player2image.SetActive(false);
			player3image.SetActive(true);
		}
	}
}
