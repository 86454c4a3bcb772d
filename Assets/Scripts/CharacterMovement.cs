/*
 * Walks this CharacterController along the children of the DinoPos-tagged object in order. It
 * turns smoothly toward each one, plays the Player object's Walk clip while moving, and pauses
 * pauseDuration seconds on arrival. On the frame it passes the last waypoint it plays Idle, and
 * after that Update stops moving it.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {
	
	
	public Transform[] waypoint;


	public float patrolSpeed = 3;
	public float pauseDuration;
	public bool loop = true;
	public float dampingLook = 6;
	private float curTime;

	private int currentWaypoint = 0;
	private CharacterController character;

	public Transform Player;
	// Use this for initialization
	void Start () {
	
		for (int temp = 0; temp < waypoint.Length; temp++) {
			waypoint [temp] = GameObject.FindWithTag ("DinoPos").transform.GetChild (temp).gameObject.transform;
		}
		character = GetComponent<CharacterController> ();
		Player = GameObject.FindWithTag ("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (currentWaypoint < waypoint.Length) {
			patrol ();
			if (currentWaypoint == waypoint.Length) {
                Player.GetComponent<Animation>().Play("Idle");
			}
		}
	}	
	
	void patrol(){
		
		Vector3 wayPointRotation = waypoint [currentWaypoint].position;
		// Flattening to this object's height keeps the arrival check and the look rotation
		// horizontal, so a waypoint above or below still counts as reached within 0.3 units.
		wayPointRotation.y = transform.position.y;
		Vector3 distanceFromIt = wayPointRotation - transform.position;
		if (distanceFromIt.magnitude < 0.3f) 
		{
			// A curTime of 0 means the pause has not started at this waypoint; the first arrival
			// frame stamps the time, and it is cleared after advancing.
			if (curTime == 0)
				curTime = Time.time;
			if (Time.time - curTime >= pauseDuration) 
			{
				currentWaypoint ++;
				curTime = 0;
			}
		}
		else {
            Player.GetComponent<Animation>().Play("Walk");
			Quaternion newRotation = Quaternion.LookRotation (wayPointRotation - transform.position);
			transform.rotation = Quaternion.Slerp (transform.rotation, newRotation, Time.deltaTime * dampingLook);
			character.Move(distanceFromIt.normalized * patrolSpeed * Time.deltaTime);
		}
		
	}
}
