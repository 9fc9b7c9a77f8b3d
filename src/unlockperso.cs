/*
 * On start, if "unlockcharacter" plus num is saved as 1, enables this button and hides noir;
 * otherwise it disables the button, deactivates this object and shows noir. With num 2 the key is
 * "unlockcharacter2".
 */
using UnityEngine;
using UnityEngine.UI;

public class unlockperso : MonoBehaviour {
	public int num;
	public GameObject noir;
	void Start () {
		if (PlayerPrefs.GetInt("unlockcharacter" + num) == 1)
		{
			GetComponent<Button>().enabled = true;
			noir.SetActive(false);
		}
		else
		{
			GetComponent<Button>().enabled = false;
			gameObject.SetActive(false);
			noir.SetActive(true);
		}
	}
}
