/*
 * Runs the in-game HUD. The pause button plays a click on press and on release opens the pause
 * panel with a Chartboost interstitial; Escape does the same release action. In FreeModeScene the
 * controls and pause button are hidden while that panel is active. Awake enables only the dinosaur
 * whose 1-based index equals StaticVariables.DinoID. In free mode, Start resets shared state and
 * enables one randomly chosen maze.
 */
using UnityEngine;
using ChartboostSDK;

public class ClickListeners : MonoBehaviour {
	
	#region Properties
	public GameObject Controls;
	public GameObject Pause;
	public GameObject PauseObj;
	#endregion
	
	#region Properties
	private CharacterController controller;
	private bool isjumped=false;
	private bool shouldMove;
	public bool isJoyStickTouched;
	private AudioScript mAudioScript;
	public GameObject[] Dinos;
	public GameObject[] Mazes;
	#endregion
	
	void Start()
	{
		// Restores normal time flow when the scene starts, whatever timeScale was left at.
		Time.timeScale = 1;
		controller = GetComponent<CharacterController>();
		
		Pause.GetComponent<DialogButton>().TouchDown_Click_Event += PauseClickListener;
		Pause.GetComponent<DialogButton>().TouchUp_Click_Event += PauseUpClickListener;
				if(Application.loadedLevelName == "FreeModeScene")
			   {
				StaticVariables.reset ();
				
				// Integer Random.Range excludes its maximum, so random is a valid index; an empty
				// Mazes array leaves the loop doing nothing.
				int random = Random.Range(0,Mazes.Length);
				for(int temp=0 ;temp<Mazes.Length; temp++)
				{
					if(temp == random)
					Mazes[temp].SetActive(true);
					else
					Mazes[temp].SetActive(false);
				}
			}
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
		mAudioScript.playMusic(-1);
	}
	
	//Pause
	void PauseClickListener(GameObject sender)
	{
		mAudioScript.playButtonClickSound();
	}
	
	void PauseUpClickListener(GameObject sender)
	{
		PauseObj.SetActive (true);
		Chartboost.showInterstitial(CBLocation.Default);
	}
	
	void Update()
	{
	if(Input.GetKeyDown(KeyCode.Escape) && !StaticVariables.ExitNow)
	{
	PauseUpClickListener(Pause);
	}
	if(Application.loadedLevelName == "FreeModeScene")
	{
	if(PauseObj.activeInHierarchy)
	{
	Controls.SetActive(false);
	Pause.SetActive(false);
	}else if(!PauseObj.activeInHierarchy)
	{
	Controls.SetActive(true);
	Pause.SetActive(true);
	}
	}
	}
	
	void Awake()
	{
		for(int temp=0; temp<Dinos.Length; temp++)
		{
			// Example: DinoID 2 enables Dinos[1] only; a DinoID of 0 or one past the array enables
			// none.
			if(temp == (StaticVariables.DinoID-1))
			Dinos[temp].SetActive(true);
			else
			Dinos[temp].SetActive(false);
		}
	}
	
	
}
