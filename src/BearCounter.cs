/*
 * Once the static kill count, zeroed at Start, reaches totalbears, Update marks the mission
 * complete and not failed.
 */
using UnityEngine;
using System.Collections;

public class BearCounter : MonoBehaviour {

	public static int killedBear;
	public int totalbears;

	void Start (){
		killedBear = 0;
	}

	void Update (){
		if(killedBear >= totalbears){
			GUI_Controller.missionfailed = false;
			GUI_Controller.missioncomplete = true;
		}
	}
}
