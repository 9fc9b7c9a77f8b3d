/*
 * Slides selectionmenu sideways to follow the mission the EventSystem has selected: for mission i
 * the target x is -i * changeposition, eased each frame. With the default 243, mission 2 targets x
 * = -486; a selection outside missions moves nothing.
 */
using UnityEngine;

using UnityEngine.EventSystems;
public class missionSelection : MonoBehaviour {

	public GameObject[] missions;
	public GameObject selectionmenu;
	public GameObject selected;
    public float changeposition = 243;
	// Update is called once per frame
	void Update () {

		selected = EventSystem.current.currentSelectedGameObject;
		for (int i=0;i<missions.Length;i++)
		{
			if (selected == missions[i])
			{
                Vector3 newpos = new Vector3(i * -changeposition, 0, 0);
				Vector3 lastpos = Vector3.Lerp(selectionmenu.GetComponent<RectTransform>().localPosition, newpos, Time.deltaTime * 2);
				selectionmenu.GetComponent<RectTransform>().localPosition = lastpos;
			}
		
		}
	
	}
}
