using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollowOld : MonoBehaviour
{
    public Transform target;
    public float distance;
    public float height;
    public float heightDamping;
    public float rotationDamping;

    private float wantedRotationAngle;
    private float wantedHeight;
    private Quaternion currentRotation;
    private float currentRotationAngle;
    private float currentHeight;

    public float angle_offsetX;
    private float height_offsetY;
    public bool isDisabling;
    public float FirstHeightVal;
    private Vector3 touch1, touch2;
    public int platform;

    public Rect rect1, rect2, rect3;

    public SmoothFollowOld()
    {
        distance = 10.0f;
        height = 5.0f;
        heightDamping = 2.0f;
        rotationDamping = 3.0f;
    }

    public virtual void Start()
    {
        platform = (int)Application.platform;

        // 3 rectangles just where are no resources menu items on the screen to control the drag
        rect1 = new Rect(getX(0), getY(200), getX(290), getY(280));
        rect2 = new Rect(getX(570), getY(340), getX(260), getY(140));
        rect3 = new Rect(getX(680), getY(200), getX(120), getY(160));
    }

    public virtual void SetTarget(Transform obj)
    {
        target = obj;
        angle_offsetX = 0;
        // A new target restarts the orbit from no turn and the default height.
        height_offsetY = height;
    }

    public virtual void Update()
    {
        height += 0.01f;

        int dx;
        int sx;
        int dy;
        int sy;
        if (!isDisabling)
        {
            if (platform != (int)RuntimePlatform.Android && platform != (int)RuntimePlatform.IPhonePlayer)
            {
                // Mouse position has its origin at the bottom left, but Rect uses GUI coordinates
                // from the top left, so y is flipped before testing the zones.
                if (!rect1.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))
                    && !rect2.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))
                    && !rect3.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
                {   // mouse code
                    if (Input.GetMouseButtonDown(0)) // Record the initial touch on the drag screen (start of the mouth)
                    {
                        touch1 = Input.mousePosition;
                        touch2 = Input.mousePosition;
                    }

                    if (Input.GetMouseButton(0))
                    {
                        dx = (int)touch1.x;
                        sx = (int)Input.mousePosition.x;

                        dy = (int)touch2.y;
                        sy = (int)Input.mousePosition.y;

                        // Angle value changes the size of the horizontal movement of the camera
                        // -- movement right - left
                        angle_offsetX += (sx - dx) / 2;

                        // Heigh value changes the size of the vertical movement of the camera
                        height_offsetY -= (sy - dy) / 20f;

                        // Keeps the extra height within 0 to 1.2 units.
                        if (height_offsetY < 0) height_offsetY = 0;
                        if (height_offsetY > 1.2f) height_offsetY = 1.2f;

                        rotationDamping = 6;
                        heightDamping = 6;


                        // Resetting both anchors makes each frame's delta relative to the last
                        // frame, not to the start of the drag.
                        touch1 = Input.mousePosition;
                        touch2 = Input.mousePosition;
                    }

                    if (Input.GetMouseButtonUp(0)) // Recorded the last touch (end of the mouth)
                    {
                        rotationDamping = 2;
                        heightDamping = 2;
                    }
                }
            }
            else
            {
                // Runs only while exactly one finger is down; multi-finger input is ignored.
                for (int i = 0; i < Input.touchCount && Input.touchCount == 1; i++)
                {
                    var touch = Input.GetTouch(i);

                    if (!rect1.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y))
                        && !rect2.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y))
                        && !rect3.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                    {
                        if (touch.phase == TouchPhase.Began) // Record the initial touch on the drag screen (start of touch)
                        {
                            touch1 = touch.position;
                            touch2 = touch.position;
                        }

                        if (touch.phase == TouchPhase.Moved)
                        {
                            dx = (int)touch1.x;
                            sx = (int)Input.mousePosition.x;

                            dy = (int)touch2.y;
                            sy = (int)Input.mousePosition.y;

                            // Angle value changes the size of the horizontal movement of the camera
                            // -- movement right - left
                            angle_offsetX += (sx - dx) / 2;

                            // Heigh value changes the size of the vertical movement of the camera
                            height_offsetY += (sy - dy) / 20f;

                            if (height_offsetY < 0) height_offsetY = 0;
                            if (height_offsetY > 1.2f) height_offsetY = 1.2f;

                            touch1 = touch.position;
                            touch2 = touch.position;

                            rotationDamping = 6;
                            heightDamping = 6;
                        }

                        if (touch.phase == TouchPhase.Ended) // Recorded the last touch (end of touch)
                        {
                            rotationDamping = 2;
                            heightDamping = 2;
                        }
                    }
                }
            }
        }
    }

    public virtual void LateUpdate()
    {
        // Getting the pivot from menu, unless a target is already set
        if (!target && GameObject.FindWithTag("Pivot")) target = GameObject.FindWithTag("Pivot").transform;

        // Early out if we don't have a target
        if (!target) return;

        // Calculate the current rotation angles
        wantedRotationAngle = target.eulerAngles.y + angle_offsetX;
        // E.g. a pivot at y 3 with offset 0.5 and FirstHeightVal 0 aims for a height of 4.5.
        wantedHeight = target.position.y + height_offsetY + FirstHeightVal + 1.0f;

        currentRotationAngle = transform.eulerAngles.y;
        currentHeight = transform.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        float check_distance = distance;

        RaycastHit hit = new RaycastHit();
        Vector3 offsetDistance = target.position - transform.position;

        // Casts from the pivot back toward the camera's current position; a hit within distance
        // shortens the orbit to the wall.
        if (Physics.Raycast(target.position, -offsetDistance, out hit, distance))
        {
            check_distance = Vector3.Distance(target.position, hit.point);
        }

        Debug.DrawRay(target.position, -offsetDistance, Color.green);

        transform.position = target.position;
        // The 0.3 keeps the camera in front of the hit, e.g. a wall at 4 units puts it 3.7 units
        // out.
        transform.position = currentRotation * new Vector3(0, 0, -check_distance + 0.3f) + target.position;


        // Set the height of the camera
        transform.position = new Vector3(transform.position.x, currentHeight, transform.position.z);

        // Always look at the target
        transform.LookAt(target);
    }

    // not needed
    public virtual void OnGUI()
    {
    }

    // Because GUI scale is not working
    public virtual float getX(float valX)
    {
        // Scales from an 800-wide reference layout to the real screen width, e.g. getX(290) on a
        // 1600-pixel screen gives 580.
        float x = (valX / 800) * 100;
        return (x / 100) * Screen.width;
    }

    // Because GUI scale is not working
    public virtual float getY(float valY)
    {
        // Scales from a 480-high reference layout, e.g. getY(200) on a 960-pixel screen gives 400.
        float y = (valY / 480) * 100;
        return (y / 100) * Screen.height;
    }
    public virtual void Main()
    { }
}
