using UnityEngine;

public class PathShow : MonoBehaviour
{

   
    public Transform scene;
    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
    }//End Method

}//End Class
