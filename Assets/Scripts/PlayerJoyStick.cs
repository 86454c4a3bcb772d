/*
 * Drives a touch-only on-screen joystick that steers the Player-tagged character. It claims a
 * touch landing on this object's GUI texture and drags the stick toward it within maxJoyDelta.
 * From that offset it picks a speed band, an animation and a sound, then turns and moves the
 * player's CharacterController. Nothing runs while StaticVariables.game_Pause is set.
 */
using UnityEngine;

public class PlayerJoyStick : MonoBehaviour {
	public Transform player;
	private float speed = 1;
	public float playerSpeed=0.5f;
	public float maxJoyDelta=0.05f;
	public Transform MainCamera;
	public GameObject Pivot;
	
	/// <summary>
	/// Holds the index of the claimed touch in this frame's touch list, or -1 when there is none.
	/// </summary>
	private int touchToWatch = -1;
	private int fingerToWatch = -1;
	
	private bool isonetimeonly = false;
	private CharacterController controller;
	private bool isMovingBackWard= false;
	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta ;
	private Transform joyTrans ;
	private  bool isJoyStickTouched;
	private float distanceSpeed;
	
	private string[]AnimationClipsIdle;
	private string[]AnimationClipsWalk;
	/// <summary>
	/// The idle cursor starts at 3, and runIdleAnim cycles it 3, 4, 5, 1, 2, 3…, so slot 0 is never
	/// played.
	/// </summary>
	private int animIndex = 3;
	
	private AudioScript mAudioScript;
	
	// Use this for initialization
	void Start () {
		joyTrans = transform;
		joystickOrigionalpos =transform.position;

		AnimationClipsIdle = new string[]{"idle", "idle", "idle", "idle", "idle", "idle"};
		AnimationClipsWalk = new string[]{"walk","walk", "run"};
		
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
	}
	
	// Update is called once per frame
	void Update () {
		player = GameObject.FindWithTag ("Player").transform;
		controller = player.gameObject.GetComponent<CharacterController>();
		// On the first frame of a drag, the player is turned to the camera's yaw and the follow
		// camera's horizontal offset is zeroed, so stick directions match the view; isonetimeonly
		// limits this to once per drag.
		if (isJoyStickTouched && !isonetimeonly) 
		{
			isonetimeonly = true;
			player.transform.localEulerAngles = new Vector3 (0, MainCamera.transform.localEulerAngles.y, 0);
			MainCamera.transform.localEulerAngles = new Vector3 (0, player.transform.localEulerAngles.y, 0);
			MainCamera.GetComponent<SmoothFollowOld> ().angle_offsetX = 0;
		}
		if (!StaticVariables.game_Pause) 
		{
			// Indices shift when another finger lifts, so the claimed finger is found again by its
			// fingerId; touchToWatch is -1 once it has lifted.
			touchToWatch = -1;
			for (int i=0; i<Input.touchCount; i++)
				if (isJoyStickTouched && Input.GetTouch (i).fingerId == fingerToWatch)
					touchToWatch = i;
			if ((Input.touchCount > 0) && !isJoyStickTouched) 
			{
			Debug.Log("Coming 1");
				// Only the first touch over the stick graphic is claimed; its index is kept in
				// touchToWatch and its fingerId in fingerToWatch.
				for (int i=0; i<Input.touchCount; i++) {
				if (guiTexture != null) {
				if (guiTexture.HitTest (Input.GetTouch (i).position)) {
							isJoyStickTouched = true;
							touchToWatch = i;
							fingerToWatch = Input.GetTouch (i).fingerId;
							break;
						} 
					}
				}
			}
			else if ((touchToWatch == -1) && isJoyStickTouched) 
			{
			// Release happens when the claimed finger has lifted. The stick snaps back, camera
			// follow resumes and idle plays.
			Debug.Log("Coming 2");
			GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowOld>().isDisabling = false;
				isJoyStickTouched = false;
				isonetimeonly = false;
				joyTrans.position = joystickOrigionalpos;
				touchToWatch = -1;
				
				StaticVariables.isHorseMoving = false;
				runIdleAnim ();
			}
			if (isJoyStickTouched) {
			GameObject.FindWithTag("MainCamera").GetComponent<SmoothFollowOld>().isDisabling = true;
			
				if (Input.touchCount > 0) 
				{
				
					if (Input.GetTouch (touchToWatch).position.x < Screen.width / 1)
					{
						joyTrans.position = moveJoyStick ();
						moveHorseWithRotation ();
					}
					else
					{
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
						runIdleAnim ();
					}
				}
			}
		}
	}
	
	
	
	Vector3 moveJoyStick ()
	{
		// Touch pixels are divided by the screen size to get viewport units, the space the stick's
		// position is in. Example: with maxJoyDelta 0.05, a touch 0.1 right of the origin clamps
		// to 0.05, giving joyDelta.z 0.05 and distanceSpeed 0.05.
		float joyX = Input.GetTouch (touchToWatch).position.x/Screen.width;
		float joyY = Input.GetTouch (touchToWatch).position.y/Screen.height;
		Vector3 joyPos = Vector3.ClampMagnitude (new Vector3 (joyX - joystickOrigionalpos.x, joyY - joystickOrigionalpos.y, 0), maxJoyDelta) + joystickOrigionalpos;
		// Vertical drag becomes joyDelta.x with its sign flipped, and horizontal drag becomes
		// joyDelta.z; moveHorseWithRotation turns on z and drives on x.
		joyDelta = new Vector3 (-1.0f * (joyPos.y - joystickOrigionalpos.y), 0, joyPos.x - joystickOrigionalpos.x);
		distanceSpeed = Vector3.Distance (joyPos, joystickOrigionalpos);
		
		// A stick below viewport height 0.11 counts as backward, which forces the slowest band.
		if (joyTrans.position.y < 0.11) {
			isMovingBackWard = true;
		} else {
			isMovingBackWard = false;
		}
		
		// The bands are: an offset under 0.04 gives speed 1 with walk, 0.04 to 0.07 gives 2 with
		// walk, and above 0.07 gives 3 with run and sound 7. The clamp keeps the offset at or
		// below maxJoyDelta, so the run band needs maxJoyDelta above 0.07.
		if ((distanceSpeed < 0.04) || isMovingBackWard) {
			speed = 1;
			runWalkAnim (1);
			mAudioScript.playMusic(6);
		}
		else if ((distanceSpeed >= 0.04) && (distanceSpeed <= 0.07)) {
			speed = 2;
			runWalkAnim (0);
			mAudioScript.playMusic(6);
		}
		else if ((distanceSpeed > 0.07)) {
			speed = 3;
			runWalkAnim (2);
			mAudioScript.playMusic(7);
		}
		
		return joyPos;
	}
	
	public void runIdleAnim()
	{
		if (!StaticVariables.isHorseAnimatingJumporRearUp) 
		{
			player.animation.Play (AnimationClipsIdle [animIndex]);
			animIndex ++;
			if (animIndex > 5)
				animIndex = 1;
		}
	}
	
	public void runWalkAnim(int animIndexX)	
	{
		if (!StaticVariables.isHorseAnimatingJumporRearUp) 
		{
			player.animation.Play (AnimationClipsWalk [animIndexX]);
		}
	}
	
	public void moveHorseWithRotation()
	{
		if (!StaticVariables.isStandAnimRunning) 
		{
			
			// The turn happens per frame, not per second: joyDelta.z 0.05 at speed 2 rotates 0.05
			// × 2 × 10 = 1 degree each frame.
			player.Rotate (player.up * joyDelta.z * speed * 10);
			
			// Dragging up makes joyDelta.x negative, and the final -1 turns that into forward
			// motion; the right term adds sideways motion toward the side dragged.
			controller.Move ( (((player.forward) * joyDelta.x - (player.right) * joyDelta.z ) * playerSpeed * Time.deltaTime * -1 * speed * 15));
			
			StaticVariables.isHorseMoving = true;
		}
	}
	
}
