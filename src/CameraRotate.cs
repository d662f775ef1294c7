/*
 * Drives a roaming camera that reacts only while the StatusControl on ControlObject reports ROMA.
 * Update adds touch drags to x and y. LateUpdate scales both by 0.2 into pitch and yaw, then moves
 * the attached Rigidbody along the camera's forward and right axes at a fixed height of 1.5.
 * OnEnable and ResetAll put the camera back at the reference object's position.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraRotate : MonoBehaviour
{


        public Image img;
    public float xSpeed = 250.0f;
    public float ySpeed = 120.0f;
    public float yMinLimit = -20.0f;
    public float yMaxLimit = 80.0f;
    public float x;
    public float y;
    public float speed = 2f;
    public GameObject _referenceObj; //控制器必要
    public Rigidbody _rigibody; //控制器必要
    private Vector2 movepos = Vector2.zero;
    private bool ismove;
    void OnEnable()
    {
        ismove = false;
        transform.position = _referenceObj.transform.position;
        Vector3 angles = transform.eulerAngles;
        // The angles are kept before the 0.2 scale in LateUpdate: yaw in x, pitch in y.
        x = angles.y / 0.2f;
        // An Euler x above 180 is read as a negative pitch, so 350 becomes -10 and is stored as
        // -50.
        y = (angles.x > 180 ? angles.x - 360 : angles.x) / 0.2f;
    }
    void Update()
    {
        // Every other status skips rotation input, so switching modes leaves x and y where they
        // were.
        if (GameObject.Find("ControlObject").GetComponent<StatusControl>().Status != StatusControl.ActionStatus.ROMA)
        {
            return;
        }
        
        if (Input.touchCount == 1 && !ismove)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                // Rounding turns the axis into whole steps. An axis of 0.6 rounds to 1 and adds
                // 250 * 0.02 = 5 to x, which is 1 degree after the 0.2 scale.
                x += Mathf.Round(Input.GetAxis("Mouse X")) * xSpeed * 0.02f;

                y -= Mathf.Round(Input.GetAxis("Mouse Y")) * ySpeed * 0.02f;


            }
        }

        if (Input.touchCount == 2 && ismove)
        {
            if (Input.GetTouch(1).phase == TouchPhase.Moved)
            {
                x += Mathf.Round(Input.GetAxis("Mouse X")) * xSpeed * 0.001f;

                y -= Mathf.Round(Input.GetAxis("Mouse Y")) * ySpeed * 0.001f;

            }
        }

       
    }



  
    void LateUpdate()
    {
        if (GameObject.Find("ControlObject").GetComponent<StatusControl>().Status != StatusControl.ActionStatus.ROMA)
        {
            return;
        }

        // The limits apply before scaling, so with -20 and 80 the real pitch stays between -4 and
        // 16 degrees.
        y = ClampAngle(y, yMinLimit, yMaxLimit);
        float rotscale = 0.2f;
        Quaternion rotation = Quaternion.Euler(y * rotscale, x * rotscale, 0);
        transform.rotation = rotation;

        var forward = Matrix4x4.TRS(Vector3.zero, rotation, new Vector3(1f, 1f, 1f)).MultiplyPoint(Vector3.forward);
        var right = Matrix4x4.TRS(Vector3.zero, rotation, new Vector3(1f, 1f, 1f)).MultiplyPoint(Vector3.right);
        Vector3 pos = transform.position + (forward * movepos.y + right * movepos.x) * speed * Time.deltaTime;
        _rigibody.position = new Vector3(pos.x, 1.5f, pos.z);

    }
    void OnGUI()
    {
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

    public void ResetAll()
    {
        transform.position = _referenceObj.transform.position;

    }
 }
