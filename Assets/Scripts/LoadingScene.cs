/*
 * Waits 1.5 seconds and then loads MainMenuScene; Invoke finds LoadingUp by its name string, so
 * renaming that method breaks the call.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class LoadingScene : MonoBehaviour
{
	// Use this for initialization
	void Start ()
	{
		Invoke ("LoadingUp", 1.5f);
	}

	void LoadingUp ()
	{
		SceneManager.LoadScene ("MainMenuScene");
	}
}
