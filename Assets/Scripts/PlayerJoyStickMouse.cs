/*
 * Drives a joystick that reads touches on Android and iOS and the mouse elsewhere, steering the
 * Player-tagged character. It uses the same offset clamp and bands as the touch-only joystick, but
 * with slower speeds and a fixed backward speed. On mobile the drag exists only while a touch is
 * over the stick. On other platforms a click on the stick starts a drag that lasts until the
 * button is released.
 */
using UnityEngine;

public class PlayerJoyStickMouse : MonoBehaviour {
	public Transform player;
	private float speed = 1;
	public float playerSpeed=0.5f;
	public float maxJoyDelta=0.05f;
	public Transform MainCamera;
	public GameObject Pivot;
	
	 public  bool isMovingBackWard= false;
	private Vector3 joystickOrigionalpos;
	private Vector3 joyDelta ;
	private Transform joyTrans ;
	private bool isJoyStickTouched;
	private bool isonetimeonly = false;
	private float distanceSpeed;
	private string[]AnimationClipsIdle;
	private string[]AnimationClipsWalk;
	private int animIndex = 3;
	
	private Vector3 TouchPosition;
	private CharacterController controller;
	int fingerId = -1;
	
	private AudioScript mAudioScript;
	// Use this for initialization
	void Start () {
		Pivot = GameObject.FindWithTag ("Pivot");
		joyTrans = transform;
		joystickOrigionalpos =transform.position;

		AnimationClipsIdle = new string[]{"idle", "idle", "idle", "idle", "idle", "idle"};
		AnimationClipsWalk = new string[]{"walk","walk", "run"};
		
		mAudioScript = GameObject.Find("HudCamera").GetComponent<AudioScript>();
	}
	
	// Update is called once per frame
	void Update () {
		player = GameObject.FindWithTag ("Player").transform;
		controller = player.GetComponent<CharacterController>();
			if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
			{
			
			// The flag is rebuilt from scratch each frame. The first touch over the stick graphic
			// sets TouchPosition and fingerId, so the stick only follows positions inside its own
			// graphic.
			isJoyStickTouched=false;

			for (int i=0; i<Input.touchCount; i++) {
				if (guiTexture != null) {
					if (guiTexture.HitTest (Input.GetTouch (i).position) && !isJoyStickTouched) {
						TouchPosition=Input.GetTouch(i).position;
						isJoyStickTouched = true;
						fingerId = Input.GetTouch(i).fingerId;
					}
				} 
				
				// An Ended phase on the tracked finger releases the stick in the same frame, even
				// if that touch set the flag earlier in this loop.
				if (Input.GetTouch (i).phase == TouchPhase.Ended) 
				{
					if (Input.GetTouch (i).fingerId == fingerId) 
					{
						isJoyStickTouched = false;
						joyTrans.position = joystickOrigionalpos;
						fingerId = -1;
						StaticVariables.isHorseMoving = false;
						runIdleAnim ();
					}
				}
				
			}
				
			
				
				
				
			}
			
		 else 
		{

			if (Input.GetMouseButtonDown (0)) 
			{
				if (guiTexture != null) 
				{
					if (guiTexture.HitTest (Input.mousePosition))
					{ 
						
					 	isJoyStickTouched = true;
						
						 
						// This aligns the player to the camera's yaw once per click, and is
						// skipped while StaticVariables.NoSideRotate is set.
						if (isJoyStickTouched && !isonetimeonly && !StaticVariables.NoSideRotate ) {
							isonetimeonly = true;
							player.transform.localEulerAngles = new Vector3 (0, MainCamera.transform.localEulerAngles.y, 0);
							MainCamera.transform.localEulerAngles = new Vector3 (0, player.transform.localEulerAngles.y, 0);
							MainCamera.GetComponent<SmoothFollowOld> ().angle_offsetX = 0;
						}
						
						
					}
				}
			} 
			else if (Input.GetMouseButtonUp (0)) 
			{
				 isJoyStickTouched = false;
				
				
				isonetimeonly = false;
				joyTrans.position = joystickOrigionalpos;
						
						
				StaticVariables.isHorseMoving = false;
						
				runIdleAnim ();
			
			   }
			}
			
			// Both input paths reach this block; on mobile it runs only when a touch over the
			// stick was found this frame.
			if (isJoyStickTouched) {
				
				joyTrans.position = moveJoyStick ();
				moveHorseWithRotation ();
			}
		
		
		
	}
	
	Vector3 moveJoyStick ()
	{
		
		// Pixels are divided by the screen size into viewport units to match the stick position;
		// on mobile the saved touch position replaces the mouse position.
		float joyX = Input.mousePosition.x/Screen.width;
		float joyY = Input.mousePosition.y/Screen.height;
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
		{
			
				joyX = TouchPosition.x / Screen.width;
			    joyY = TouchPosition.y / Screen.height;
		}
		
		Vector3 joyPos = Vector3.ClampMagnitude(new Vector3(joyX-joystickOrigionalpos.x,joyY-joystickOrigionalpos.y,0),maxJoyDelta)+joystickOrigionalpos;
		joyDelta = new Vector3(-1.0f*(joyPos.y-joystickOrigionalpos.y),0,joyPos.x-joystickOrigionalpos.x);
		
		distanceSpeed = Vector3.Distance (joyPos, joystickOrigionalpos);
		
		if (joyTrans.position.y < 0.11) {
			isMovingBackWard = true;
		} else {
			isMovingBackWard = false;
		}
		
		// These are the touch joystick's bands with slower speeds of 0.5, 1.5 and 3. Example: an
		// offset of 0.05 lands in the middle band, giving speed 1.5, walk clip 0 and sound 6.
		if ((distanceSpeed < 0.04) || isMovingBackWard) {
			speed=0.5f;
			runWalkAnim (1);
			mAudioScript.playMusic(6);
		}
		else if ((distanceSpeed >= 0.04) && (distanceSpeed <= 0.07)) {
			speed=1.5f;
			runWalkAnim (0);
			mAudioScript.playMusic(6);
		}
		else if ((distanceSpeed > 0.07)) {
			speed=3;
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
			// The wrap moves the idle cursor through 3, 4, 5, 1, 2…, so slot 0 is never played.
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
			// The turn is per frame: a sideways offset of 0.05 at speed 3 rotates 0.05 × 3 × 10 =
			// 1.5 degrees.
			player.Rotate (player.up * joyDelta.z * speed * 10);
				
			// A backward drag ignores the speed band and moves the player back at a fixed 10 units
			// per second. Otherwise the player moves forward at playerSpeed × speed, for example
			// 0.5 × 1.5 = 0.75 units per second, whatever the vertical drag.
			if(isMovingBackWard)
			controller.Move (player.TransformDirection (Vector3.forward)  * Time.deltaTime * 10 * -1);
			else
			controller.Move (player.TransformDirection (Vector3.forward)  * Time.deltaTime * playerSpeed * speed);
			
			StaticVariables.isHorseMoving = true;
		}
	}
}
