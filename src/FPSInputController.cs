/*
 * Sets the static gunfire flag on a Fire1 press and clears it at Start.
 */
using UnityEngine;
using System.Collections;

public class FPSInputController : MonoBehaviour {

	public static bool gunfire;

	void Start (){
		gunfire = false;
	}

	void Update (){
		if(Input.GetButtonDown("Fire1")){
			gunfire = true;
		}
	}
}
