/*
 * Lets an OK button dismiss the objective panel: a press plays the click sound and a release
 * deactivates Objective. The handlers are attached only when OKbutton is assigned.
 */
using UnityEngine;

public class OkButton : MonoBehaviour {
	
	#region Properties
	public GameObject OKbutton;
	public GameObject Objective;
	#endregion
	#region Properties
	private AudioScript mAudioScript;
	#endregion
	void Start()
	{	
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		if(OKbutton != null)
		{
			OKbutton.GetComponent<DialogButton>().TouchDown_Click_Event += OKbuttonClickListener;
			OKbutton.GetComponent<DialogButton>().TouchUp_Click_Event += OKbuttonUpClickListener;
		}
	}	
	
	void OKbuttonClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void OKbuttonUpClickListener(GameObject sender)
	{
		Objective.SetActive(false);
	}
}
