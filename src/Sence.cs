/*
 * Keeps a static reference to itself. It finds the object named Pos 0.1 seconds after Start and
 * reparents it under ic at ic's origin. OnTracyNav moves this object to a fixed pose, and
 * tiaozhuan loads the scene named 001.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Sence : MonoBehaviour {

  

    /*
     *舱室信标
     * 在起点和终点这两个基础场景中有一个空GameObject     Pos
     * 起点和终点的空物体名字不能改变 
     * 切换舱室时要在当前场景的空物体Pos下面放在摄像机镜头

     */
    public static Sence msence;
    //终点空物体
    private GameObject end;
    //摄像机
    private GameObject inside;
    public GameObject ic;
    public GameObject[] mCamera; // 0代表内舱摄像头 1代表外舱摄像头
    public GameObject[] sign;// 0 外 1 内
    private bool isMovetrue;
    private FingerControl MfingerControl;
    public Text title;
    public Text[] Rulestxt;//0代表左边规则 1代表右边规则
    public GameObject[] ChangeWinColor;
    private float speed = 5f;
    // Use this for initialization
    void Start () {
        Invoke("FindPBJ", 0.1f);
        msence = this;
    }
    // Update is called once per frame
    void Update () {

    }
    public void OnTracyNav()
    {
        transform.position = new Vector3(-370.63f, 48.90195f, -90.88f);
        transform.rotation = Quaternion.Euler(0, 148.435f,0);
    }
    //当前舱室信标
    public void FindPBJ()
    {
        
        // GameObject.Find only sees active objects and, with several named Pos, returns any one of
        // them. If none exists, end is null and the next line throws.
        end = GameObject.Find("Pos");
        end.transform.SetParent(ic.transform);
        end.transform.localPosition = Vector3.zero;
  



    }
    //下一个舱室信标
    public void DriverPos()
    {

    }
    public void Stoptrigger()
    {
        isMovetrue = false;
    }
    public void tiaozhuan()
    {
        SceneManager.LoadScene("001");
    }
}
