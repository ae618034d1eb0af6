/*
 * Drives a patrolling bear that walks a loop of waypoints, turns on the player once hit, and dies
 * after two bullet collisions when Hit_Body.killedname names it. The float number selects the
 * current leg: 1 goes to target2, 2 to target3, 3 to target4 and 4 back to starttarget. Each leg
 * advances through a short coroutine that sets the next value. Before the loop, starttar sends it
 * to starttarget first. Terrain snapping, the blood overlay, hit counting and the mission-failed
 * flags follow the same pattern as BearIdle.
 */
using UnityEngine;
using System.Collections;


public class BearWAlk : MonoBehaviour {
	

	public 	Vector3 scale;
	public 	float originalWidth = 1024;
	public 	float originalHeight = 768;
	/// <summary>
	/// The first stop of the route and also the point the bear returns to on leg 4.
	/// </summary>
	public	Transform starttarget;
	public	Transform target2;
	public	Transform target3;
	public	Transform target4;
	public 	Transform myTransform;
	public	Transform player;
 	
 	private float distance;	
 	private float distance1;	
 	private float distance2;	
 	private float distance3;	
 	private float distance4;		
 	/// <summary>
 	/// Current patrol leg; Start does not reset it, so it keeps its Inspector value until a
 	/// coroutine changes it.
 	/// </summary>
 	public float number;
 	public	bool death ;
 	
	public	int count;
 	public 	bool hitstatus;
 	/// <summary>
 	/// Set only by waithit, so the first bullet collision switches the bear from patrolling to
 	/// chasing the player.
 	/// </summary>
 	private bool attackmode;
 	
	public	float rotationSpeed = 3;
 	public	float movespeed = 6;
 	/// <summary>
 	/// While true, the bear heads for starttarget before the numbered loop begins.
 	/// </summary>
 	public	bool starttar = true;
 	

	public	AudioClip deathsound;
	public	AudioClip roarsound;
	public	AudioClip playersound;
	private bool playersoundtest = true;
	public static bool triggerenter = false;

	private bool bloodtextshow;
 	public 	Texture bloodtext;
	public	string transformname = string.Empty;
	

	
	// Use this for initialization

	void Start (){	
		
		bloodtextshow = false;
		playersoundtest = true;
		count = 0;
		hitstatus = false;
		attackmode = false;
		roar = true;
		triggerenter = false;
		death = false;
		animstatus = true;
		transformname = myTransform.name;
	}
	
	private bool animstatus = true;
    private bool roar = true;

	// Update is called once per frame

	void Update (){	
		Vector3 pos = myTransform.position;
		float bearheight = myTransform.localScale.y/8;
		myTransform.position = new Vector3(pos.x,Terrain.activeTerrain.SampleHeight(pos) + bearheight,pos.z);
		
		
		if(GUI_Controller.start){
		// Unlike BearIdle, death does not also require gunfire; the name match and two collisions
		// are enough.
		if(Hit_Body.killedname == myTransform.name){
			if(count >= 2){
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
		// A dead bear neither attacks nor patrols.
		if(!death){
			if(attackmode){
				distance = (player.position - myTransform.position).magnitude;
					if(distance>10){
						myTransform.animation.Play("run");
						Vector3 relativepos = player.position - myTransform.position;
				       	relativepos.y = 0;
				       	myTransform.rotation =  Quaternion.Slerp(	myTransform.rotation,
																Quaternion.LookRotation(relativepos),
															rotationSpeed*Time.deltaTime);
			    		// Chasing uses a fixed speed of 10 instead of movespeed.
			    		myTransform.position += myTransform.forward*10*Time.deltaTime;
					}
				// In range, it bites and starts Waitattack, which fails the mission after 2 s
				// unless the bear has died.
				if(distance<10 && GUI_Controller.gamegui){



						if(playersoundtest){
							if(PlayerPrefs.GetInt("sound") == 1){
							audio.PlayOneShot(playersound);
							}
							playersoundtest = false;
						}
			 			myTransform.animation.Play("2LegsBiteAttack");
						StartCoroutine(Waitattack(2.0f));
				}
			}
			// Patrol runs only when the bear is neither chasing nor in its 0.3 s hit reaction.
			if(!attackmode && !hitstatus){
				if(starttar){
					distance = (starttarget.position - myTransform.position).magnitude;
					
					if(distance>5){
						myTransform.animation.Play("walk");
						Vector3 relativepos = starttarget.position - myTransform.position;
				       	relativepos.y = 0;
				       	
				       	myTransform.rotation =  Quaternion.Slerp(	myTransform.rotation,
																Quaternion.LookRotation(relativepos),
															rotationSpeed*Time.deltaTime);
			    		myTransform.position += myTransform.forward*movespeed*Time.deltaTime;

					}
					// On arrival it roars and clears starttar; 2.02 s later Waitone sets number to
					// 1 and the loop begins.
					if(distance<5){
						myTransform.animation.Play("4LegsRoar");
						starttar = false;
						StartCoroutine(Waitone(2.020f));
					}
				}
				// Each leg walks at movespeed until it is within 5 units, then hands off to the
				// next value of number.
				if(number == 1){
					distance1 = (target2.position - myTransform.position).magnitude;
					
					if(distance1>5){
						myTransform.animation.Play("walk");
						Vector3 relativepos = target2.position - myTransform.position;
				       	relativepos.y = 0;
				       	
				       	myTransform.rotation =  Quaternion.Slerp(	myTransform.rotation,
																Quaternion.LookRotation(relativepos),
															rotationSpeed*Time.deltaTime);
			    		myTransform.position += myTransform.forward*movespeed*Time.deltaTime;

					}
					if(distance1<5){
						StartCoroutine(Waittwo(0));
					}
				}
				if(number == 2){
					distance2 = (target3.position - myTransform.position).magnitude;
					
					if(distance2>5){
						myTransform.animation.Play("walk");
						Vector3 relativepos = target3.position - myTransform.position;
				       	relativepos.y = 0;
				       	
				       	myTransform.rotation =  Quaternion.Slerp(	myTransform.rotation,
																Quaternion.LookRotation(relativepos),
															rotationSpeed*Time.deltaTime);
			    		myTransform.position += myTransform.forward*movespeed*Time.deltaTime;

					}
					// The roar at target3 delays the switch to leg 3 by 2.02 s.
					if(distance2<5){
						myTransform.animation.Play("4LegsRoar");
						StartCoroutine(Waitthree(2.020f));
					}
				}
				if(number == 3){
					distance3 = (target4.position - myTransform.position).magnitude;
					
					if(distance3>5){
						myTransform.animation.Play("walk");
						Vector3 relativepos = target4.position - myTransform.position;
				       	relativepos.y = 0;
				       	
				       	myTransform.rotation =  Quaternion.Slerp(	myTransform.rotation,
																Quaternion.LookRotation(relativepos),
															rotationSpeed*Time.deltaTime);
			    		myTransform.position += myTransform.forward*movespeed*Time.deltaTime;

					}
					if(distance3<5){
						StartCoroutine(Waitfour(0));
					}
				}
				// The return leg walks at a fixed speed of 3; on arrival Waitone(0) sets number
				// back to 1, closing the loop.
				if(number == 4){
					distance = (starttarget.position - myTransform.position).magnitude;
					
					if(distance>5){
						myTransform.animation.Play("walk");
						Vector3 relativepos = starttarget.position - myTransform.position;
				       	relativepos.y = 0;
				       	
				       	myTransform.rotation =  Quaternion.Slerp(	myTransform.rotation,
																Quaternion.LookRotation(relativepos),
															rotationSpeed*Time.deltaTime);
			    		myTransform.position += myTransform.forward*3*Time.deltaTime;

					}
					// At exactly 5 units no branch of the leg applies.
					if(distance<5){
						StartCoroutine(Waitone(0));
					}
				}
				
			}
			}
		}
	}


	void OnGUI(){

		// Scales the 1024x768 design space to the screen; an 800x600 screen gives about (0.78,
		// 0.78).
		scale.x = Screen.width/originalWidth;
		scale.y = Screen.height/originalHeight;
		scale.z = 1;
		var svMat = GUI.matrix;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, scale);



		if(bloodtextshow){
			GUI.DrawTexture(new Rect(originalWidth/2-300, originalHeight/2-250, 600, 500),bloodtext);
		}

		// Restores the saved matrix so later GUI drawing is not scaled.
		GUI.matrix = svMat;
	}

	void OnTriggerEnter (Collider col) {

		// A bullet trigger fails the mission after one second and is not counted as a hit.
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
	
	IEnumerator Waitattack(float waitTime){

		bloodtextshow = true;
		
		yield return new WaitForSeconds(waitTime);
			bloodtextshow = false;
		if(!death){
		GUI_Controller.missioncomplete = false;
		GUI_Controller.missionfailed = true;
		}
	}
	

	IEnumerator Wait(float waitTime){
		yield return new WaitForSeconds(waitTime);	
		GUI_Controller.missioncomplete = false;
		GUI_Controller.missionfailed = true;
	}
	

	IEnumerator Waitone(float waitTime){
		yield return new WaitForSeconds(waitTime);	
		number = 1;
	}

	IEnumerator Waittwo(float waitTime){
		yield return new WaitForSeconds(waitTime);	
		number = 2;

	}
	IEnumerator Waitthree(float waitTime){
		yield return new WaitForSeconds(waitTime);	
		// The guard lets this coroutine move number only from 2 to 3, so a late run after the bear
		// has moved on does not send it back to leg 3.
		if(number == 2) number = 3;

	}
	IEnumerator Waitfour(float waitTime){
		yield return new WaitForSeconds(waitTime);	
		number = 4;

	}

	/// <summary>
	/// Plays the hit reaction, then after 0.3 s turns on attack mode and clears hitstatus.
	/// </summary>
	IEnumerator waithit(){
 		myTransform.animation.Play("4LegsGetHit");
 		yield return new WaitForSeconds(.3f);
 		attackmode = true;
 		hitstatus = false;
	}

	

	
}
