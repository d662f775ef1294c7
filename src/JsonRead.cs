/*
 * Loads a KHouse from a JSON file under persistentDataPath and returns null when the file is
 * missing or empty.
 */
using System;
using System.IO;
using UnityEngine;
public class JsonRead : MonoBehaviour
{

    
    public static KHouse LoadJsonFromFile(String filepath)        //加载Json文件KHouse类
    {
        // filepath is appended directly, so it must begin with a separator, as "/data.json" does.
        String path = Application.persistentDataPath + filepath;
        if (!File.Exists(path))
        {
            return null;
        }
        using StreamReader streamReader = new StreamReader(path);
        if (streamReader != null)
        {
            string str = streamReader.ReadToEnd();
            if (str.Length > 0)
            {
                return JsonUtility.FromJson<KHouse>(str);
            }
        }
        return null;
    }

}
