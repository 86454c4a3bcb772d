/*
 * Flies the camera through the children of the CameraPos-tagged object, one tween per waypoint,
 * then hands control to the follow camera and shows the objective panel. The moving flag makes
 * each leg wait until the previous tween's Done callback has fired.
 */
using UnityEngine;

public class CamMovement : MonoBehaviour {
	
	public Transform[] WayPoints;
	
	int i = 0;
	public bool moving = false;
	public float speed;
    bool Onetime = true;
	public GameObject Objective;
	// Use this for initialization
	void Start () {
		
		// The array length set in the inspector decides how many children are taken, so the parent
		// needs at least that many or GetChild throws.
		for (int temp= 0; temp<WayPoints.Length; temp++) {
		WayPoints [temp] = GameObject.FindWithTag ("CameraPos").transform.GetChild (temp).gameObject.transform;
		}
		transform.position = WayPoints [0].position;
		transform.rotation = WayPoints [0].rotation;
	}
	

	void Update () {
		if ((moving == false) && (i < WayPoints.Length-1)) 
		{
			i++;
			moving = true;
			iTween.MoveTo(this.gameObject, iTween.Hash("position", WayPoints[i], "EaseType", "linear", "speed", speed, "oncompletetarget", this.gameObject, "time", 0.3f, "oncomplete", "Done"));
			
		}
		// Onetime keeps this LookTo from restarting every frame once the last waypoint has become
		// the target.
		if (i == WayPoints.Length-1 && Onetime) 
		{
			Onetime = false;
			iTween.LookTo(this.gameObject, WayPoints[i].position, 2f);
			
		}
		
	}

	void Done(){

		moving = false;
		if (i == WayPoints.Length-1) 
		{
			
			Invoke("CarNow",0f);

		}
	}
	
	void CarNow()
	{
		GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowOld>().enabled = true;
		Objective.SetActive(true);
	}
}
