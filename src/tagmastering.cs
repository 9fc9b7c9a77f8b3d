/*
 * Sets the body part's sprite from the owning player's chosen skin, using a 1-based index into
 * firstSprite in which 0 keeps the default sprite. Locked players take numlock; human players
 * outside campaign take the index from PlayerPrefs "playerNSpritechooser". Start also copies the
 * player's tagbody onto this object's tag when the object has a parent.
 */
using UnityEngine;

public class tagmastering : MonoBehaviour
{
    private string pref;
    public Sprite[] firstSprite;
    int numpref;
    public movingplayer mp;
    // Use this for initialization
    void Start()
    {
        // Gives child parts the same tag as the player's body.
        if (transform.parent!=null && mp) gameObject.tag = mp.tagbody;
        changecolor();
    }
    public virtual void changecolor()
    {
		if ((SpriteRenderer)GetComponent (typeof(SpriteRenderer)) && mp) {
			if (mp.lockedplayer) {
				numpref = mp.numlock;
				// Index 2 selects firstSprite[1]; 0 or less leaves the sprite unchanged.
				if (numpref > 0)
					(GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).sprite = firstSprite [numpref - 1];
			}
			else if (!mp.AI && (mp.master.GetComponent (typeof(gamechooser)) as gamechooser).gametype != "campaign") {
				if (mp.tagbody == "player1") {
					pref = "player1Spritechooser";
					numpref = PlayerPrefs.GetInt (pref);
					if (numpref > 0)
						(GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).sprite = firstSprite [numpref - 1];
				}
				if (mp.tagbody == "player2") {
					pref = "player2Spritechooser";
					numpref = PlayerPrefs.GetInt (pref);
					if (numpref > 0)
						(GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).sprite = firstSprite [numpref - 1];
				}
				if (mp.tagbody == "player3") {
					pref = "player3Spritechooser";
					numpref = PlayerPrefs.GetInt (pref);
					if (numpref > 0)
						(GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).sprite = firstSprite [numpref - 1];
				}
				if (mp.tagbody == "player4") {
					pref = "player4Spritechooser";
					numpref = PlayerPrefs.GetInt (pref);
					if (numpref > 0)
						(GetComponent (typeof(SpriteRenderer)) as SpriteRenderer).sprite = firstSprite [numpref - 1];
				}

			}

		}
    }
}
