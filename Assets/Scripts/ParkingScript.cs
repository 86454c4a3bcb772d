/*
 * Marks the level won when the player enters this trigger by playing a music clip, setting the
 * success flag and hiding the marker.
 */
using UnityEngine;

public class ParkingScript : MonoBehaviour {

	AudioScript mAudioScript;

	// Use this for initialization
	void Start () {
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Player") {
			mAudioScript.playMusic(11);
			StaticVariables.GameSuccess = true;
			// Disabling the collider stops a second entry from firing again.
			gameObject.GetComponent<BoxCollider>().enabled = false;
			gameObject.animation.Stop();
			// The first two children must exist.
			for(int i=0;i<2;i++)
				gameObject.transform.GetChild(i).gameObject.SetActive(false);
		}
	}
}
