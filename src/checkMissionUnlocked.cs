/*
 * Sets a mission button's locked and done markers from PlayerPrefs. Awake locks or unlocks the
 * button unless it is the first level. Start shows the done marker when the mission is completed
 * and go is active. Update shows the done marker's first child only while this button is selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class checkMissionUnlocked : MonoBehaviour
{
    public string prefunlocked;
    public string prefdone;
    public bool firstLevel;
    public GameObject locked;
    public GameObject done;
    public GameObject go;

    void Awake()
    {
        if (!firstLevel)
        {
            // GetInt returns 0 for a missing key, so unset missions stay locked.
            if (PlayerPrefs.GetInt(prefunlocked) == 0)
            {
                GetComponent<Button>().enabled = false;
                locked.SetActive(true);
                done.SetActive(false);
            }
            else
            {
                GetComponent<Button>().enabled = true;
                locked.SetActive(false);
                done.SetActive(false);
            }
        }
    }
	
	void Start()
    {
        if(go.activeInHierarchy && PlayerPrefs.GetInt(prefdone)==1)
            done.SetActive(true);
    }

	
	void Update(){
	
		  if(EventSystem.current.currentSelectedGameObject == gameObject) {
			done.transform.GetChild(0).gameObject.SetActive(true);
		}else{
			done.transform.GetChild(0).gameObject.SetActive(false);
		}
	}
}
