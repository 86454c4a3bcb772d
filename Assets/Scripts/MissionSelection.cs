using UnityEngine;
using UnityEngine.UI;

public class MissionSelection : MonoBehaviour {
	
	public Camera HudCamera;
	public GameObject Loading;
	RaycastHit hit;
	Ray myRay;
	
	public GameObject[] Buttons;
	AudioScript mAudioScript;
	public int unlocking_no;
	public int unlocking_no1;

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		mAudioScript = GameObject.Find ("HudCamera").GetComponent<AudioScript> ();
		mAudioScript.playMusic (-1);
		if (PlayerPrefs.GetInt ("TimeChallenge") == 2) {
			if (PlayerPrefs.GetInt ("UnlockedLevels") == 0) {
				PlayerPrefs.SetInt ("UnlockedLevels", 1);
				unlocking_no = PlayerPrefs.GetInt ("UnlockedLevels");
			} else {
				unlocking_no = PlayerPrefs.GetInt ("UnlockedLevels");
			}
			StaticVariables.LevelCounter = unlocking_no;
			Buttons [StaticVariables.LevelCounter - 1].GetComponent<Animation> ().enabled = true;
			unlockLevels (unlocking_no);
		}
		if (PlayerPrefs.GetInt ("TimeChallenge") == 1) {
			if (PlayerPrefs.GetInt ("UnlockedLevels1") == 0) {
				PlayerPrefs.SetInt ("UnlockedLevels1", 1);
				unlocking_no1 = PlayerPrefs.GetInt ("UnlockedLevels1");
			} else {
				unlocking_no1 = PlayerPrefs.GetInt ("UnlockedLevels1");
			}
			StaticVariables.LevelCounter = unlocking_no1;
			Buttons [StaticVariables.LevelCounter - 1].GetComponent<Animation> ().enabled = true;
			unlockLevels1 (unlocking_no1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		{
			myRay = HudCamera.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (myRay, out hit)) {
				if (Input.GetMouseButtonUp (0)) {
					if(PlayerPrefs.GetInt ("TimeChallenge") !=1)
						myBtnUpFunctions (hit);
					else
						myBtnUpFunctions1 (hit);
				}
				if (Input.GetMouseButtonDown (0)) {
					myBtnDownFunctions (hit);
				}
			}
		}
		
		#if UNITY_ANDROID
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel("ModeSelection");
		}
		#endif
	}
	
	void myBtnUpFunctions(RaycastHit mhit)
	{
		for(int count=0; count<Buttons.Length; count++)
		{
			if(mhit.collider.gameObject==Buttons[count].gameObject)
			{
				levelSelect(count);
				if(PlayerPrefs.GetInt("UnlockedLevels")>= StaticVariables.LevelCounter){
					mAudioScript.playButtonClickSound();
					PlayerPrefs.SetInt("SelectedLevel",StaticVariables.LevelCounter);
					PlayerPrefs.Save();
					Loading.SetActive(true);
					Application.LoadLevel("Levels");
				}
			}
		}
	}
	
	void myBtnUpFunctions1(RaycastHit mhit)
	{
		for(int count=0; count<Buttons.Length; count++)
		{
			if(mhit.collider.gameObject==Buttons[count].gameObject)
			{
				levelSelect(count);
				if(PlayerPrefs.GetInt("UnlockedLevels1")>= StaticVariables.LevelCounter){
					mAudioScript.playButtonClickSound();
					PlayerPrefs.SetInt("SelectedLevel1",StaticVariables.LevelCounter);
					PlayerPrefs.Save();
					Loading.SetActive(true);
					Application.LoadLevel("Levels");
				}
			}
		}
	}
	
	void myBtnDownFunctions(RaycastHit mhit)
	{
	}
	
	void levelSelect(int level)
	{
		StaticVariables.LevelCounter = level + 1;
	}
	
	void unlockLevels(int num)
	{
		for(int i=0;i<num;i++)
		{
			Buttons[i].transform.GetChild(0).gameObject.SetActive(false);
			Color c = Buttons[i].GetComponent<Renderer>().material.color;
			c.a += 1;
			Buttons[i].GetComponent<Renderer>().material.color = c;
			Buttons[i].GetComponent<BoxCollider>().enabled = true;
		}
	}
	void unlockLevels1(int num)
	{
		for(int i=0;i<num;i++)
		{
			Buttons[i].transform.GetChild(0).gameObject.SetActive(false);
			Color c = Buttons[i].GetComponent<Renderer>().material.color;
			c.a += 1;
			Buttons[i].GetComponent<Renderer>().material.color = c;
			Buttons[i].GetComponent<BoxCollider>().enabled = true;
		}
	}

	public void BackButton(){
		mAudioScript.playButtonClickSound();
		Application.LoadLevel ("ModeSelection");
	}
}
