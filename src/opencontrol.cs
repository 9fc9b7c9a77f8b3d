/*
 * On its first Update after enable, opens the remapping menu, or finds it through the control map
 * object and records itself for reselection, then disables itself.
 */
using UnityEngine;

		public class opencontrol : MonoBehaviour 
{

	public GameObject remappingMenu;
	
	void Update()
	{
		if(remappingMenu)
		{
			remappingMenu.SetActive(true);
		}
		else
		{
			
			GameObject.Find("control map").GetComponent<closecontrolmapper>().menu.SetActive(true);
			GameObject.Find("control map").GetComponent<closecontrolmapper>().controls=gameObject;
		}
		
		enabled=false;
	}
}
