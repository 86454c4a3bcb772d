/*
 * Drives the main menu: Start resets timeScale, shows an advertisement, wires each button's
 * touch-down to a click sound and its touch-up to its action, then starts music. Play opens
 * DinoSelection, while the other two buttons open store pages outside the app. Update quits the
 * application on Escape.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

public class MainMenuClickListeners : MonoBehaviour
{
	public GameObject Play;
	public GameObject RateUs;
	public GameObject MoreApps;

	AudioScript mAudioScript;

	// Use this for initialization
	void Start ()
	{
		Time.timeScale = 1;
		// Because this call is in Start, an advertisement is shown every time this scene loads,
		// including returns from the Back button in DinoSelection.
		Advertisement.Show ();

		Play.GetComponent<DialogButton> ().TouchDown_Click_Event += PlayClickListener;
		Play.GetComponent<DialogButton> ().TouchUp_Click_Event += PlayUpClickListener;

		RateUs.GetComponent<DialogButton> ().TouchDown_Click_Event += RateUsClickListener;
		RateUs.GetComponent<DialogButton> ().TouchUp_Click_Event += RateUsUpClickListener;

		MoreApps.GetComponent<DialogButton> ().TouchDown_Click_Event += MoreAppsClickListener;
		MoreApps.GetComponent<DialogButton> ().TouchUp_Click_Event += MoreAppsUpClickListener;

		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);
	}

	void RateUsClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound ();
	}

	void RateUsUpClickListener (GameObject sender)
	{
		Application.OpenURL ("https://play.google.com/store/apps/details?id=com.samplestudio.wild.dinosaur.maze.runner.simulator");

	}

	void MoreAppsClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound ();
	}

	void MoreAppsUpClickListener (GameObject sender)
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Sample%20Studio&hl=en");
	}

	void PlayClickListener (GameObject sender)
	{
		mAudioScript.playButtonClickSound ();
	}

	void PlayUpClickListener (GameObject sender)
	{
		SceneManager.LoadScene ("DinoSelection");
	}

	// Update is called once per frame
	void Update ()
	{
		// On Android the hardware back button is reported as KeyCode.Escape, so pressing it here
		// quits the app.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			Application.Quit ();
		}
	}
}
