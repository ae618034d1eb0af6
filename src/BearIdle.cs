/*
 * Drives one bear that stands idle until the player fires, then chases and bites. Every frame the
 * bear is first snapped to the terrain height. While idle, it dies if gunfire is active,
 * Hit_Body.killedname matches its name and it has taken two bullet collisions. If gunfire is
 * active and another name is reported, it roars and leaves idle after 1.6 s. Once out of idle and
 * GUI_Controller.start is set, it runs at target and bites within 10 units. The bite shows a blood
 * overlay and, two seconds later, flags the mission failed unless the bear has died.
 */
using UnityEngine;
using System.Collections;


public class BearIdle : MonoBehaviour {
	

	public 	Vector3 scale;
	public 	float originalWidth = 1024;
	public 	float originalHeight = 768;
	public	Transform target;
	public 	Transform myTransform;
 	
 	private float distance;	
	public	float rotationSpeed = 3;
 	public	float movespeed = 10;

	private bool animstatus = true;
	private bool idlestate = true;
    private bool roar = true;
 	
 	public	bool death ;
	public	string transformname = string.Empty;
	/// <summary>
	/// Number of bullet collisions so far; at 2 or more the death branch runs.
	/// </summary>
	public	int count;
 	public 	bool hitstatus;
 	

	public	AudioClip deathsound;
	public	AudioClip roarsound;
	public	AudioClip playersound;
	private bool playersoundtest = true;
	/// <summary>
	/// Static, so every bear script of this class shares it; Start resets it and a bullet trigger
	/// sets it.
	/// </summary>
	public static bool triggerenter = false;

	private bool bloodtextshow;
 	public 	Texture bloodtext;
	
	// Use this for initialization

	void Start (){	

		playersoundtest = true;
		bloodtextshow = false;
		idlestate = true;
		roar = true;
		count = 0;
		hitstatus = false;
		triggerenter = false;
		death = false;
		animstatus = true;
		transformname = myTransform.name;
	}
	
	// Update is called once per frame

	void Update (){	


		Vector3 pos = myTransform.position;
		// Lifts the bear above the sampled terrain by an eighth of its Y scale, so a scale of 8
		// sits it 1 unit up.
		float bearheight = myTransform.localScale.y/8;
		myTransform.position = new Vector3(pos.x,Terrain.activeTerrain.SampleHeight(pos) + bearheight,pos.z);
		

		if(idlestate){
			if(!FPSInputController.gunfire){
				myTransform.animation.Play("idle4Legs");
			}
			if(FPSInputController.gunfire ){
				// Only the bear named by Hit_Body.killedname handles hits; the others skip to the
				// roar branch below.
				if(Hit_Body.killedname == myTransform.name){
					if(count >= 2){
						// animstatus lets the death block run once, so killedBear counts each bear
						// a single time.
						if(animstatus){
							if(PlayerPrefs.GetInt("sound") == 1){
							audio.PlayOneShot(deathsound);
							}
							myTransform.animation.Play("4LegsDeath");
							death = true;
							animstatus = false;
							BearCounter.killedBear++;
						}
					}
					else if(hitstatus){
						StartCoroutine(waithit());
						if(roar){
							if(PlayerPrefs.GetInt("sound") == 1){
							audio.PlayOneShot(roarsound);
							}
							roar = false;
						}
					}
				}
				else if(!death){
					myTransform.animation.Play("2LegsRoar");
					StartCoroutine(waitfire());
				}
			}
		}
		if(!idlestate){
		// Out of idle, nothing moves or attacks until the game has started.
		if(GUI_Controller.start){
			
			if(count >= 2){
				if(animstatus){
					myTransform.animation.Play("4LegsDeath");
					death = true;
					animstatus = false;
					BearCounter.killedBear++;
				}
			}
			else if(hitstatus){
				StartCoroutine(waithit());
			}
			if(!death && !hitstatus){
				distance = (target.position - myTransform.position).magnitude;
				// Beyond 10 units it turns toward target on the horizontal plane (y is zeroed, so
				// LookRotation yields yaw only) and steps forward at movespeed per second.
				if(distance>10){
					myTransform.animation.Play("run");
					Vector3 relativepos = target.position - myTransform.position;
			       	relativepos.y = 0;
			       	myTransform.rotation =  Quaternion.Slerp(	myTransform.rotation,
															Quaternion.LookRotation(relativepos),
															rotationSpeed*Time.deltaTime);
			    	myTransform.position += myTransform.forward*movespeed*Time.deltaTime;
				}
				// At exactly 10 units neither the run nor the bite branch applies.
				if(distance<10 && !death && GUI_Controller.gamegui){


						if(playersoundtest){
							if(PlayerPrefs.GetInt("sound") == 1){
							audio.PlayOneShot(playersound);
							}
							playersoundtest = false;
						}

			 			myTransform.animation.Play("2LegsBiteAttack");
						// Waitone shows the overlay for 2 s, then fails the mission unless death
						// was set in the meantime.
						StartCoroutine(Waitone(2.0f));	
					}
			}
			}
			}
	}

	void OnGUI(){

		// Maps the 1024x768 design space to the screen; a 2048x1536 screen gives a scale of (2,
		// 2).
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);



		if(bloodtextshow){
			// A 600x500 rectangle centred in design space, at (212, 134).
			GUI.DrawTexture(new Rect(originalWidth/2-300, originalHeight/2-250, 600, 500),bloodtext);
		}

		// Restores the saved matrix so later GUI drawing is not scaled.
		GUI.matrix = svMat;
	}

	/// <summary>
	/// Unlike a collision, a bullet trigger does not count as a hit; it fails the mission one
	/// second later.
	/// </summary>
	void OnTriggerEnter (Collider col) {

		if (col.tag == ("Bullet")){
			Destroy(col.gameObject);
			triggerenter = true;
			StartCoroutine(Wait(1.0f));
		}
	}

	void OnCollisionEnter (Collision collision) {
	
		if (collision.gameObject.tag == ("Bullet")){
			Destroy(collision.gameObject);
			hitstatus = true;
			count = count+1;
		}

	}

	IEnumerator Wait(float waitTime){
		yield return new WaitForSeconds(waitTime);	
		GUI_Controller.missioncomplete = false;
		GUI_Controller.missionfailed = true;
	}

	IEnumerator Waitone(float waitTime){
 		bloodtextshow = true;
		yield return new WaitForSeconds(waitTime);
			bloodtextshow = false;
		if(!death){
		GUI_Controller.missioncomplete = false;
		GUI_Controller.missionfailed = true;
		}
	}

	IEnumerator waithit(){
 		myTransform.animation.Play("4LegsGetHit");
 		yield return new WaitForSeconds(.3f);
 		// Clearing hitstatus after 0.3 s lets the chase resume.
 		hitstatus = false;
	}

	IEnumerator waitfire(){
		yield return new WaitForSeconds (1.6f);
			idlestate = false;
	}
	
}
