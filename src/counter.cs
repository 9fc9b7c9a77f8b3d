/*
 * Keeps one player's HUD tally. Other code raises the kill, death, wonround, resetround or reload
 * flags, and check, polled every 0.4 s through boucle, consumes each raised flag once and clears
 * it, in a fixed order per poll. Kills and deaths add a sword or skull icon to a row whose cursor
 * moves 30 units right per icon and wraps after seven. Round wins add a mode-specific icon to a
 * second row. resetround clears the kill and death row and its counts, and reload clears the
 * round-win row for a new match.
 */
using System;
using Boo.Lang.Runtime;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

[Serializable]
public class counter : MonoBehaviour
{
	[HideInInspector]
	public bool kill;

	[HideInInspector]
	public bool death;

	[HideInInspector]
	public bool wonround;

	public GameObject tetedemort;

	public GameObject sword;

	public Text wonText;

	public Text deathText;

	public Text killText;

	public GameObject position;

	public GameObject winround;

	public GameObject posround;

	public GameObject windom;

	[HideInInspector]
	public bool resetround;

	[HideInInspector]
	public GameObject[] ray;

	private Vector3 initialposition;

	[HideInInspector]
	public int i;

	private int kills;

	private int roundsWon;

	private int deaths;

	public GameObject winflag;

	private gamechooser master;

	private float fposw;

	private GameObject[] rayw;

	[HideInInspector]
	public bool reload;

	public counter()
	{
		// i is the index of the last filled slot in ray; -1 means the row is empty, so the first
		// icon goes into slot 0.
		i = -1;
	}

	public virtual void Start()
	{
		// The round-win row's starting x is saved so that reload can return the cursor there.
		fposw = posround.transform.localPosition.x;
		master = (gamechooser) GameObject.Find("mastergame").GetComponent(typeof(gamechooser));
		// The round-icon array is sized from the round count saved for the game type (again at
		// each reload, for a new match), so roundsWon must stay below that count.
		rayw = new GameObject[PlayerPrefs.GetInt("numberofrounds" + master.gametype)];
		// The kill and death row's starting position, restored by resetround and by each wrap.
		initialposition = position.transform.localPosition;
		check();
	}

	public virtual void OnEnable()
	{
		check();
	}

	public virtual void check()
	{
		// reload resets only the round-win row: cursor, count, text and icons.
		if (reload)
		{
			Vector3 localPosition = posround.transform.localPosition;
			localPosition.x = fposw;
			posround.transform.localPosition = localPosition;
			roundsWon = 0;
			wonText.text = RuntimeServices.op_Addition(string.Empty, roundsWon);
			foreach (GameObject icon in rayw)
			{
				UnityEngine.Object.Destroy(icon);
			}
			// The new match may be of another mode, with another round count.
			rayw = new GameObject[PlayerPrefs.GetInt("numberofrounds" + master.gametype)];
			reload = false;
		}
		// resetround clears the kill and death row and both counters, but keeps the round wins.
		if (resetround)
		{
			position.transform.localPosition = initialposition;
			foreach (GameObject icon in ray)
			{
				UnityEngine.Object.Destroy(icon);
			}
			i = -1;
			kills = 0;
			deaths = 0;
			killText.text = "0";
			deathText.text = "0";
			resetround = false;
		}
		if (kill)
		{
			// Slots 0 to 6 hold seven icons; before an eighth is added, the row is cleared and the
			// cursor returns to the start, so the new icon goes into slot 0. ray must therefore
			// have at least seven slots.
			if (i >= 6)
			{
				position.transform.localPosition = initialposition;
				foreach (GameObject icon in ray)
				{
					UnityEngine.Object.Destroy(icon);
				}
				i = -1;
			}
			GameObject killIcon = (GameObject)UnityEngine.Object.Instantiate(sword, position.transform.position, Quaternion.identity);
			killIcon.transform.SetParent(transform);
			killIcon.transform.localScale = new Vector3(1, 1, 1);
			killIcon.SetActive(true);
			i++;
			ray[i] = killIcon;
			Vector3 localPosition = position.transform.localPosition;
			// Each icon moves the cursor 30 local units to the right, so the next icon sits beside
			// it.
			localPosition.x = position.transform.localPosition.x + 30;
			position.transform.localPosition = localPosition;
			// A kill clears any death raised in the same poll, because death is handled later in
			// this method, so only the sword icon is added.
			death = false;
			kills++;
			killText.text = RuntimeServices.op_Addition(string.Empty, kills);
			kill = false;
		}
		if (wonround)
		{
			GameObject winIcon = null;
			// The icon depends on the mode; if no mode matches, winIcon stays null.
			if (master.gametype == "deathmatch" || master.sousgametype == "deathmatch")
			{
				winIcon = (GameObject)UnityEngine.Object.Instantiate(winround, posround.transform.position, Quaternion.identity);
			}
			if (master.sousgametype == "domination")
			{
				winIcon = (GameObject)UnityEngine.Object.Instantiate(windom, posround.transform.position, Quaternion.identity);
			}
			if (master.gametype == "capturetheflag" || master.sousgametype == "capturetheflag")
			{
				winIcon = (GameObject)UnityEngine.Object.Instantiate(winflag, posround.transform.position, Quaternion.identity);
			}
			winIcon.transform.SetParent(transform);
			winIcon.transform.localScale = new Vector3(1, 1, 1);
			winIcon.SetActive(true);
			// The icon is stored before roundsWon is incremented, so rayw[0] holds the first round win.
			rayw[roundsWon] = winIcon;
			roundsWon++;
			wonText.text = RuntimeServices.op_Addition(string.Empty, roundsWon);
			Vector3 localPosition = posround.transform.localPosition;
			localPosition.x = posround.transform.localPosition.x + 30;
			posround.transform.localPosition = localPosition;
			wonround = false;
		}
		if (death)
		{
			if (i >= 6)
			{
				position.transform.localPosition = initialposition;
				foreach (GameObject icon in ray)
				{
					UnityEngine.Object.Destroy(icon);
				}
				i = -1;
			}
			GameObject deathIcon = (GameObject)UnityEngine.Object.Instantiate(tetedemort, position.transform.position, Quaternion.identity);
			deathIcon.transform.SetParent(transform);
			deathIcon.transform.localScale = new Vector3(1, 1, 1);
			deathIcon.SetActive(true);
			i++;
			ray[i] = deathIcon;
			Vector3 localPosition = position.transform.localPosition;
			localPosition.x = position.transform.localPosition.x + 30;
			position.transform.localPosition = localPosition;
			deaths++;
			deathText.text = RuntimeServices.op_Addition(string.Empty, deaths);
			death = false;
		}
		// Each check schedules the next one, which keeps polling running while the component stays
		// active.
		StartCoroutine_Auto(boucle());
	}

	public virtual IEnumerator boucle()
	{
		yield return new WaitForSeconds(0.4f);
		check();
	}
}
