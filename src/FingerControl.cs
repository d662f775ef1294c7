/*
 * Orbits the camera around target at a distance that two-finger pinches adjust. Update turns
 * one-finger drags into yaw x and pitch y, and turns pinches into steps of distance, in every
 * status. LateUpdate runs only while StatusControl on ControlObject reports NONE. It clamps pitch
 * and places the camera on a sphere of that radius around target.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 模拟环绕其目标对象旋转的轨道照相机
/// </summary>
public class FingerControl : MonoBehaviour
{

    public Transform target;

    /// <summary>
    /// Pinches step this by 0.05 per moved frame, and only while it is above 3 or below 8, so it
    /// can end one step past either bound. The starting value of 10 can only shrink.
    /// </summary>
    public float distance = 10.0f;

    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    public float x;

    public float y;

    /// <summary>
    /// These keep the finger positions from the last two-finger move, so the current frame can tell
    /// spreading from pinching.
    /// </summary>
    private Vector2 oldPosition1;

    private Vector2 oldPosition2;

    public bool inAxisDarg;

    // Use this for initialization
    void Start()
    {
       

        // Start sets a yaw of 165 degrees and a level pitch, replacing any Inspector values.
        x = 165;
        y = 0;

        inAxisDarg = false;
        
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
              
                // A drag whose reported pointer position lies in the bottom 15 percent of the
                // screen does not rotate.
                if (Input.mousePosition.y > Screen.height * (0.15f))
                {
                    x += Input.GetAxis("Mouse X") * xSpeed * 0.02f;
                    y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;

                }
               

            }
        }

        if (Input.touchCount > 1)
        {
            // Check if Finger touch the Screen recently  
            if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                Vector3 tempPosition1 = Input.GetTouch(0).position;
                Vector3 tempPosition2 = Input.GetTouch(1).position;

                // Spreading the fingers shrinks distance and brings the camera closer. Pinching
                // pushes it back out.
                if (isEnlarge(oldPosition1, oldPosition2, tempPosition1, tempPosition2))
                {
                    if (distance > 3)
                    {
                        distance -= 0.05f;
                    }
                }
                else
                {
                    if (distance < 8)
                    {
                        distance += 0.05f;
                    }

                }
                oldPosition1 = tempPosition1;
                oldPosition2 = tempPosition2;
            }
        }


        // This check is the last step, so it does not stop the input handling above.
        if (GameObject.Find("ControlObject").GetComponent<StatusControl>().Status != StatusControl.ActionStatus.NONE)
        {
            return;
        }
    }

 

    void LateUpdate()
    {
       

        if (GameObject.Find("ControlObject").GetComponent<StatusControl>().Status != StatusControl.ActionStatus.NONE)
        {
            return;
        }

        if (target)
        {
            y = ClampAngle(y, yMinLimit, yMaxLimit);

            Quaternion rotation = Quaternion.Euler(y, x, 0);
            // The camera sits distance units back along the rotated negative z axis. With x 0, y 0
            // and distance 10, it ends up 10 units toward negative z from target.
            Vector3 position = rotation * new Vector3(0, 0.0f, -distance) + target.transform.position;

            transform.rotation = rotation;
            transform.position = position;
        }
    }

    /// <summary>
    /// Determines whether this instance is enlarge the specified new1 new2.
    /// </summary>
    /// <returns><c>true</c> if this instance is enlarge the specified new1 new2; otherwise, <c>false</c>.</returns>
    /// <param name="new1">New1.</param>
    /// <param name="new2">New2.</param>
    private bool isEnlarge(Vector2 old1, Vector2 old2, Vector2 new1, Vector2 new2)
    {
        // Compares the straight-line gap between the old pair of fingers with the gap between the
        // new pair. An equal gap counts as not enlarging, so it pushes distance out.
        float oldDistance = Mathf.Sqrt((old1.x - old2.x) * (old1.x - old2.x) + (old1.y - old2.y) * (old1.y - old2.y));
        float newDistance = Mathf.Sqrt((new1.x - new2.x) * (new1.x - new2.x) + (new1.y - new2.y) * (new1.y - new2.y));
        if (oldDistance < newDistance)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Wraps by 360 at most once and then clamps to min..max in degrees.
    /// </summary>
    static float ClampAngle(float angle, float min, float max)
    {

        if (angle < -360)
        {
            angle += 360;
        }
        if (angle > 360)
        {
            angle -= 360;
        }
        return Mathf.Clamp(angle, min, max);
    }

    /// <summary>
    /// Both methods only switch the Camera component, so x, y and distance are kept.
    /// </summary>
    public void changeInsideOff()
    {
        GetComponent<Camera>().enabled = false;
    }
    public void changeInsideOn()
    {
        GetComponent<Camera>().enabled = true;
    }

}
