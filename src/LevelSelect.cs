/*
 * Draws a level-select screen with Unity's immediate-mode GUI, laid out in a fixed 1024x768 design
 * space that is scaled to the real screen. Awake reads a saved progress count from PlayerPrefs
 * once. Each OnGUI pass compares that count with a threshold per level and draws either a
 * clickable level button or a lock button at the same rectangle. Clicking a level or the back
 * button may start a sound coroutine, then shows the handheld activity indicator and loads the
 * named scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelSelect : MonoBehaviour
{
	/// <summary>
	/// Overwritten on every OnGUI call, so any value set in the inspector is replaced. x and y
	/// become the screen-to-design ratios, and z stays 1.
	/// </summary>
	public Vector3 scale;
	/// <summary>
	/// Every Rect below is in this design space. On a 2048x1536 screen the scale is (2, 2), so the
	/// Rect at (180, 220) draws at (360, 440).
	/// </summary>
	public float originalWidth = 1024; // define here the original resolution
    public float originalHeight = 768;
    /// <summary>
    /// Read only in Awake, so it does not change while this scene stays open. Level N (N from 2 to
    /// 12) is clickable when this is at least N+1.
    /// </summary>
    int levelplayed;
    /// <summary>
    /// Played through this object's AudioSource by waitforsound.
    /// </summary>
    public AudioClip btnsound; 
    /// <summary>
    /// Drawn over the whole design area before any button, so buttons appear on top of it.
    /// </summary>
    public Texture bg;
    public Texture title;
    
    //Back btn style
    public GUIStyle backbtn;
    
    //Level btn styles
    public GUIStyle level1;
    /// <summary>
    /// Each levelN style shares its rectangle with the matching lockN style; only one of the two is
    /// drawn per frame.
    /// </summary>
    public GUIStyle level2;
    public GUIStyle level3;
    public GUIStyle level4;
    public GUIStyle level5;
    public GUIStyle level6;
    public GUIStyle level7;
    public GUIStyle level8;
    public GUIStyle level9;
    public GUIStyle level10;
    public GUIStyle level11;
	public GUIStyle level12;
    
    //Lock btn styles
    public GUIStyle lock1;
    public GUIStyle lock2;
    public GUIStyle lock3;
    public GUIStyle lock4;
    public GUIStyle lock5;
    public GUIStyle lock6;
    public GUIStyle lock7;
    public GUIStyle lock8;
    public GUIStyle lock9;
    public GUIStyle lock10;
    public GUIStyle lock11;
	public GUIStyle lock12;
    
    //Level text styles
    public GUIStyle levelstyle;
    
    void Awake()
    {
    	// GetInt returns 0 when the key has never been saved.
    	levelplayed = PlayerPrefs.GetInt("PlayedLevels");
    	// A missing or zero count becomes 2, which leaves only level 1 open, because level 2 needs
    	// 3. A stored value of 5 opens levels 2, 3 and 4, whose thresholds are 3, 4 and 5.
    	if(levelplayed == 0)
    	{
    		levelplayed = 2;
    	} 
    }
	
	void OnGUI()
	{
		// originalWidth is a float, so this is float division rather than integer division.
		scale.x = Screen.width/originalWidth; // calculate hor scale
		scale.y = Screen.height/originalHeight; // this in vert scale
		scale.z = 1;
		// Saved so the matrix can be restored at the end of OnGUI. Otherwise GUI drawn later in
		// the frame would inherit this scale.
		var svMat = GUI.matrix; // save current matrix
		// Zero translation and identity rotation leave a pure scale. When the screen is not 4:3, x
		// and y differ, and the layout stretches instead of letterboxing.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, scale);
		GUI.DrawTexture(new Rect(0, 0, originalWidth, originalHeight), bg);
		
//----------------------------Level 1 Section-----------------------------------------------

		if (GUI.Button(new Rect(180, 220, 103, 81), string.Empty,level1))
		{
			// Sound plays only when the stored setting is exactly 1. A missing key reads as 0 and
			// stays silent.
			if(PlayerPrefs.GetInt("sound") == 1){
			// StartCoroutine runs waitforsound up to its first yield, so the sound starts now. The
			// scene load below runs in the same frame and does not wait for the two seconds.
			StartCoroutine(waitforsound());
		    }
			// Sets a large spinner style and then starts it, so it is visible while the scene
			// loads.
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            // Loads by scene name, so a scene with this exact name must be in the build.
            Application.LoadLevel("Level1");
		}

//---------------------------Level 2 Section------------------------------------------

        if(levelplayed >= 3)
        {
		// Level 2 needs a stored progress of 3 or more.
		if (GUI.Button(new Rect(302, 220, 103, 81), string.Empty,level2))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level2");
		}
		}
		else if (GUI.Button(new Rect(302, 220, 103, 81), string.Empty,lock2)){
		    
		}
		
//---------------------------Level 3 Section------------------------------------------

        if(levelplayed >= 4)
        {
		// Level 3 needs 4. Each later section raises the threshold by one.
		if (GUI.Button(new Rect(160, 400, 103, 81), string.Empty,level3))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level3");
		}
		}
		else if (GUI.Button(new Rect(160, 400, 103, 81), string.Empty,lock3)){
		
		}

//---------------------------Level 4 Section------------------------------------------

        if(levelplayed >= 5)
        {
		if (GUI.Button(new Rect(160, 550, 103, 81), string.Empty,level4))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level4");
		}
		}
		else if (GUI.Button(new Rect(160, 550, 103, 81), string.Empty, lock4)){
			
		}

//-------------------------Level 5 Section----------------------------------------------

        if(levelplayed >= 6)
        {
		if (GUI.Button(new Rect(420, 340, 103, 81), string.Empty,level5))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level5");
		}
        }
        else if (GUI.Button(new Rect(420, 340, 103, 81), string.Empty,lock5)){
		    
		}
		 
//---------------------------Level 6 Section---------------------------------------------

        if(levelplayed >= 7)
        {
		if (GUI.Button(new Rect(340, 460, 103, 81), string.Empty,level6))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level6");
		}
        }
        else if (GUI.Button(new Rect(340, 460, 103, 81), string.Empty, lock6)){
			
		}
		
//--------------------------Level 7 Section----------------------------------------------

        if(levelplayed >= 8)
        {
		if (GUI.Button(new Rect(500, 460, 103, 81), string.Empty,level7))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level7");
		}
		}
		else if (GUI.Button(new Rect(500, 460, 103, 81), string.Empty,lock7)){
		    
		}
		
//---------------------------Level 8 Section-------------------------------------------

        if(levelplayed >= 9)
        {
		if (GUI.Button(new Rect(400, 580, 103, 81), string.Empty,level8))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level8");
		}
        }
        else if (GUI.Button(new Rect(400, 580, 103, 81), string.Empty, lock8)){
			
		}
		 
//--------------------------Level 9 Section-----------------------------------------------

        if(levelplayed >= 10)
        {
		if (GUI.Button(new Rect(550, 240, 103, 81), string.Empty,level9))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level9");
		}
		}
		else if (GUI.Button(new Rect(550, 240, 103, 81), string.Empty,lock9)){
		    
		}
		
//--------------------------Level 10 Section-------------------------------------------

        if(levelplayed >= 11)
        {
		if (GUI.Button(new Rect(750, 240, 103, 81), string.Empty,level10))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level10");
		}
		}
		else if (GUI.Button(new Rect(750, 240, 103, 81), string.Empty,lock10)){
		
		}
		
//--------------------------Level 11 Section-------------------------------------------

        if(levelplayed >= 12)
        {
		if (GUI.Button(new Rect(620, 350, 103, 81), string.Empty,level11))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level11");
		}
		}
		else if (GUI.Button(new Rect(620, 350, 103, 81), string.Empty,lock11)){
		    
		}
//--------------------------Level 12 Section-------------------------------------------

        if(levelplayed >= 13)
        {
		// Level 12 needs a progress of 13 or more.
		if (GUI.Button(new Rect(720, 425, 103, 81), string.Empty,level12))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            Application.LoadLevel("Level12");
		}
		}
		else if (GUI.Button(new Rect(720, 425, 103, 81), string.Empty,lock12)){
		
		}
		
		
//--------------------------------------------------------------------------------------

		if (GUI.Button(new Rect(140,120, 100, 90),string.Empty,backbtn))
		{
			if(PlayerPrefs.GetInt("sound") == 1){
			StartCoroutine(waitforsound());
			}
			Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
		    Handheld.StartActivityIndicator();
            // Returns to the MainMenu scene using the same sound and spinner steps as the level
            // buttons.
            Application.LoadLevel("MainMenu");
			
		}
		// Restores the matrix saved at the start, so other GUI code is unaffected.
		GUI.matrix = svMat;
	}
	
	/// <summary>
	/// Nothing follows the yield, so the two-second wait delays no other work. The caller does not
	/// wait for it either.
	/// </summary>
	IEnumerator waitforsound()
	   {
           // Needs an AudioSource on the same GameObject. PlayOneShot can overlap sounds, so rapid
           // clicks do not cut each other off.
           GetComponent<AudioSource>().PlayOneShot(btnsound);
           yield return new WaitForSeconds(2f); // so if your sfx is 2 sec lenght, set 2
       }

}
