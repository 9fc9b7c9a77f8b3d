using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The options kept on the persistent "QualitySettingsMenu". Its sliders run from 0 to 10 and are
/// saved as PlayerPrefs "audiofxvolume" and "musicvolume", which audiofxvolume reads when the menu is
/// absent; Audiofxvolume and Musicvolume hold the same values as 0 to 1. The shadows toggle writes
/// "shadows" (0 on, 1 off). numkeys has one entry per player slot, 1 while that slot uses the keyboard.
/// </summary>
public class settingsMenu : MonoBehaviour {

	public Slider fxslider;
	public Slider musicslider;
	public Toggle shadows;

	[HideInInspector]
	public int[] numkeys = new int[4];
	[HideInInspector]
	public float Audiofxvolume;
	[HideInInspector]
	public float Musicvolume;
	[HideInInspector]
	public float currentFps;

	void Awake () {
		// Volumes never saved start full.
		fxslider.value = PlayerPrefs.GetFloat("audiofxvolume", 10);
		musicslider.value = PlayerPrefs.GetFloat("musicvolume", 10);
		shadows.isOn = PlayerPrefs.GetInt("shadows") == 0;
		save();
	}

	void Update () {
		// Real frames per second, also while the game is paused.
		currentFps = 1f / Time.unscaledDeltaTime;
		// Saved only when a control has changed.
		if (fxslider.value / 10 != Audiofxvolume || musicslider.value / 10 != Musicvolume || shadows.isOn != (PlayerPrefs.GetInt("shadows") == 0))
			save();
	}

	void save () {
		Audiofxvolume = fxslider.value / 10;
		Musicvolume = musicslider.value / 10;
		PlayerPrefs.SetFloat("audiofxvolume", fxslider.value);
		PlayerPrefs.SetFloat("musicvolume", musicslider.value);
		PlayerPrefs.SetInt("shadows", shadows.isOn ? 0 : 1);
	}
}
