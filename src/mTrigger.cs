using UnityEngine;

/// <summary>
/// The exam scene's camera and hint markers that testvoice switches: Main[0] carries the main
/// Camera, and each maneuver has its own marker array.
/// </summary>
public class mTrigger : MonoBehaviour {

    public static mTrigger instance;
    public GameObject[] Main;
    public GameObject[] D_sign;//倒车入库
    public GameObject[] C_sign;//侧方停车
    public GameObject[] X_sign;//坡道定点停车和起步
    public GameObject[] Q_sign;//曲线行驶
    public GameObject[] Z_sign;//直角转弯

    // Use this for initialization
    void Start () {
        // The static holds whichever instance started last.
        instance = this;
    }
}
