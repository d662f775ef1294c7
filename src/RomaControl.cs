using UnityEngine;

public class RomaControl : MonoBehaviour {
	public bool isroma;
	// Use this for initialization
	void Start () {
		// Start always resets the flag to false, overriding any Inspector value.
		isroma = false;
	}
	

}
