/*
 * Rotates this object in local space from one-finger drags and limits both yaw and pitch, with no
 * orbit distance. Update adds drags outside the bottom 15 percent of the screen in every status.
 * LateUpdate applies them as localRotation only while StatusControl reports NONE and target is
 * assigned. Target is not otherwise used.
 */
using UnityEngine;

public class InsideCar : MonoBehaviour
{
    public Transform target;
    public float distance = 10.0f;
    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;
    /// <summary>
    /// All four limits default to 0, so unless they are set in the Inspector, both angles clamp to
    /// 0 and the view cannot turn.
    /// </summary>
    public float yMinLimit;
    public float yMaxLimit;
    public float xMinLimit;
    public float xMaxLimit;

    public float x=0.0f;
    public float y=0.0f;

    private Vector2 oldPosition1;

    private Vector2 oldPosition2;

    public bool inAxisDarg;





    // Use this for initialization
    void Start()
    {
        x = 0.0f;
        y = 0.0f;

        inAxisDarg = false;

    }
    void Update()
    {

        if (Input.touchCount == 1)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                if (Input.mousePosition.y > Screen.height * (0.15f))
                {
                    x += Input.GetAxis("Mouse X") * xSpeed * 0.01f;
                    y -= Input.GetAxis("Mouse Y") * ySpeed * 0.01f;

                }

            }
        }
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
            // Yaw is clamped too, to xMinLimit..xMaxLimit degrees relative to the parent.
            x = ClampAngle(x, xMinLimit, xMaxLimit);
            Quaternion rotation = Quaternion.Euler(y, x, 0);
            transform.localRotation = rotation;
        }
    }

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



}
