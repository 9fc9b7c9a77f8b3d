using UnityEngine;
using System.Collections;

[System.Serializable]
public class mapSelectorMaster : MonoBehaviour {

	public GameObject cam;
	public float speed;
	public Animator anim;
	public string animName;
	public string world="m";
	public string selected="selected";
	public GameObject ps;
	bool started;
	float loadtime;


	// Use this for initialization
	void Awake () {

		//the random level load button is deactivated in the campaign
		if(gameObject.name=="rdm"){
			if(GameObject.Find ("mastergame").GetComponent<gamechooser>().gametype=="campaign"){
			
			gameObject.SetActive(false);}
			
		
		}
	}
	/// <summary>
	/// Start runs as a coroutine; "started" becomes true only after half a second, so a proceed
	/// press before that gets an extra wait in load.
	/// </summary>
	IEnumerator Start () {
		//after a short delay loading starts without extra waiting
	yield return new WaitForSeconds(0.5f);
		started = true;
	}
	


	void Update () {

		//when the camera button is selected
		if(UnityEngine.EventSystems.EventSystem.current.currentSelectedGameObject == gameObject){
			ps.SetActive(true);
		//the camerea position is assigned to the button position
		cam.transform.position = Vector3.Lerp(cam.transform.position, transform.position,Time.deltaTime*speed);
			anim.SetBool(selected,true);
			//proceed from the system or any of the four players
			if(Rewired.ReInput.players.GetPlayer("SYSTEM").GetButtonDown("proceed")||Rewired.ReInput.players.GetPlayer(0).GetButtonDown ("proceed")||Rewired.ReInput.players.GetPlayer(1).GetButtonDown ("proceed")||Rewired.ReInput.players.GetPlayer(2).GetButtonDown ("proceed")||Rewired.ReInput.players.GetPlayer(3).GetButtonDown ("proceed")){
				// The chosen world is stored on the persistent mastergame object before loading,
				// so the next scene can read it.
				GameObject.Find ("mastergame").GetComponent<gamechooser>().chosenworld = world;
			if(started) StartCoroutine(load());
				else {loadtime = 0.5f;
StartCoroutine(load());}}
		}else{
			anim.SetBool(selected,false);

			ps.SetActive(false);
			}
	
	}
	/// <summary>
	/// Both branches load scene 1, so campaign and other modes end in the same scene.
	/// </summary>
	IEnumerator load(){
		GameObject.Find("mastergame").GetComponent<gamechooser>().loadingeffect.SetActive(true);
		yield return new WaitForSeconds(loadtime);
		yield return new WaitForSeconds(0.2f);
		if(GameObject.Find ("mastergame").GetComponent<gamechooser>().gametype=="campaign")
		Application.LoadLevel(1);
		else	
			Application.LoadLevel(1);

	}
}
