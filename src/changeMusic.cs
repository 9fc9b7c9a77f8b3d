/*
 * Plays background music that follows the loaded level and cross-fades between tracks. Start takes
 * the settings menu and uses the first externmusic track as the current one. Checksound then
 * reapplies the music volume every 40 frames while check is true. Each level load except level 0
 * starts changemusic, which picks a track, fades it in over the old one, stops the old one and
 * hands over to changecurrent. On level 1, changecurrent starts switchm, which waits for the track
 * to end and then calls changemusic again, so the select screen keeps changing tracks.
 */
using UnityEngine;
using System.Collections;
		public class changeMusic : MonoBehaviour 
{

 
	
	public GameObject[] externmusic; //0 menu ; 1 VS ; 2 training

	public GameObject[] VersusRdm;
	public GameObject[] VersusMenuM1;
	public GameObject[] VersusMenuM2;
	public GameObject[] VersusMenuM3;
	public GameObject[] VersusMenuM4;
	public GameObject[] VersusMenuM5;
	public GameObject[] VersusMenuM6;
	
	public AudioSource newmusic;
	public AudioSource currentsoundtrack;
	public int m;

	public bool check=true;
	public bool wait= true;

	private GameObject settingsObject;
	public float waitingTime;

	private bool checkingNewsound;

	private float fps;
	private settingsMenu sm;
	
  void Start()
  {
  	sm=GameObject.Find("QualitySettingsMenu").GetComponent<settingsMenu>();
  	
  	currentsoundtrack=externmusic[0].GetComponent<AudioSource>();

  	settingsObject=GameObject.Find("QualitySettingsMenu");

  	Checksound();
  }
  void OnDisable()
  {
  	currentsoundtrack.Stop();
  }
  
  /// <summary>
  /// Level 4 leaves the current music untouched.
  /// </summary>
  IEnumerator changemusic()
  {
  	if(Application.loadedLevel!=4)
  	{
	
	  
	  //for gamemode 
	  
	  	if(Application.loadedLevel==0)//main menu
	  	{
	  		
	  		
	  		newmusic=externmusic[0].GetComponent<AudioSource>();
	  	
	  	}
	  	
	  	if(Application.loadedLevel==1)//select char
	  	{
	  		// m chooses the track set: 0 picks the random set and 1 to 6 pick the matching menu
	  		// set; any other value keeps VersusMenuM1.
	  		GameObject[] GoM= VersusMenuM1;
	  		if(m==0)
	  		{
	  			GoM=VersusRdm;
	  		}
	  		if(m==1)
	  		{
	  			GoM=VersusMenuM1;
	  		}
	  		if(m==2)
	  		{
	  			GoM=VersusMenuM2;
	  		}
	  		if(m==3)
	  		{
	  			GoM=VersusMenuM3;
	  		}
	  		if(m==4)
	  		{
	  			GoM=VersusMenuM4;
	  		}
	  		if(m==5)
	  		{
	  			GoM=VersusMenuM5;
	  		}
	  		if(m==6)
	  		{
	  			GoM=VersusMenuM6;
	  		}
	  		// Random.Range on floats includes both ends, so after rounding the first and last
	  		// indices are half as likely. With 3 tracks, 0 covers [0,0.5), 1 covers [0.5,1.5) and
	  		// 2 covers [1.5,2].
	  		var index = Mathf.RoundToInt(Random.Range(0f,GoM.Length-1));
	  		newmusic=GoM[index].GetComponent<AudioSource>();
	  		
	  		// A set of one track plays it again; entries without an AudioSource are never picked.
	  		while(newmusic==currentsoundtrack && GoM.Length>1 || newmusic==null)
	  		{
	  			index = Mathf.RoundToInt(Random.Range(0f,GoM.Length-1));
	  			newmusic=GoM[index].GetComponent<AudioSource>();
	  		}
	  	
	  	}
	  	
	  	if(Application.loadedLevel==2)//game
	  	{
		
		  	newmusic=externmusic[1].GetComponent<AudioSource>();
	  	
	  	}
	
	  	if(Application.loadedLevel==3)//train
	  	{
	  		newmusic=externmusic[2].GetComponent<AudioSource>();
	  	}
	
	
		float fadeVolume=0;
	
		// check stays false during the fade so that Checksound does not put the old track back to
		// full volume mid-fade.
		check=false;
	  	newmusic.Play();
	  	// Each pass moves 0.05 of volume from the old track to the new one; if Musicvolume is 0
	  	// the loop never runs.
	  	while(fadeVolume<settingsObject.GetComponent<settingsMenu>().Musicvolume && newmusic!=null)
	  	{
    
  		fps = sm.currentFps;

	    	fadeVolume += 0.05f;

	    	currentsoundtrack.volume = (settingsObject.GetComponent<settingsMenu>().Musicvolume) - fadeVolume;
	        newmusic.volume          = fadeVolume;
	        
	        // Spreads the fade over frames by the current fps. At 60 fps and volume 1 there are 20
	        // steps, and 0.49+0.5*60/20 rounds to 2, so each step yields 3 frames, about 60 frames
	        // in all.
	        for(int p=0; p<=Mathf.RoundToInt(0.49f+0.5f *  fps/ (settingsObject.GetComponent<settingsMenu>().Musicvolume/0.05f)); p++)
            {
                yield return null;
            }
	        
	    }
	   	// When a one-track set replays the same source, stopping it here would silence the new
	   	// music.
	   	if(currentsoundtrack!=newmusic)
	   	{
	    	currentsoundtrack.Stop();
	    }
	    
	    changecurrent();
	    
	    check=true;
	    
	    checkingNewsound=true;
	    
	    StopCoroutine("changemusic");
  	}
  }
  
  void changecurrent()
  {
  	currentsoundtrack=newmusic;
	// The clip length becomes the upper bound that switchm waits for.
	waitingTime=currentsoundtrack.clip.length;
	newmusic=null;
	if(Application.loadedLevel==1)
	{
		StartCoroutine(switchm());
	}

  }
  
  
  
  void OnLevelWasLoaded()
  {
  	if(Application.loadedLevel!=0)
  	{
  		StartCoroutine(changemusic());
  	}
  }
  
  void Checksound()
  {
  	if(check==true)
  	{
  		currentsoundtrack.volume=settingsObject.GetComponent<settingsMenu>().Musicvolume;
  	}
  	StartCoroutine(boucle());
  }
  
  IEnumerator boucle()
  {
  	for(int i=0; i<40; i++){
  		yield return null;
  	}
  	Checksound();
  }
  
  IEnumerator switchm()
  {
  	float elapsed=0;
  	// Polls every 0.5 s and leaves early once the track stops playing, so the wait never exceeds
  	// the clip length.
  	while(elapsed<waitingTime)
  	{
  		if(currentsoundtrack.isPlaying)
  		{
  			yield return new WaitForSeconds(0.5f);
  		}
  		else
  		{
  			break;
  		}
  		elapsed+=0.5f;
  	}
  
  	StartCoroutine(changemusic());
  }
  
}
