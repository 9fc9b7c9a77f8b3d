/*
 * Swaps sets of GameObjects on menu input, read through Rewired from the SYSTEM player and players
 * 0 to 3. A cancel, or a call to SetCancel, activates cancelAfficheGameobject and hides
 * cancelHideGameobject; proceed does the same with the proceed arrays. Input handling starts 0.02
 * s after each enable, through check, and stops on disable, which also fires fadeout on
 * shutdownanimation.
 */
using UnityEngine;
using System.Collections;
using Rewired;
public class OnCancelDo : MonoBehaviour {

	public GameObject[] proceedAfficheGameobject;
	public GameObject[] proceedHideGameobject;
	public GameObject[] cancelAfficheGameobject;
	public GameObject[] cancelHideGameobject;
	bool go;
	bool cancel;
	public Animator shutdownanimation;
	void OnEnable()
	{
		StartCoroutine(check());
	}
	void OnDisable()
	{
		shutdownanimation.SetTrigger("fadeout");
		go = false;
	}
	/// <summary>
	/// Queues a cancel that the next handled Update carries out as if the button were pressed, then
	/// clears.
	/// </summary>
	public void SetCancel()
	{
		cancel = true;
	}
	IEnumerator check()
	{
		yield return new WaitForSeconds(0.02f);
		go = true;
	}
	void Update()
	{
		if (go)
		{

		
			int i = 0;
			if (cancel || ReInput.players.GetPlayer("SYSTEM").GetButtonDown("cancel") || ReInput.players.GetPlayer(0).GetButtonDown("cancel") ||ReInput.players.GetPlayer(1).GetButtonDown("cancel") ||ReInput.players.GetPlayer(2).GetButtonDown("cancel") ||ReInput.players.GetPlayer(3).GetButtonDown("cancel"))
			{
				cancel = false;
				// These loops run i from 0 to Length and act on i - 1, so each element from 0 to
				// Length - 1 is touched once.
				for (i = 0; i <= cancelAfficheGameobject.Length; i++)
				{
					if (i!= 0)
					{
						cancelAfficheGameobject[i-1].SetActive(true);
					}
				}
				for (i = 0; i <= cancelHideGameobject.Length; i++)
				{
					if (i != 0)
					{
						cancelHideGameobject[i - 1].SetActive(false);
					}
				}

			}
			if (ReInput.players.GetPlayer("SYSTEM").GetButtonDown("proceed") || ReInput.players.GetPlayer(0).GetButtonDown("proceed") || ReInput.players.GetPlayer(1).GetButtonDown("proceed") || ReInput.players.GetPlayer(2).GetButtonDown("proceed") || ReInput.players.GetPlayer(3).GetButtonDown("proceed"))
			{
				for (i = 0; i <= proceedAfficheGameobject.Length; i++)
				{
					if (i != 0)
					{
						proceedAfficheGameobject[i-1].SetActive(true);
					}
				}
				for (i = 0; i <= proceedHideGameobject.Length; i++)
				{
					if (i != 0)
					{
						proceedHideGameobject[i-1].SetActive(false);
					}
				}
			}
		}


	}
}
