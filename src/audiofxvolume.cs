using UnityEngine;
using System.Collections;

public class audiofxvolume : MonoBehaviour {

	public float initialsound;
	public bool fx;
	public bool always;
	public bool special;
	private GameObject master;
	/// <summary>
	/// Starts at -5 so the first check differs from normal settings and applies the volume.
	/// </summary>
	private float vol = -5f;

	void Awake () {
		// Found by name. If it is absent, volume comes from PlayerPrefs "audiofxvolume" (music:
		// "musicvolume") divided by 10: a stored 7 gives 0.7 times initialsound.
		master = GameObject.Find("QualitySettingsMenu");
		checksound();
	}
	
	void checksound () {
		if(master) {
			
			// Sources marked special keep whatever volume they already have. vol follows the
			// volume this source uses: fx or music.
			if (vol != (fx ? master.GetComponent<settingsMenu>().Audiofxvolume : master.GetComponent<settingsMenu>().Musicvolume) && special!=true) {
				vol = fx ? master.GetComponent<settingsMenu>().Audiofxvolume : master.GetComponent<settingsMenu>().Musicvolume;
				
				if (fx==true) {
					GetComponent<AudioSource>().volume = master.GetComponent<settingsMenu>().Audiofxvolume*initialsound;
				}else{
					GetComponent<AudioSource>().volume = master.GetComponent<settingsMenu>().Musicvolume*initialsound;
				}
			}
				
			// Each check schedules the next one: after 100 frames when always is set, otherwise
			// after 1.2 seconds.
			if (always) {
				StartCoroutine(boucle());
			}else{
				StartCoroutine(boucle2());
			}
		}else{
			if (vol != PlayerPrefs.GetFloat("audiofxvolume")/10 && special!=true) {
				vol = PlayerPrefs.GetFloat("audiofxvolume")/10;
				
				if (fx==true) {
					GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("audiofxvolume")/10*initialsound;
				}else{
					GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("musicvolume")/10*initialsound;
				}
			}
			
			if (always) {
				StartCoroutine(boucle());
			}else{
				StartCoroutine(boucle2());
			}
		}
	}
	
	IEnumerator boucle () {
		for(int i =0; i<100;i++) {
			yield return new WaitForEndOfFrame();
		}
		checksound();
	}
	
	IEnumerator boucle2 () {
		yield return new WaitForSeconds(1.2f);
		checksound();
	}

}
