/*
 * Plays sounds from a list of indexed objects, one parameterless method per slot, and loads the
 * scene at build index 0.
 */
using UnityEngine;
using UnityEngine.UI; 
using UnityEngine.SceneManagement;
public class playsounds : MonoBehaviour {
	
	/// <summary>
	/// Needs at least seven entries, each with an AudioSource, because PlaySound07 reads index 6.
	/// </summary>
	public GameObject[] Sfx ;
	
	
	void      PlaySound01 () {
		Sfx[0].GetComponent<AudioSource> ().Play();
	} 
	
	void      PlaySound02 () {
		Sfx[1].GetComponent<AudioSource> ().Play();
	} 

	void        PlaySound03() {
		Sfx[2].GetComponent<AudioSource> ().Play();
	} 
	void      PlaySound04 () {
		Sfx[3].GetComponent<AudioSource> ().Play();
	} 
	
	void  PlaySound05 () {
		Sfx[4].GetComponent<AudioSource> ().Play();
	} 

	void        PlaySound06 () {
		Sfx[5].GetComponent<AudioSource> ().Play();
	} 
	void     PlaySound07 () {
		Sfx[6].GetComponent<AudioSource> ().Play();
	}
	
	void loadmain (){
		SceneManager.LoadScene(0);
	}
}
