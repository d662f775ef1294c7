/*
 * Loads three asset bundles in a chain from the packaged assets folder when the on-screen button
 * is pressed. Each coroutine waits for its WWW download, instantiates the prefab and updates txt.
 * It then unloads the bundle but keeps the instances, and starts the next coroutine. The second
 * and third coroutines first wait 2 seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Loading : MonoBehaviour {

    public static string BundleURL;
    public Text txt;
    public Object[] obj2;
    void Awake()
    {
        BundleURL = "jar:file://" + Application.dataPath + "!/assets/";
    }

    void OnGUI()
    {
        if (GUI.Button(new Rect(20, 20, 300, 100), "点击加载Asset"))
        {
            StartCoroutine(DownLoadAssetAndScene(BundleURL + "pro1"));
        }
    }
    IEnumerator DownLoadAssetAndScene(string path)
    {
        using WWW asset = new WWW(path);

        yield return asset;
        AssetBundle bundle = asset.assetBundle;
        // A failed download throws, which ends this coroutine, so the next bundle never starts.
        if (bundle == null) throw new System.Exception("WWW DownError" + asset.error);
        txt.text = "第一";
        Instantiate(bundle.LoadAsset("pro1.prefab"));
        bundle.Unload(false);
        StartCoroutine(DownLoadAssetAndScene2(BundleURL + "pro2"));
    }

    IEnumerator DownLoadAssetAndScene2(string path)
    {

        yield return new WaitForSeconds(2);
        using WWW asset = new WWW(path);

        yield return asset;
        AssetBundle bundle = asset.assetBundle;
        if (bundle == null) throw new System.Exception("WWW DownError" + asset.error);
        txt.text = "第二";
        Instantiate(bundle.LoadAsset("pro2.prefab"));
        bundle.Unload(false);
        StartCoroutine(DownLoadAssetAndScene3(BundleURL + "pro3"));
    }

    IEnumerator DownLoadAssetAndScene3(string path)
    {
        yield return new WaitForSeconds(2);
        using WWW asset = new WWW(path);

        yield return asset;
        AssetBundle bundle = asset.assetBundle;
        if (bundle == null) throw new System.Exception("WWW DownError" + asset.error);
        txt.text = "第三";
        Instantiate(bundle.LoadAsset("pro3.prefab"));
        bundle.Unload(false);
       
    }

}
