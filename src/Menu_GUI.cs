/*
 * Draws the scaled main menu with Unity's immediate-mode GUI and runs a shared AdMob banner. Awake
 * requests the banner, Start hides it, and Escape shows it together with an exit dialog. Play,
 * store, social and rate buttons each play a click when sound is on and then load a scene or open
 * a URL. The sound setting lives in PlayerPrefs under "sound" (1 on, 2 off) and is read again on
 * every GUI pass, so it is shared with any other code that reads that key.
 */
using UnityEngine;
using System.Collections;
using GoogleMobileAds.Api;

public class Menu_GUI : MonoBehaviour
{
	public Vector3 scale;
	public float originalWidth = 1024; // define here the original resolution
	public float originalHeight = 768;
	public AudioClip btnsound; 
	public Texture bg;
	public Texture btnbg;
	public Texture ExitDialogue;
	public GUIStyle play;
	public GUIStyle rate;
	public GUIStyle more;
	public GUIStyle fb;
	public GUIStyle soundon;
	public GUIStyle soundoff;
	public GUIStyle NObtn;
	public GUIStyle YESbtn;
	public GUIStyle suretext;
    public GUIStyle Exittext;
    public bool Exit;
    
    private int sound = 1;
    /// <summary>
    /// A static banner shared by all instances and the static ad methods; Start, Update and the
    /// exit dialog call Hide or Show on it, so RequestBanner must have run first.
    /// </summary>
    public static BannerView bannerView1;
	
	void Awake()
	{
		 // Awake runs before Start, so bannerView1 already exists when Start hides it.
		 GoogleMobileAdsDemoScript.RequestInterstitial();
         RequestBanner();
	}
	void Start()
	{
		Exit = false;
		bannerView1.Hide();
		// GetInt returns 0 for a key that was never saved, so on first launch sound defaults to on
		// (1).
		if(PlayerPrefs.GetInt("sound") == 0)
		{
			PlayerPrefs.SetInt("sound",1);
		}
	}
	void Update ()
	{
		// Escape only sets the flag; while Exit is true OnGUI draws the dialog instead of the menu
		// buttons, and the banner becomes visible behind it.
		if(Input.GetKeyDown(KeyCode.Escape)){
      	  Exit = true;
      	  bannerView1.Show();
        }
	}
	
	void OnGUI()
	{
		// Layout is authored for 1024x768 and stretched to the screen: on a 2048x1536 screen scale
		// is (2, 2), so the play button at x = 352 lands at pixel 704.
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // this in vert scale
		scale.z = 1;
		var svMat = GUI.matrix; // save current matrix
		// All later rects are in 1024x768 units because this matrix multiplies them by scale.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bg);
		
		if(Exit == false)
		{
		// At 1024/2 - 160 = 352 with width 321, the play button spans about 352 to 673, roughly
		// centred.
		if (GUI.Button(new Rect(originalWidth/2-160, originalHeight/2, 321, 89), string.Empty,play))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Levels");
		}
		if (GUI.Button(new Rect((originalWidth/2-340), originalHeight-170, 211, 61), string.Empty,more))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			GetComponent<AudioSource>().PlayOneShot(btnsound);
		    }
			Application.OpenURL("market://search?q=EvreNor");
		}
		if (GUI.Button(new Rect(originalWidth/2+130, originalHeight-170, 211, 61), string.Empty,fb))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			GetComponent<AudioSource>().PlayOneShot(btnsound);
			}
			Application.OpenURL("https://www.facebook.com/EvreNor-000000000000000/");
		}
		if (GUI.Button(new Rect(originalWidth/2-105, originalHeight-170, 211, 61), string.Empty,rate))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			GetComponent<AudioSource>().PlayOneShot(btnsound);
			}
			Application.OpenURL("market://details?id=com.EvreNor.JungleHunting2016");
		}

		if(PlayerPrefs.GetInt("sound") == 1){
		if (GUI.Button(new Rect(originalWidth/2-160, originalHeight/2+100, 321, 89), string.Empty,soundon))
		{
		    PlayerPrefs.SetInt("sound",2);
		}
		}
	    if(PlayerPrefs.GetInt("sound") == 2){
		if (GUI.Button(new Rect(originalWidth/2-160, originalHeight/2+100, 321, 89), string.Empty,soundoff))
		{
		    GetComponent<AudioSource>().PlayOneShot(btnsound);
		    PlayerPrefs.SetInt("sound",1);
		}
		}
		}
		// The dialog is drawn over the background, and the menu buttons above are skipped while it
		// is open.
		if(Exit == true)
  	    {
  	        GUI.DrawTexture(new Rect(originalWidth/2-322,originalHeight/2-239,645, 478), ExitDialogue);
     
           if (GUI.Button(new Rect(originalWidth/2-265,originalHeight-390, 530, 80),string.Empty,YESbtn))
           {   
              Application.Quit(); 
           }
           
           if (GUI.Button(new Rect(originalWidth/2-265,originalHeight-310, 530, 80),string.Empty,NObtn))
           {
              // Choosing No hides the banner again and returns to the menu on the next GUI pass.
              if(PlayerPrefs.GetInt("sound") == 1) StartCoroutine(waitforsound());
              bannerView1.Hide();
              Exit = false;
           }
        }
        // Restores the saved matrix so that GUI drawn after this script is not scaled.
        GUI.matrix = svMat;
	}
	
	IEnumerator waitforsound()
	   {
           GetComponent<AudioSource>().PlayOneShot(btnsound);
           yield return new WaitForSeconds(2.5f);
       }

  /// <summary>
  /// Destroys any earlier banner before creating a new one, so repeated calls leave only one. It
  /// registers the logging handlers and then starts loading a medium-rectangle banner at the
  /// bottom.
  /// </summary>
  public static void RequestBanner()
    {
        string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";

        if(bannerView1 != null) bannerView1.Destroy();
        bannerView1 = new BannerView(adUnitId, AdSize.MediumRectangle, AdPosition.Bottom);
        // Register for ad events.
        bannerView1.AdLoaded += HandleAdLoaded;
        bannerView1.AdFailedToLoad += HandleAdFailedToLoad;
        bannerView1.AdOpened += HandleAdOpened;
        bannerView1.AdClosing += HandleAdClosing;
        bannerView1.AdClosed += HandleAdClosed;
        bannerView1.AdLeftApplication += HandleAdLeftApplication;
        // Load a banner ad.
        bannerView1.LoadAd(createAdRequest());
    }
    
     public static AdRequest createAdRequest()
    {
        return new AdRequest.Builder().Build();
            
    }
 
    /// <summary>
    /// Each ad event handler below only prints a log line.
    /// </summary>
    public static void HandleAdLoaded(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLoaded event received.");
    }

    public static void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        MonoBehaviour.print("HandleFailedToReceiveAd event received with message: "
                            + args.Message);
    }

    public static void HandleAdOpened(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdOpened event received");
    }

    public static void HandleAdClosing(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosing event received");
    }

    public static void HandleAdClosed(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdClosed event received");
    }

    public static void HandleAdLeftApplication(object sender, System.EventArgs args)
    {
        MonoBehaviour.print("HandleAdLeftApplication event received");
    }
}
