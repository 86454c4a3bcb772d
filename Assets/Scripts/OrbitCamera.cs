/*
 * Turns this object about its vertical axis from one-finger touch drags, easing toward the target
 * angle each LateUpdate. x and y hold the requested angles, while xSmooth and ySmooth trail them
 * through SmoothDamp, whose velocities persist between frames. The shown code never changes y.
 */
using UnityEngine;

public class OrbitCamera : MonoBehaviour 
{
	public Transform target;
	public float distance = 0.0f;
	
	public float xSpeed = 60.0f;
	public float ySpeed = 30.0f;
	
	public float yMinLimit = -20.0f;
	public float yMaxLimit = 80.0f;
	
	public float smoothTime = 0.3f;
	
	float x = 0.0f;
	float y = 0.0f;


	Vector3 posSmooth = Vector3.zero;
	Vector3 posVelocity = Vector3.zero;
	
	Touch touch; 
	
	float xSmooth = 0.0f;
	float ySmooth = 0.0f;
	
	float xVelocity = 0.0f;
	float yVelocity = 0.0f;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		
	}
	void LateUpdate()
	{
		if(target)
		{
			
			if(Input.touchCount == 1)
			{   
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					touch = Input.GetTouch(0);
					
					
					
					// Each pixel of drag adds xSpeed times 0.02 degrees, so with xSpeed 60 a
					// 10-pixel drag adds 12 degrees.
					x += touch.deltaPosition.x * xSpeed * 0.02f;
				}
				
			}
			
			xSmooth = Mathf.SmoothDamp(xSmooth, x, ref xVelocity, smoothTime);
			ySmooth = Mathf.SmoothDamp(ySmooth, y, ref yVelocity, smoothTime);
			
			// xSmooth is negated, so the object turns opposite to the drag direction.
			Quaternion rotation = Quaternion.Euler(ySmooth, -xSmooth, 0);
			
			this.transform.rotation = rotation;
			
		}
	}
}
