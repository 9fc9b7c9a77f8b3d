using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class optionslider : MonoBehaviour {
//this script is used to set up and save slider values
	public Slider slide;
	public Text txt;
	/// <summary>
	/// The key names the saved value; each slider instance needs its own key or they share one
	/// setting.
	/// </summary>
	public string pref = "healthdeathmatch";
	// Use this for initialization
	void Start () {
		//if the playerprefs value is not set yet a default is set
		if(PlayerPrefs.GetInt(pref)==0) PlayerPrefs.SetInt(pref,20);
		applypref();//apply pref
	}
	
	// Update is called once per frame
	void Update () {
		// Refreshing every frame keeps the label in step even when another script changes the same
		// key.
		txt.text = ""+PlayerPrefs.GetInt(pref);
	
	}
	public void applypref()
	{
		slide.value = PlayerPrefs.GetInt(pref);

	}
	public void setprefs()
	{
		// The slider value is truncated to an int before saving.
		PlayerPrefs.SetInt(pref,(int)slide.value);
		applypref();
	}
}
