/*
 * Runs the splash screen. It records the device id, wires the start, login and language controls,
 * and keeps the screen in whichever landscape orientation the device is held in. Start plays
 * offline, going to the loading scene when saved library data exists and to the choose scene
 * otherwise. Login opens the login scene.
 */
using UnityEngine;

public class SplashManager : MonoBehaviour
{
	private bool inProgress;
	private bool done;
	private bool switchingScene = false;
	private bool showNewVersion = false;

	[SerializeField] GUIButton btStart;
	[SerializeField] GUIButton btLogin;
	[SerializeField] UIPopupList cmbLanguage;

	private string message = "Please log in or create a new account";

	void Start(){
		GameManager.device_id = Utils.GetDeviceID();
		Debug.Log("DEVICE ID " + GameManager.device_id);

		// Two handlers are added, so a tap fades to black and then calls OnTap, in the order they
		// were added.
		btStart.onClick += () =>{
			SceneFadeInOut.Instance.FadeToBlack();
		};
		btStart.onClick += () =>{
			OnTap();
		};
		btLogin.onClick += () =>{	
			GameManager.LoadScene(Scene.Login);
		};
		// Changing the language re-initialises Language with the chosen value and then updates the
		// two button captions.
		EventDelegate.Add(cmbLanguage.onChange, () =>{
			Language.Init(cmbLanguage.value);
			ApplyLanguage();
		});
	}

	void ApplyLanguage(){
		btStart.SetCaption(Language.Start);
		btLogin.SetCaption(Language.Login);
	}

	void OnTap(){
		GameManager.isOffline = true;
		message = "OK. Loading...";
		done = true;
		// i've already patched in this case
		if(!string.IsNullOrEmpty(PlayerPrefs.GetString("library"))){
			GameManager.Instance.PlayOffline();
			GameManager.LoadScene("Loading");
		}else{
			UnityEngine.SceneManagement.SceneManager.LoadScene("Choose");
		}
	}

	void Update(){
		// Only the two landscape orientations are followed. A device held in portrait or face up
		// leaves the screen orientation unchanged.
		if(Input.deviceOrientation == DeviceOrientation.LandscapeRight &&
		   Screen.orientation != ScreenOrientation.LandscapeRight){
			Screen.orientation = ScreenOrientation.LandscapeRight;
		}else if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft &&
		   Screen.orientation != ScreenOrientation.LandscapeLeft){
			Screen.orientation = ScreenOrientation.LandscapeLeft;
		}
	}

	#region Login button received (result) { }
	/// <summary>
	/// Any result other than "OK" is kept as the message shown to the player. Either way,
	/// inProgress is cleared.
	/// </summary>
	public void OnLogin(string result){
		Debug.Log("LoginScreen OnLogin");
		message = result;
		if(message == "OK"){
			message = "OK. Loading...";
			done = true;
		}
		inProgress = false;
	}
	#endregion
}
