/*
 * Drives the loading screen. The loading flag splits the work into two phases. While the cards
 * bundle downloads, Update shows its percentage. Once the bundle is registered, Update waits until
 * the WorldMap scene can be loaded and then switches to it. switchingScene stops Update and hides
 * Cancel as soon as any scene change starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Loading : MonoBehaviour
{
	public GUISkin guiSkin;
	public GUISkin guiSkin960;
	public Texture2D logo;

	private string message = string.Empty;

	private bool loading;
	private WWW cardBundleLoad;
	private bool switchingScene;

	public IEnumerator Start()
	{
		loading = true;
		if (Application.isEditor)
		{
			Debug.Log(Application.dataPath);
			// In the editor the bundle is read from the project's AssetBundles folder, while
			// player builds use a GameManager URL for their platform. The version argument lets a
			// cached bundle of the same version load without downloading.
			cardBundleLoad = WWW.LoadFromCacheOrDownload("file://" + Application.dataPath + "/AssetBundles/cards.unity3d", GameManager.resourcesVersion);
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			cardBundleLoad = WWW.LoadFromCacheOrDownload(GameManager.cardsUrlAndroid, GameManager.resourcesVersion);
		}
		else if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			cardBundleLoad = WWW.LoadFromCacheOrDownload(GameManager.cardsUrlIOS, GameManager.resourcesVersion);
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			cardBundleLoad = WWW.LoadFromCacheOrDownload(GameManager.cardsUrlPC, GameManager.resourcesVersion);
		}
		else if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			cardBundleLoad = WWW.LoadFromCacheOrDownload(GameManager.cardsUrlOSX, GameManager.resourcesVersion);
		}
		else
		{
			cardBundleLoad = WWW.LoadFromCacheOrDownload(GameManager.cardsUrl, GameManager.resourcesVersion);
		}
		cardBundleLoad.threadPriority = ThreadPriority.Low;
		yield return cardBundleLoad;
		ResourceManager.Add("Cards", cardBundleLoad.assetBundle);
		loading = false;

		var cardSrv = new CardSrv();
		// The card data request runs on its own, and Update never checks lstCardData before
		// loading WorldMap.
		cardSrv.LoadAll<List<CardEntity>>(obj => {
			GameManager.lstCardData = obj;
		}, null);


	}

	public void OnGUI()
	{
		int widthFactor = 1;
		if (Screen.width >= 960)
		{
			GUI.skin = guiSkin960;
			// Widths of 960 or more use the larger skin and double every fixed size. For example,
			// the cancel button becomes 230 by 70.
			widthFactor = 2;
		}
		else
		{
			GUI.skin = guiSkin;
		}

		GUILayout.BeginArea(new Rect(0, 0, Screen.width, Screen.height));
		GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label(logo);
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			// This is integer division. On a 1024 by 768 screen the factor is 2, and 768 / 2 = 384
			// is under 600, so flexible space replaces the fixed gap.
			if (Screen.height / widthFactor >= 600)
				GUILayout.Space(30 * widthFactor);
			else
				GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label("Checking for updates...");
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();

			if (Screen.height / widthFactor >= 600)
				GUILayout.Space(80 * widthFactor);
			else
				GUILayout.FlexibleSpace();

			GUILayout.BeginHorizontal();
				GUILayout.FlexibleSpace();
				GUILayout.Label(message);
				GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();

		if (!switchingScene && GUI.Button (new Rect(0, Screen.height - 35 * widthFactor, 115 * widthFactor, 35 * widthFactor), "CANCEL", "bottom"))
		{
			// Cancel stops the pending download and returns to Login. Setting switchingScene hides
			// this button and halts Update from then on.
			cardBundleLoad.Dispose();
			cardBundleLoad = null;
			switchingScene = true;
			GameManager.LoadScene("Login");
		}
	}

	public void Update()
	{
		if (switchingScene)
			return;
		if (!loading)
		{
			// A stream progress of 0.456 becomes 45, while 0 and 100 show no percentage.
			int progress = (int)(Application.GetStreamProgressForLevel("WorldMap") * 100);
			if (progress < 100 && progress != 0)
				message = "OK. Loading... " + progress + "%";
			else
				message = "OK. Loading...";
			if (Application.CanStreamedLevelBeLoaded("WorldMap"))
			{
				switchingScene = true;
				GameManager.LoadScene("WorldMap");
			}
		}
		else if (cardBundleLoad != null)
		{
			// Truncates to two decimals: progress 0.123456 gives 1234 / 100 = 12.34 percent.
			float progress = (int)(cardBundleLoad.progress * 10000) / 100f;
			message = "Downloading... " + string.Format("{0:0.00}", progress) + "%";
		}
	}
}
