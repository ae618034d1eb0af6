/*
 * Puts this object's name in the shared killedname when a Bullet-tagged object collides with it;
 * each Start clears that name.
 */
using UnityEngine;
using System.Collections;

public class Hit_Body : MonoBehaviour {

	public static string killedname = string.Empty;

	void Start (){
		killedname = string.Empty;
	}

	void OnCollisionEnter (Collision collision) {

		if (collision.gameObject.tag == ("Bullet")){
			killedname = transform.name;
		}
	}
}
