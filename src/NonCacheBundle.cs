using UnityEngine;
using System.Collections;

/// <summary>
/// Non Cacheを利用したAssetBundleのロード
/// 直指定でURLを記述する
/// </summary>
public class NonCacheBundle : MonoBehaviour
{
	/// <summary>
	/// Built when it is read, in Start; the bundle file is read from StreamingAssets under the data
	/// path.
	/// </summary>
	public static string BundleURL => "file://" + Application.dataPath + "/StreamingAssets/";
	private string errlog;
		
	private string AssetName = "chuang1";
	
	IEnumerator Start()
	{
		
		using (WWW www = new WWW(BundleURL + "ALL.assetbundle"))
		{
			yield return www;
			if(www.error != null)
			{
				// Kept for OnGUI to show, because the throw below ends the coroutine.
				errlog = www.error;
				throw new System.Exception("WWW DownError" + www.error);
			}
			AssetBundle bundle = www.assetBundle;
			GameObject cube = Instantiate(bundle.LoadAsset(AssetName)) as GameObject;
			cube.transform.position = new Vector3(0, 0, 0);
			// false frees the bundle but keeps the instance created from it.
			bundle.Unload(false);

		}
	}


	void OnGUI()
	{
		GUI.Label(new Rect(10, 10, 400, 20), errlog);
	}

}
