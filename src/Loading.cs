/*
 * Loading screen that may show a menu ad and stretches its background to fill the screen. After a
 * 0.1 second delay it switches to the level named in the static levelName once that level has
 * fully streamed.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	public static bool loadNow = false;
	public static string levelName = string.Empty;
	
	private GUITexture loadTexture;
	
	void Start()
	{
		loadNow = false;
		if (OBMENOAdsManager.Instance)
		{
			OBMENOAdsManager.Instance.ShowAd(GameState.MENU);
		}
		StartCoroutine("loadLevel");
		loadTexture = GameObject.Find("loadingBg").guiTexture;
		loadTexture.pixelInset = new Rect(0,0,Screen.width,Screen.height);
	}
	
	void Update()
	{
		// Polled every frame, this needs both the coroutine's flag and a progress value of exactly
		// 1 before it loads.
		if((Application.GetStreamProgressForLevel(levelName) == 1f) && (loadNow))
		{
			Application.LoadLevel(levelName);
		}
	}

	IEnumerator loadLevel()
	{
		yield return new WaitForSeconds(0.1f);
		
		loadNow = true;
	}
}
