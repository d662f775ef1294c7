using UnityEngine;
using System.Collections.Generic;

public class DebugLog : MonoBehaviour {


	private List<string> logtext = new List<string>();
	public void Add(string mes)
	{
		logtext.Add(mes);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI()
	{
		for (int a=0;a<logtext.Count;a++) {
			// Each line sits 30 pixels below the previous one and is 100 pixels wide.
			GUI.Label(new Rect(10,30*a,100,20),logtext[a]);
				} 
	}
}
