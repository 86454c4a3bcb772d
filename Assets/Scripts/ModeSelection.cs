/*
 * Runs the mode-selection menu: each button plays a click sound on press and acts on release. Free
 * mode loads FreeModeScene directly. Classic stores 1 and Challenge stores 2 under the
 * TimeChallenge PlayerPrefs key, and both then load LevelSelection. Back and Escape return to
 * DinoSelection. Update spins the main camera slowly about its own up axis.
 */
using UnityEngine;

public class ModeSelection : MonoBehaviour {
	
	#region Properties
	public GameObject FreeMode;
	public GameObject Challenge;
	public GameObject Back;
	public GameObject Classic;
	#endregion
	#region Properties
	private AudioScript mAudioScript;
	#endregion
	void Start()
	{	
		// This must be assigned before any button is pressed, because every press handler uses
		// mAudioScript; it is found on the HudCamera object.
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		FreeMode.GetComponent<DialogButton>().TouchDown_Click_Event += FreeModeClickListener;
		FreeMode.GetComponent<DialogButton>().TouchUp_Click_Event += FreeModeUpClickListener;
		
		Challenge.GetComponent<DialogButton>().TouchDown_Click_Event += ChallengeClickListener;
		Challenge.GetComponent<DialogButton>().TouchUp_Click_Event += ChallengeUpClickListener;
		
		Classic.GetComponent<DialogButton>().TouchDown_Click_Event += ClassicClickListener;
		Classic.GetComponent<DialogButton>().TouchUp_Click_Event += ClassicUpClickListener;
		
		Back.GetComponent<DialogButton>().TouchDown_Click_Event += BackClickListener;
		Back.GetComponent<DialogButton>().TouchUp_Click_Event += BackUpClickListener;
		
		mAudioScript.playMusic(-1);
	}
	
	//FreeMode
	void FreeModeClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void FreeModeUpClickListener(GameObject sender)
	{
		Application.LoadLevel("FreeModeScene");
	}
	
	//Challenge
	void ChallengeClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void ChallengeUpClickListener(GameObject sender)
	{
		// The value is written before the scene load so it is already stored when LevelSelection
		// starts.
		PlayerPrefs.SetInt("TimeChallenge", 2);
		Application.LoadLevel("LevelSelection");
	}
	
	//Classic
	void ClassicClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void ClassicUpClickListener(GameObject sender)
	{
		PlayerPrefs.SetInt("TimeChallenge", 1);
		Application.LoadLevel("LevelSelection");
	}
	
	//BACK
	void BackClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void BackUpClickListener(GameObject sender)
	{
		Application.LoadLevel("DinoSelection");
	}
	
		// Update is called once per frame
	void Update () {
		
			// The rotation is scaled by deltaTime so it stays at 20 degrees per second at any
			// frame rate; at 60 fps that is about 0.33 degrees a frame.
			GameObject.FindWithTag ("MainCamera").transform.Rotate (Vector3.up * 20 * Time.deltaTime);
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				Application.LoadLevel("DinoSelection");
			}
		
	}
}
