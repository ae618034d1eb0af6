/*
 * Drives a level's on-screen flow with immediate-mode GUI: a start panel with a hint, a pause
 * button, a pause menu, and mission-complete and mission-failed panels. Awake freezes time and
 * resets the shared static flags, Start records level progress in PlayerPrefs, and OnGUI reads the
 * flags each frame to pick which panels to draw. Time.timeScale stays 0 until Start is pressed and
 * is 0 again while paused. Button sounds play only when the "sound" preference is 1, and every
 * screen is laid out in a 1024x768 space scaled to the real screen.
 */
using UnityEngine;
using System.Collections;

public class GUI_Controller : MonoBehaviour {



	/// <summary>
	/// Scale factors recomputed in each OnGUI call from the screen size over the reference size; z
	/// stays 1.
	/// </summary>
	public	Vector3 scale;
	public	float originalWidth = 1024;
	public	float originalHeight = 768;
	public	AudioClip btnsound;
	/// <summary>
	/// Static flags are visible to any other script; start, resume and pause form the pause states,
	/// and gamegui goes false while a menu covers play.
	/// </summary>
	public static	bool start;
	public static	bool pause;
	public static	bool resume;

	public static	bool gamegui = true;
	public static	bool missioncomplete;
	public static	bool missionfailed;

	public Texture splashbg;
	public	Texture starttext;
	public	Texture pausetexture;
	public	Texture hinttexture;
	public	Texture missionfailedtexture;
	public	Texture missioncompletetexture;
	public	Texture line;

	public	GUIStyle pausestyle ;
	public	GUIStyle resumestyle ;
	public	GUIStyle restartstyle ;
	public	GUIStyle homestyle ;
	public	GUIStyle nextstyle ;
	public	GUIStyle startstyle ;
	public	GUIStyle hintstyle ;
	public	GUIStyle empty;
	
	public 	string hint = string.Empty;

	private int currentlevel;
	private int levelplayed;

	/// <summary>
	/// One-shot guards so each end panel requests its interstitial once per scene load rather than
	/// on every OnGUI call.
	/// </summary>
	private bool failedadsstatus = true;
	private bool completeadsstatus = true;

	void  Awake () {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		
		
		gamegui = true;
	// Freezing time keeps the level still behind the start panel until the player presses Start.
	Time.timeScale = 0;
	start = false;
	pause = false;
	// resume true means the pause button shows as soon as play starts.
	resume = true;
	
	missioncomplete = false;
	missionfailed = false;
		GoogleMobileAdsDemoScript.RequestInterstitial();
	}

	void  Start (){
		failedadsstatus = true;
		completeadsstatus = true;
		// Scene build index, which is also the progress value stored under "PlayedLevels".
		currentlevel = Application.loadedLevel;
		levelplayed = PlayerPrefs.GetInt("PlayedLevels");
		checklevel();
	}
	
	/// <summary>
	/// Raises the stored "PlayedLevels" to currentlevel and never lowers it: stored 3 with current
	/// 5 writes 5, while current 2 leaves 3.
	/// </summary>
	void checklevel (){
		
		if(levelplayed < currentlevel){
			PlayerPrefs.SetInt("PlayedLevels",currentlevel);
		}
	}
	
	void OnGUI () {

		// On a 2048x1536 screen both factors are 2, so a 488x85 button draws at 976x170.
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		// The previous matrix is kept so it can be restored at the end instead of leaking into
		// later GUI drawing.
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);

	if(!start) {
			
			// Panels are centred on the reference size: 1024/2-340 gives a left edge of 172 and
			// 768/2-250 a top edge of 134.
			GUI.DrawTexture(new Rect(originalWidth/2-340,originalHeight/2-250,676,500),hinttexture);
			GUI.Label(new Rect(originalWidth/2-230,originalHeight/2-60,650,100),hint, hintstyle);
			if (GUI.Button(new Rect(originalWidth/2-244,445,488,85),string.Empty,startstyle)) {

				if(PlayerPrefs.GetInt("sound") == 1){
					audio.PlayOneShot(btnsound);
				}
				start = true;
				Time.timeScale = 1;
			}
		}

	if(start){

		if(resume){
			// Pressing pause freezes time, stops this object's audio, and swaps the pause button
			// for the pause menu.
			if (GUI.Button(new Rect(45,70,140,140),string.Empty,pausestyle)) {

					GoogleMobileAdsDemoScript.ShowInterstitial();
					audio.Stop();
					if(PlayerPrefs.GetInt("sound") == 1){
						audio.PlayOneShot(btnsound);
					}
					Time.timeScale = 0;
					resume = false;
					gamegui = false;
					pause = true;
			}
		}

			if(pause){

				GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),splashbg);
				GUI.DrawTexture(new Rect(originalWidth/2-340,originalHeight/2-250,676,500),pausetexture);
				if (GUI.Button(new Rect(originalWidth/2-244,305,488,85),string.Empty,resumestyle)) {
					if(PlayerPrefs.GetInt("sound") == 1){
						audio.PlayOneShot(btnsound);
					}
					Time.timeScale = 1;
					gamegui = true;
					resume = true;
					pause = false;
				}
				if (GUI.Button(new Rect(originalWidth/2-244,390,488,85),string.Empty,homestyle)) {	
					if(PlayerPrefs.GetInt("sound") == 1){
						StartCoroutine(waitforsound ());	
					}
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					Application.LoadLevel("MainMenu");
				}
				if (GUI.Button(new Rect(originalWidth/2-244,475,488,85),string.Empty,restartstyle)) {
					if(PlayerPrefs.GetInt("sound") == 1){
						StartCoroutine(waitforsound ());	
					}
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
					Handheld.StartActivityIndicator();
					Application.LoadLevel(Application.loadedLevel);
				}
			}
			// This block runs on every frame while the flag holds, which is why the interstitial
			// needs its one-shot guard.
			if(missioncomplete){	
					gamegui = false;
					if(completeadsstatus){
						GoogleMobileAdsDemoScript.ShowInterstitial();
						completeadsstatus = false;
					}

					GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),splashbg);
					GUI.DrawTexture(new Rect(originalWidth/2-340,originalHeight/2-250,676,500),missioncompletetexture);
					if (GUI.Button(new Rect(originalWidth/2-244,305,488,85),string.Empty,nextstyle)) {
						if(PlayerPrefs.GetInt("sound") == 1){
							StartCoroutine(waitforsound ());	
						}
						Time.timeScale = 1;
						Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator();
						// Scene index 13 loads "Levels" instead of the next index.
						if(Application.loadedLevel==13){
								Application.LoadLevel("Levels");
						}
						else{
							Application.LoadLevel(Application.loadedLevel+1);
						}
					}
					if (GUI.Button(new Rect(originalWidth/2-244,390,488,85),string.Empty,homestyle)) {
						if(PlayerPrefs.GetInt("sound") == 1){
							StartCoroutine(waitforsound ());	
						}
						Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator();
						Application.LoadLevel("MainMenu");
					}
					if (GUI.Button(new Rect(originalWidth/2-244,475,488,85),string.Empty,restartstyle)) {
						if(PlayerPrefs.GetInt("sound") == 1){
							StartCoroutine(waitforsound ());	
						}
						Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator();
						Application.LoadLevel(Application.loadedLevel);
					}
			  
				// Completing a level unlocks the next one: on scene 4 this stores 5 unless the
				// value read in Start was already 5 or more.
				currentlevel = Application.loadedLevel+1;
				checklevel();
		
		}
		

			if(missionfailed){
				gamegui = false;
				
			if(failedadsstatus){
						GoogleMobileAdsDemoScript.ShowInterstitial();
						failedadsstatus = false;
					}



				GUI.DrawTexture(new Rect(0,0,originalWidth,originalHeight),splashbg);
				GUI.DrawTexture(new Rect(originalWidth/2-340,originalHeight/2-250,676,500),missionfailedtexture);
					// With no Next button, the failed panel's two buttons sit 50 units lower than
					// the complete panel's.
					if (GUI.Button(new Rect(originalWidth/2-244,355,488,85),string.Empty,restartstyle)) {
						if(PlayerPrefs.GetInt("sound") == 1){
							StartCoroutine(waitforsound ());	
						}
						Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator();
						Application.LoadLevel(Application.loadedLevel);
					}
					if (GUI.Button(new Rect(originalWidth/2-244,440,488,85),string.Empty,homestyle)) {
						if(PlayerPrefs.GetInt("sound") == 1){
							StartCoroutine(waitforsound ());	
						}
						Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
						Handheld.StartActivityIndicator();
						Application.LoadLevel("MainMenu");
					}

				
			}
		}	

// Restores the saved matrix.
GUI.matrix = svMat;
	}
	
	/// <summary>
	/// Plays the button sound; the 2.5 second wait only delays this coroutine's own end.
	/// </summary>
	IEnumerator waitforsound (){
		audio.PlayOneShot(btnsound);
		yield return new WaitForSeconds (2.5f);
	}

}
