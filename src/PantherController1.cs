/*
 * Moves an animated animal through a looping patrol of four waypoints and keeps it resting on the
 * active terrain. The float number is the stage: starttar covers the first walk, and each arrival
 * starts a timed coroutine that moves it to the next stage, with stage 4 leading back to stage 1.
 * A bullet entering the trigger sets a static flag and fails the mission after one second.
 * Matching Hit_Body.killedname plays Death once and counts the kill.
 */
using UnityEngine;
using System.Collections;

public class PantherController1 : MonoBehaviour
{
	public Transform starttarget; 
	public Transform target2;
	public Transform target3;
	public Transform target4;
	 public float rotationSpeed = 3;
	 public float movespeed = 6;
	 public Transform myTransform;
	 float distance;
	 float distance1;
	 float distance2;
	 float distance3;
	 float distance4;
	 public bool starttar = true;
	 /// <summary>
	 /// Patrol stage: 0 before the first arrival, then 1 to 3 for target2 to target4, and 4 for the
	 /// return to starttarget.
	 /// </summary>
	 public float number;
	 public string transformname = string.Empty;
	 public bool death;
	 /// <summary>
	 /// Static, so it is shared by every instance; each Start resets it to false.
	 /// </summary>
	 public static bool triggerenter = false;
	 
	 /// <summary>
	 /// Ensures a kill plays Death and increments the counter only once.
	 /// </summary>
	 bool animstatus = true;
	 
	 void Start()
	 {
	 	triggerenter = false;
	 	death = false;
	 	animstatus = true;
	 	transformname = myTransform.name;
	 }
	 
	 void Update () 
	 {
	 	Vector3 position = myTransform.position;
		// A localScale.y of 2 raises the model 0.25 above the sampled terrain height. This runs
		// even when the animal is dead or the game has not started.
		float offsetY = myTransform.localScale.y / 8f;

		myTransform.position = new Vector3(position.x, Terrain.activeTerrain.SampleHeight(position) + offsetY, position.z);
	 	
	 	if(GUI_Controller.start == true)
	 	{
	 	if(Hit_Body.killedname == myTransform.name && animstatus == true)
  	    {
  	    	myTransform.animation.Play("Death");
            death = true;
            animstatus = false;
            BearCounter.killedBear++;
  	    }
  	    
  	    if(death == false)
  	    {
	
	if(starttar == true)
	{
	  distance = (starttarget.position - myTransform.position).magnitude;
	  
	  // At a distance of exactly 5, neither branch runs, so the animal stands still that frame.
	  if (distance > 5) 
	  {
	     myTransform.animation.Play("Walk");
		 Vector3 direction = starttarget.position - myTransform.position;
		 direction.y = 0;
		 myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		 myTransform.position += myTransform.forward * movespeed * Time.deltaTime;
	  }
	  
	if(distance < 5)
  	  {
  	  	myTransform.animation.Play("Hiss");
  	  	starttar = false;
      	// While within range, a new coroutine starts on every frame, so several timers can be
      	// running at once.
      	StartCoroutine(Waitone(3.0f));
  	  }
	}	

	if(number == 1)
	{
	   distance1 = (target2.position - myTransform.position).magnitude;
	  if (distance1 > 5) 
	  {
	     myTransform.animation.Play("Walk");
		 Vector3 direction = target2.position - myTransform.position;
		 direction.y = 0;
		 myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		 myTransform.position += myTransform.forward * movespeed * Time.deltaTime;
	  }
	  
	  if(distance1 < 5)
  	  {
  	  	myTransform.animation.Play("Idle");
  	  	StartCoroutine(Waittwo(4.0f));
  	  }
	}
	
	if(number == 2)
	{
	   distance2 = (target3.position - myTransform.position).magnitude;
	  
	  if (distance2 > 5) 
	  {
	     myTransform.animation.Play("Walk");
		 Vector3 direction = target3.position - myTransform.position;
		 direction.y = 0;
		 myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		 myTransform.position += myTransform.forward * movespeed * Time.deltaTime;
	  }
	  
	  if(distance2 < 5)
  	  {
  	  	myTransform.animation.Play("Hiss");
  	  	StartCoroutine(Waitthree(2.0f));
  	  }
	}
	
	if(number == 3)
	{
	   distance3 = (target4.position - myTransform.position).magnitude;
	  
	  if (distance3 > 5) 
	  {
	     myTransform.animation.Play("Walk");
		 Vector3 direction = target4.position - myTransform.position;
		 direction.y = 0;
		 myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		 myTransform.position += myTransform.forward * movespeed * Time.deltaTime;
	  }
	  
	  if(distance3 < 5)
  	  {
  	  	myTransform.animation.Play("Idle");
  	  	StartCoroutine(Waitfour(2.0f));
  	  }
	}
	
	if(number == 4)
	{
	  distance = (starttarget.position - myTransform.position).magnitude;
	  
	  if (distance > 5) 
	  {
	     myTransform.animation.Play("Walk");
		 Vector3 direction = starttarget.position - myTransform.position;
		 direction.y = 0;
		 myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(direction), rotationSpeed * Time.deltaTime);
		 // The return leg uses a fixed speed of 3 instead of movespeed.
		 myTransform.position += myTransform.forward * 3 * Time.deltaTime;
	  }
	  
	  if(distance < 5)
  	  {
  	  	myTransform.animation.Play("Hiss");
  	  	// Waitone sets the stage back to 1, so the patrol repeats.
  	  	StartCoroutine(Waitone(4.0f));
  	  }
	}
  	  }
  	  
	}
	}
	
	void OnTriggerEnter(Collider col)
    {
    	// Only objects tagged Bullet count; the bullet is removed and the mission-failed timer
    	// starts.
    	if(col.tag == "Bullet")
    	{
    		Debug.Log("enter");
    		Destroy(col.gameObject);
    		triggerenter = true;
    		StartCoroutine(Wait(1.0f));		
    	}
    }
    
    void OnCollisionEnter(Collision collision)
    {
    	if(collision.gameObject.tag == "Bullet")
            {
                Destroy(collision.gameObject);
            }
    }
    
    /// <summary>
    /// After the delay it overrides any completion and marks the mission failed through
    /// GUI_Controller's statics.
    /// </summary>
    IEnumerator Wait(float waitTime) {
         yield return new WaitForSeconds(waitTime);
         GUI_Controller.missioncomplete = false;
         GUI_Controller.missionfailed = true;
    }
    
    IEnumerator Waitone(float waitTime) {
         yield return new WaitForSeconds(waitTime);
         number = 1;
    }
    
    IEnumerator Waittwo(float waitTime) {
         yield return new WaitForSeconds(waitTime);
         // The check stops a later-finishing timer from setting stage 2 after number has already
         // moved on.
         if(number == 1) number = 2;
    }
    
    IEnumerator Waitthree(float waitTime) {
         yield return new WaitForSeconds(waitTime);
         number = 3;
    }
    
     IEnumerator Waitfour(float waitTime) {
         yield return new WaitForSeconds(waitTime);
         number = 4;
    }
}
