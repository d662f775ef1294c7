/*
 * At Start, appends one line of text to FileName.txt in persistentDataPath. It then loads
 * HouseData from data.json through JsonRead, which leaves HouseData null if that file is missing.
 */
using System.IO;
using UnityEngine;

public class ReadFile : MonoBehaviour {

    [HideInInspector]
    public KHouse HouseData;
  
 
	// Use this for initialization
	void Start () {
        CreateFile(Application.persistentDataPath, "FileName.txt", "test");

        HouseData = JsonRead.LoadJsonFromFile("/data.json");

    }
	
	// Update is called once per frame
	void Update () {
		
	}

    void CreateFile(string path, string name, string info)
    {
        StreamWriter sw;
        FileInfo t = new FileInfo(path + "//" + name);
        // The first run creates the file and later runs append to it, so the file grows by one
        // line each Start.
        if (!t.Exists)
        {
            sw = t.CreateText();
        }
        else
        {
            sw = t.AppendText();
        }
        //以行的形式写入信息
        sw.WriteLine(info);
        sw.Close();
        sw.Dispose();
    }



}
