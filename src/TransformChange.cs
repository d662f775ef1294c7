/*
 * Three seconds after Start, tweens this object to EndPosition's position and rotation over 5
 * seconds with iTween. At 8.5 seconds it enables FirstFingerControl and FirstCameraRotate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TransformChange : MonoBehaviour {
    public Transform EndPosition;
    private float CostTime = 5;
	// Use this for initialization
	void Start () {
        StartCoroutine(CameraMove());
        StartCoroutine(Show());
    }

    // Update is called once per frame
    void Update () {
		
	}

    IEnumerator CameraMove()
    {
        yield return new WaitForSeconds(3);
        iTween.MoveTo(gameObject, EndPosition.position, CostTime);
        iTween.RotateTo(gameObject, EndPosition.rotation.eulerAngles, CostTime);
    }


    IEnumerator Show()
    {
        // Both coroutines count from Start, so 8.5 seconds is half a second after the 3 + 5 second
        // move ends.
        yield return new WaitForSeconds(8.5f);
        GetComponent<FirstFingerControl>().enabled = true;
        GetComponent<FirstCameraRotate>().enabled = true;
    }


}
