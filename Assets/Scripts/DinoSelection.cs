/*
 * Runs the dinosaur picker screen: each button plays a click sound on touch-down and acts on
 * touch-up, either changing scene or stepping the shared static StaticVariables.DinoID up or down.
 * Update reads that ID every frame, eases the Main Camera toward a fixed position for it, and
 * hides whichever arrow would leave the range 1 to 5. Start must find the AudioScript on HudCamera
 * before any touch-down handler can play a sound.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class DinoSelection : MonoBehaviour
{
	public GameObject Back;
	public GameObject Select;
	public GameObject Forward;
	public GameObject Backward;

	public GameObject[] Dino;
	
	AudioScript mAudioScript;

	bool isOneTime = true;

	// Use this for initialization
	void Start ()
	{
		// Time.deltaTime is scaled by timeScale, so setting it to 1 keeps the camera easing in
		// Update from stalling if it was left at 0 before this scene loaded.
		Time.timeScale = 1;

		Select.GetComponent<DialogButton> ().TouchDown_Click_Event += SelectClickListener;
		Select.GetComponent<DialogButton> ().TouchUp_Click_Event += SelectUpClickListener;

		Back.GetComponent<DialogButton> ().TouchDown_Click_Event += BackClickListener;
		Back.GetComponent<DialogButton> ().TouchUp_Click_Event += BackUpClickListener;

		Forward.GetComponent<DialogButton> ().TouchDown_Click_Event += ForwardClickListener;
		Forward.GetComponent<DialogButton> ().TouchUp_Click_Event += ForwardUpClickListener;
		
		Backward.GetComponent<DialogButton> ().TouchDown_Click_Event += BackwardClickListener;
		Backward.GetComponent<DialogButton> ().TouchUp_Click_Event += BackwardUpClickListener;
		
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);
	}

	void BackClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound ();
	}

	void BackUpClickListener (GameObject sender)
	{
		SceneManager.LoadScene ("MainMenuScene");
	}

	void SelectClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound ();
	}

	void SelectUpClickListener (GameObject sender)
	{
		SceneManager.LoadScene ("ModeSelection");
	}
	void ForwardClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound ();
	}

	void ForwardUpClickListener (GameObject sender)
	{
		// This step has no upper bound check of its own; the range holds only because Update hides
		// Forward once DinoID reaches 5.
		StaticVariables.DinoID++;
		isOneTime = true;
	}

	void BackwardClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound ();
	}

	void BackwardUpClickListener (GameObject sender)
	{
		StaticVariables.DinoID--;
		isOneTime = true;
	}

	// Update is called once per frame
	void Update ()
	{
		// Each branch moves the camera by a Time.deltaTime fraction of the remaining distance, so
		// at 60 fps it covers about 1/60 of the gap per frame and slows as it nears the target.
		// The x targets for IDs 1 to 5 are 544, 504, 456, 408 and 364. An ID outside 1 to 5
		// matches no branch, so the camera stays where it is.
		if (StaticVariables.DinoID == 1) {
			Backward.SetActive (false);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3 (544, 9, 184), Time.deltaTime);

		}
		if (StaticVariables.DinoID == 2) {
			Forward.SetActive (true);
			Backward.SetActive (true);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3 (504, 9, 184), Time.deltaTime);

		}
		if (StaticVariables.DinoID == 3) {
			Forward.SetActive (true);
			Backward.SetActive (true);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3 (456, 9, 184), Time.deltaTime);

		}
		if (StaticVariables.DinoID == 4) {
			Forward.SetActive (true);
			Backward.SetActive (true);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3 (408, 9, 184), Time.deltaTime);

		}
		if (StaticVariables.DinoID == 5) {
			Forward.SetActive (false);
			GameObject.Find ("Main Camera").transform.localPosition = Vector3.Lerp (GameObject.Find ("Main Camera").transform.localPosition, new Vector3 (364, 9, 184), Time.deltaTime);

		}
	}
}
