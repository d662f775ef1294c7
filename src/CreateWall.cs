using UnityEngine;

public class CreateWall : MonoBehaviour {

	// Use this for initialization
	void Start () {



    }//End Method

    // Update is called once per frame
    void Update () {
		
	}
}
