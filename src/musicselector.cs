/*
 * Sets the changeMusic track index m on the mastergame object to lv. This happens while this
 * object is the UI selection or, in rdm mode, when any player presses rematch.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Rewired;

public class musicselector : MonoBehaviour {

    public bool rdm;

    private GameObject mastergame;

    void Start()
    {
        mastergame = GameObject.Find("mastergame");
    }

    public Select s;

    public int lv;

    void Update()
    {
        // mastergame may appear after Start, so the lookup repeats until it is found; until then no
        // track is set.
        if (mastergame == null)
        {
            mastergame = GameObject.Find("mastergame");
        }

        if(rdm)
        {

            // The SYSTEM player and players 0 to 3 are checked, and one press from any of them is
            // enough.
            if(ReInput.players.GetPlayer("SYSTEM").GetButtonDown("rematch") || ReInput.players.GetPlayer(0).GetButtonDown("rematch") || ReInput.players.GetPlayer(1).GetButtonDown("rematch") || ReInput.players.GetPlayer(2).GetButtonDown("rematch") || ReInput.players.GetPlayer(3).GetButtonDown("rematch"))
            {
                // Removing s and clearing the selection here means the track is chosen only from
                // this button.
                Destroy(s);
        EventSystem.current.SetSelectedGameObject(null);
                if (mastergame != null) mastergame.GetComponent<changeMusic>().m = lv;
            }

        }
        else
        {
        // The track is set again every frame while the object stays selected.
        if (EventSystem.current.currentSelectedGameObject == this.gameObject && mastergame != null)
        {
            mastergame.GetComponent<changeMusic>().m = lv;

        }
        }
    }

}
