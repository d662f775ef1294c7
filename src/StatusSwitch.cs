/*
 * On click, toggles roaming: it flips roam, resets the main camera when roaming starts, hides
 * addUI while roaming and sets the shared status to ROMA or NONE.
 */
using UnityEngine;

public class StatusSwitch : MonoBehaviour
{
    public GameObject roam;
    public GameObject addUI;
    public GameObject copyUI;

    // Use this for initialization
    void Start()
    {
    }


    void OnClick()
    {
        roam.SetActive(!roam.activeSelf);

        // The object named Main Camera must be active and carry CameraRotate for the reset to
        // work.
        GameObject maincamera = GameObject.Find("Main Camera");

        bool isRoam = roam.activeSelf;

        if (isRoam)
        {
            maincamera.GetComponent<CameraRotate>().ResetAll();             //相机归位
        }

        addUI.SetActive(!isRoam);

     
        if (isRoam)
        {
            GameObject.Find("ControlObject").GetComponent<StatusControl>().Status = StatusControl.ActionStatus.ROMA;
        }
        else
        {
            GameObject.Find("ControlObject").GetComponent<StatusControl>().Status = StatusControl.ActionStatus.NONE;
        }
    }

}
