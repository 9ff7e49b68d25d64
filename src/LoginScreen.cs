/*
 * Runs the login scene: it plays the main theme, restores saved credentials, draws a login form
 * scaled to the screen width, and passes the entered email and password to GameManager.Login.
 * OnLogin takes a result string and sets done when it is "OK". Play Offline and the dialog's Not
 * Now button also set done. Update then waits out loadCountdown, compares GameManager.version with
 * latestVersion, and either shows the outdated-client dialog or starts the next scene load. The
 * inProgress, done, isLoading and switchingScene flags are shared by OnGUI, Update and OnLogin,
 * and decide which controls appear and when a load begins.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.SceneManagement;

public class LoginScreen : MonoBehaviour {
    public string hash;

    private string email = string.Empty;
    private string password = string.Empty;
    /// <summary>
    /// True while a login request is pending; it hides both buttons until OnLogin clears it.
    /// </summary>
    private bool inProgress;
    private bool done;
    private bool remember = true;
    private bool pirated;
    private bool isLoading;
    /// <summary>
    /// Latches after the first LoadScene call, so Update, which runs every frame, does not request
    /// the scene again.
    /// </summary>
    private bool switchingScene;
    public GUISkin guiSkin;
    public GUISkin guiSkin960;
	public Texture2D header;
	public Texture2D footer;

    private string message = "Please log in or create a new account";

    private bool showNewVersion;
    /// <summary>
    /// Seconds Update waits before acting on done; Play Offline and Not Now set it to 0.5.
    /// </summary>
    private float loadCountdown;

    public LoginScreen() {
    }

    public void Awake() {
        Debug.Log("LoginScreen Awake");
    }

    IEnumerator Start() {
        Debug.Log("LoginScreen Start");
		pirated = false;
		
		AudioManager am = AudioManager.Instance;
		am.Play("MainTheme");

        // PlayerPrefs.GetString returns an empty string for a missing key, so a first run starts
        // with blank fields.
        email = PlayerPrefs.GetString("email");
        password = PlayerPrefs.GetString("password");

        yield return 0;
        yield return 0;
        
        Application.targetFrameRate = 30; // Few screens don't require 60fps.
    }
    
    private void Update() {
        // On Android, Home or Escape quits at once, before any other state is checked.
        if (Application.platform == RuntimePlatform.Android) {
            if (Input.GetKey(KeyCode.Home) || Input.GetKey(KeyCode.Escape)) {
                Application.Quit();
                return;
            }
        }
        // While pirated is set, the message stays pinned and no scene load happens; Start resets
        // it to false.
        if (pirated) {
			message = "Web player is unauthorized.";
			return;
		}
		if (loadCountdown > 0) {
			loadCountdown -= Time.deltaTime;
		}
		else if (done && !switchingScene) {
            // For example, version "2.1" and latestVersion "2.2" parse to 2.1 < 2.2, which opens
            // the outdated-client dialog instead of loading.
            double cur = double.Parse(GameManager.version);
            double latest = double.Parse(GameManager.latestVersion);
            if (cur < latest) {
                showNewVersion = true;
            } else {
				// An empty player library goes to Choose; otherwise the Loading scene is used.
				if (GameManager.GetPlayerLibrary().Count == 0) {
					// A stream progress of 0.42 gives 42 and shows "OK. Loading... 42%"; 0 or 100
					// shows the plain text.
					int percent = (int)(100 * Application.GetStreamProgressForLevel("Choose"));
					if (percent < 100 && percent != 0) {
						message = "OK. Loading... "+percent+"%";
					}
					else {
						message = "OK. Loading...";
					}
					// Until Choose can be streamed, this branch reruns every frame and refreshes
					// the percentage.
					if (Application.CanStreamedLevelBeLoaded("Choose")) {
						switchingScene = true;
						GameManager.LoadScene("Choose");
					}
				}
				else {
					switchingScene = true;
					GameManager.LoadScene("Loading");
				}
			}
        }
    }

    void OnGUI() {
        // Screens at least 960 wide use the larger skin and double every size below.
        int ratio = 1;
        if (Screen.width >= 960) {
            GUI.skin = guiSkin960;
            ratio = 2;
        } else {
            GUI.skin = guiSkin;
        }
        
        Rect r;
        r = new Rect();
        r.width = Screen.width;
        // The header is scaled from 760x498; at width 1280 the scale is about 1.684 and the height
        // about 839.
        float scale = r.width / 760f;
        r.height = 498 * scale;
        r.y = 0;
		
		if (Screen.width == 480 || ratio == 2) {
			r.y = -20f * ratio;
		}
		
		GUI.DrawTexture(r, header);
		
		r.width = 54 * ratio;
	    r.height = 18 * ratio;
		r.x = Screen.width - r.width;
		r.y = Screen.height - r.height;
		
		string ver = "v"+GameManager.version;
		if (GameManager.subVersion != string.Empty) {
			ver += GameManager.subVersion;
		}
		GUI.Label(r, ver);
			
        // Centres a column 200*ratio wide; at width 960, x is 480 - 200 = 280.
        int x = Screen.width/2 - 100*ratio;
		
        int y = 300;
        if (Screen.width == 480) {
            y = 115;
        }
        else if (Screen.width == 960) {
            y = 230;
        }
        else if (Screen.width == 1024 && Screen.height == 768) {
            y = 280;
        }
        else if (Screen.height == 620) {
		    y = 280;
		}
        else if (Screen.width == 1024 && Screen.height == 600) {
            y = 200;
        }
        else {
            // Sizes without a fixed entry scale 280 by width/1024; width 800 gives 218.
            y = (int)(280 * ((float)Screen.width/1024));
        }
        // GUIStyle is a reference, so this alignment change persists on guiSkin's label style.
        GUIStyle style = guiSkin.label; 
        style.alignment = TextAnchor.MiddleLeft;

        GUI.Label(new Rect(x, y-4, 100 * ratio, 20 * ratio), "Email", style);
        y += 20 * ratio;
        // Input is lowercased on every frame and limited to 128 characters.
        email = GUI.TextField (new Rect (x, y, 195*ratio, 20*ratio), email, 128).ToLower();
        y += 30 * ratio;
        
        GUI.Label(new Rect(x, y-4, 100 * ratio, 20 * ratio), "Password", style);
        y += 20 * ratio;
        password = GUI.PasswordField(new Rect(x, y, 195 * ratio, 20 * ratio), password, "*"[0], 32);
        y += 30 * ratio;
        
        // Remember me
        remember = GUI.Toggle(new Rect(x, y, 200 * ratio, 20 * ratio), remember, "Remember me");
        
        y += 40 * ratio;
        // GET LETS PLAY
        if(!inProgress && !done) {
            if (GUI.Button(new Rect(x, y, 150*ratio, 30*ratio), "Login / Register", "button_box")) {
                inProgress = true;
                message = "Contacting server...";
				GameManager.isOffline = false;
                
                // LOGIN
				GameManager.Login (email, password, gameObject);
            }
        }
        
        y += 40 * ratio;
        // MESSAGE BOX
        GUI.Label(new Rect(x, y, 300 * ratio, 20 * ratio), message, style);
		
		// PLAY OFFLINE
		if(!inProgress && !done && !isLoading) {
            if (GUI.Button(new Rect(0, Screen.height-35*ratio, 115*ratio, 35*ratio), "Play Offline", "bottom")) {
                message = "OK. Loading...";
				done = true;
				isLoading = true;
				loadCountdown = 0.5f;
				inProgress = false;
				GameManager.isOffline = true;
				
				// LOGIN
				if (!string.IsNullOrEmpty(PlayerPrefs.GetString("library"))) {
					GameManager.Instance.PlayOffline();
				}
				else {
					SceneManager.LoadScene("Choose");
				}
			}
		}
		
        // NEW VERSION DIALOG
        if (showNewVersion) {
            r.x = (Screen.width - 400 * ratio)/2;
            r.y = (Screen.height - 400 * ratio)/2;
            r.width = 400 * ratio;
            r.height = 400 * ratio;
            GUILayout.BeginArea(r);
                GUILayout.FlexibleSpace();
                GUILayout.BeginVertical();
				    TextAnchor old = guiSkin.box.alignment;
                    guiSkin.box.alignment = TextAnchor.MiddleCenter;
                    // The box alignment is changed only for this dialog and restored afterwards,
                    // so other boxes drawn with the skin keep theirs.
                    GUILayout.Box("Outdated Game Client\n\nYour Version: " + GameManager.version + "\nLatest Version: " + GameManager.latestVersion + "\n\nYou seem to be using an older version of Shadow Era. We strongly recommend that you update to the latest version for bugfixes, new features and more.");
                    guiSkin.box.alignment = old;
		
                    GUILayout.Space(-25);
                    GUILayout.BeginHorizontal();
                    GUILayout.FlexibleSpace();
					 old = guiSkin.button.alignment;
                    guiSkin.button.alignment = TextAnchor.MiddleCenter;
                    if (GUILayout.Button("Not Now")) {
                        showNewVersion = false;
                        isLoading = true;
                        done = true;
                        // Equalising the versions makes the next version check pass, so Update
                        // loads after the 0.5 s countdown.
                        GameManager.latestVersion = GameManager.version;
                        loadCountdown = 0.5f;
                    }
                    GUILayout.FlexibleSpace();
                    if (GUILayout.Button("Update")) {
                        showNewVersion = false;
						// These lines reset the screen to the login form; on iPhone a store page
						// opens, while elsewhere a download page opens and the application quits.
						done = false;
						isLoading = false;
						inProgress = false;
						message = "Please log in or create a new account";
                        if (Application.platform == RuntimePlatform.IPhonePlayer) {
                            Application.OpenURL("http://itunes.apple.com/us/app/shadow-era/idAPP_ID?mt=8");
                        } else {
                            Application.OpenURL("http://www.download.example/download.php");
                            Application.Quit();
                        }
                    }
                    guiSkin.button.alignment = old;
                    GUILayout.FlexibleSpace();
                    GUILayout.EndHorizontal();
                GUILayout.EndVertical();
                GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }
    }

    public void OnLogin(string result) {
        Debug.Log("LoginScreen OnLogin");
        
        message = result;

        // Any result other than "OK" stays on screen as the error text, and the form becomes
        // usable again.
        if (message == "OK") {
			Debug.Log ("TapJoy Action Complete");
			
			// Unchecking Remember me blanks the stored credentials instead of leaving older ones.
			if (remember) {
                PlayerPrefs.SetString("email", email);
                PlayerPrefs.SetString("password", password);
            } else {
                PlayerPrefs.SetString("email", string.Empty);
                PlayerPrefs.SetString("password", string.Empty);
            }
            message = "OK. Loading...";
            done = true;
        }

        inProgress = false;
    }

    public void SetLoginDetails(string details) {
        string []ss = details.Split(','); 
        email = ss[0];
        password = ss[1];
    }
}
