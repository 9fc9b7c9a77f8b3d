/*
 * Loads scene leveltoload when any player presses proceed or SetProceed is called, and shows
 * imageload first. Input is ignored for 0.1 s after each enable.
 */
using UnityEngine;
using System.Collections;
using Rewired;

public class onProceedDo : MonoBehaviour {

	public int leveltoload;

	public GameObject imageload;
	bool ready;

	bool proceed;

    void OnEnable()
    {
        StartCoroutine(Refresh());
    }
    public void SetProceed()
    {

        proceed = true;
    }
	
	// Update is called once per frame
	void Update () {

		if(ready){


            if (proceed || ReInput.players.GetPlayer("SYSTEM").GetButtonDown("proceed") || ReInput.players.GetPlayer(0).GetButtonDown("proceed") || ReInput.players.GetPlayer(1).GetButtonDown("proceed") || ReInput.players.GetPlayer(2).GetButtonDown("proceed") || ReInput.players.GetPlayer(3).GetButtonDown("proceed"))
        {
				// Cleared so that one SetProceed call fires once, even when leveltoload is 0 and
				// nothing loads.
				proceed = false;

				if(leveltoload!=0){

				imageload.SetActive(true);
				StartCoroutine(Load());
				}


				
			}
		}
	
	}
	
	void OnDisable(){

		ready=false;
	}
	
	IEnumerator Load()
	{
		// Waiting until the frame ends lets the frame with imageload active be drawn before the
		// load.
		yield return new WaitForEndOfFrame ();
		 
		Application.LoadLevel (leveltoload);
		
	}

IEnumerator Refresh()
{

    yield return new WaitForSeconds(0.1f);

    ready = true;
}
}
