/*
 * On wake, if gamechooser's y plus one is below y2, moves this object to layer 0 and the scene
 * root, wakes its Rigidbody2D and stores it in the first empty dynamicRigidbodies slot.
 */
using UnityEngine;

[System.Serializable]
public class awakeRamasse : MonoBehaviour {
	public virtual void Awake(){
		var dynamicrigidbodiesnum = GameObject.Find("mastergame").GetComponent<gamechooser>().y2;
		var master = GameObject.Find("mastergame");
		var modif = master.GetComponent<gamechooser>().y +1;
		if(modif < dynamicrigidbodiesnum){
			this.gameObject.layer = 0;
			this.transform.parent = null;
			this.GetComponent<Rigidbody2D>().WakeUp();
			int i = 0;
			for(; i < dynamicrigidbodiesnum;i++){
				if(master.GetComponent<gamechooser>().dynamicRigidbodies[i] == null)
					break;
			}
			master.GetComponent<gamechooser>().dynamicRigidbodies[i] = this.gameObject;
		}
	}
}
