using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MenuManager : MonoBehaviour {

    public delegate void CallbackFunction();

    // Text color constants
    public static Color yellowColor = new Color(0.87058824f,  0.87058824f,  0.52156866f);

    public static float loadingCountdown = 2.0f; // Give few seconds to Choose.

    [SerializeField] private GUIButton btMenu;
    [SerializeField] private GUIButton btWorld;
    [SerializeField] private GUIButton btDeck;
    [SerializeField] private GUIButton btMerchant;
    [SerializeField] private GUIButton btSetting;
    [SerializeField] private GUIButton btStatus;
    [SerializeField] private GUIButton btChallenger;
    [SerializeField] private GUIButton btHelp;
    [SerializeField] private GUIButton btAddCoin;
    [SerializeField] private UILabel   lblCoin;
    [SerializeField] private GUIButton btAddDiamond;
    [SerializeField] private UILabel   lblDiamond;
    [SerializeField] public Transform  coinIcon;
    [SerializeField] public Transform coinDiamond;
    
    [SerializeField] private UISprite background;

    private static MenuManager _instance;
    
    private bool initialized;
	private bool isHidden; 
    private Transform Content { 
        get { return btMenu.transform.parent; }
    }
    private CallbackFunction callbackFunction;
    private CallbackFunction callbackCancelFunction;

    private string messageOK = string.Empty;
    private string messageOKCancel = string.Empty;

    private float notificationCountdown;
    private const float NOTIFY_TIME = 5.0f;
	
	public static int headerHiddenHeight = 0;
	
	int headerWidth;	
	int headerHeight;
	float headerRatio;
	
	bool displayServerMessage;
    private bool showConfirmQuitGame;
	
	/// <summary>
	/// Finds the "Menu" object, or builds one from the GUI/Menu resource, and names it "Menu" so
	/// later lookups find the same object.
	/// </summary>
	public static MenuManager Instance {
		get {
			if (_instance == null) {
                GameObject prefab = GameObject.Find("Menu");
                if (prefab == null) {
                    Debug.Log("HeaderMenu: creating game object...");
                    prefab = Instantiate(Resources.Load("GUI/Menu")) as GameObject;
                }
                if (prefab == null) {
                    Debug.LogError("HeaderMenu object not found!");
                }
                prefab.name = "Menu";
				_instance = prefab.GetComponent<MenuManager>();
                _instance.Init();
            }
            return _instance;
		}
	}
	
	private void Awake() {
	    // The whole menu hierarchy survives scene loads and is removed only when the Login scene
	    // is reached.
	    DontDestroyOnLoad(transform.root.gameObject);
	}
    
	void OnEnable () 
	{
		Debug.Log("*********** On Enable");
		btMenu.onClick = delegate() {
			
			// Clicks are ignored while a tween is running, so a show and a hide never overlap.
			if (!iTween.IsMoving(gameObject)) {
				if (isHidden) { 
                    ShowHeader();
                } else {
                    HideHeader();
                }
			}
		};
		
		btWorld.onClick = delegate() {
			
	        // Leaving a match you are playing first asks for confirmation, because quitting counts
	        // as a loss.
	        if (IsGameInProgress()) {
	            ConfirmQuitGame(() => {
	                GameManager.LoadScene(Scene.World);
	            });
	        } else {
				GameManager.LoadScene(Scene.World);
			}
	    };
		
		btDeck.onClick = delegate()
		{
			// The click does nothing until the Deck scene has finished streaming.
			if (Application.CanStreamedLevelBeLoaded (Scene.Deck)) {
				if (IsGameInProgress()) {
		            ConfirmQuitGame(() => {
			            GameManager.LoadScene(Scene.Deck);
		            });
		        } else {
					GameManager.LoadScene(Scene.Deck);
				}
			}
		};
		
		btMerchant.onClick = delegate() {
            
            if (IsGameInProgress()) {
                ConfirmQuitGame(() => {
	                GameManager.LoadScene(Scene.Merchant);
	            });
            } else {
				GameManager.LoadScene(Scene.Merchant); 
			}
		};
		
		btSetting.onClick = delegate() {
            OptionSettingManager.Instance.Show();
		};
		
		btStatus.onClick = delegate() {
			UserStatus.Instance.Show();
		};
		
		btHelp.onClick = delegate() {
			HelpManager.Instance.Show();
		};
        
		btChallenger.onClick = delegate () {
			if (Application.CanStreamedLevelBeLoaded (Scene.Lobby)) {
				if (IsGameInProgress()) {
	                ConfirmQuitGame(() => {
	                    GameManager.LoadScene(Scene.Lobby); 
	                });
	            } else {
					// The Challenges need a server login, so offline players get a message
					// instead.
					if (GameManager.isOffline) {
						MessageBox.Show(MessageBox.MessageType.OK, "", "You cannot access the Challenges while you are playing offline. Please exit the game from the options menu, and log in.", null, null, null);
					}
					else {
						GameManager.LoadScene(Scene.Lobby);
					}
				}
			}
		};
        
        btAddDiamond.onClick = delegate () {
			StoreKitManager.Show(null);
			HideHeader();
        };
	}
	
	void OnLevelWasLoaded (int level)
	{
        // The header stays visible only in the World scene.
        if (Application.loadedLevelName != Scene.World) {
		    HideHeader();
        }
		Debug.Log("root "+ Application.loadedLevelName);
	}
	
	
	public void OnApplicationQuit()
	{
		_instance = null;
	}
    
    public void Update() {
        // forcing mobile screen orientation
        if(Input.deviceOrientation == DeviceOrientation.LandscapeLeft && Screen.orientation != ScreenOrientation.LandscapeLeft)
        {
            Screen.orientation = ScreenOrientation.LandscapeLeft;
        }
        else if (Input.deviceOrientation == DeviceOrientation.LandscapeRight && Screen.orientation != ScreenOrientation.LandscapeRight)
        {
            Screen.orientation = ScreenOrientation.LandscapeRight;
        }

        if (Application.loadedLevelName == Scene.Login) {
            Destroy(gameObject);
            return;
        }
 
	    if (loadingCountdown > 0) {
			loadingCountdown -= Time.deltaTime;
		}
    }

    public bool IsShowing {
        get {
            return !isHidden;
        }
    }

    private void Init() {
        // Safe to call more than once; only the first call does any work.
        if (initialized) {
            return;
        }
        initialized = true; 
        isHidden = false;
		
		string viewed = PlayerPrefs.GetString("helpViewed");
		// Players of level 3 or higher who have no saved record have help pages 0 to 13 marked as
		// already viewed.
		if(viewed == string.Empty && GameManager.Instance.player.level >= 3)
		{
			viewed="0,1,2,3,4,5,6,7,8,9,10,11,12,13"; // all viewed
			PlayerPrefs.SetString("helpViewed",viewed);
		}
		
		string []help = viewed.Split(',');
    }

	// Use this for initialization
	public void Start () {
	    // A second copy arriving with a new scene removes itself so that only the first instance
	    // remains.
	    if (_instance != null && _instance != this) {
	        Destroy(gameObject);
	        return;
	    }
		
		if (!initialized) {
            Instance.Init();
		}
		
		// Runs one Update straight away so the orientation and Login-scene checks apply before the
		// first frame.
		Update();
        // Fetch coin and diamond.
		UpdateUserInfo(GameManager.Instance.player);
	}

    public void HideHeader() {
		if (isHidden) {
            return;
        }
        // isHidden becomes true only when the one-second slide finishes, so a call made during the
        // slide starts the tween again.
        iTween.MoveTo(Content.gameObject, iTween.Hash("position", new Vector3(0, 400, 0) 
                                                , "time", 1
                                                , "islocal", true 
                                                , "onupdate", new System.Action<object>(HideBackground) 
                                                , "onComplete", new System.Action(() => {
                                                    background.gameObject.SetActive(false);
                                                    isHidden = true; 
                                                })));
        
    }
    
    public void ShowHeader() {
		if (!isHidden) {
            return;
        }
		// Fix Time.timeScale bug
		Time.timeScale = 1;
        
        // Unlike hiding, the shown state is set at once, before the slide starts.
        isHidden = false; 
		background.gameObject.SetActive(true);
		iTween.MoveTo(Content.gameObject, iTween.Hash("position", new Vector3(0, 235 , 0) 
                                                , "time", 1
                                                , "islocal", true
                                                , "onupdate", new System.Action<object>(ShowBackground)));
    }

    public void ShowBackground(object val) {
		// Each update moves alpha ten times the frame time toward the target; at 30 fps that
		// closes about a third of the remaining gap.
		background.color = new Color(0, 0, 0, Mathf.Lerp(background.color.a, 1, Time.deltaTime * 10)); 
	}

    public void HideBackground(object val) {
        background.color = new Color(0, 0, 0, Mathf.Lerp(background.color.a, 0, Time.deltaTime * 10));
    }
	
	public static void DisplayServerMessage(bool isOn)
	{
		Instance.displayServerMessage = isOn;
		GameManager.isServerProcessing = isOn;
	}
    
    private bool IsGameInProgress() {
        // A game counts only in the Gameplay scene, with a non-zero mid, when the player is not
        // observing and is one of the two named players.
        if (Application.loadedLevelName == Scene.Gameplay 
                && !GameManager.mp.IsObserving && GameManager.mid != 0
                && (GameManager.mp.Name1 == GameManager.Instance.player.name 
                || GameManager.mp.Name2 == GameManager.Instance.player.name)) {
            return true;
        }
        return false;
    }
    
    private void ConfirmQuitGame(System.Action callBack) {
        // OK records the loss before running the callback; Cancel does nothing.
        MessageBox.Show(MessageBox.MessageType.OKCancel, string.Empty, "If you quit the game now, it will be counted as a loss.", null, () => {
            GameManager.EndGameLoss(true);
            if (callBack != null) {
                callBack.Invoke();
            }
        }, null);
    }
    
    public void UpdateDiamond(int number) {
        StartCoroutine(_UpdateMoney(lblDiamond, number));
    }
    
    public void UpdateCoin(int number) {
        StartCoroutine(_UpdateMoney(lblCoin, number));
    }
    
    /// <summary>
    /// Counts up 10 per frame, then adds the remainder; adding 37 takes three frames of 10, then 7.
    /// The label must hold an integer.
    /// </summary>
    private IEnumerator _UpdateMoney(UILabel lbl, int number) {
        int origin = int.Parse(lbl.text);
        for (int i = 0; i < number / 10; i++) {
            origin += 10;
            lbl.text = origin.ToString();
            yield return new WaitForEndOfFrame();
        }
        lbl.text = (origin + number % 10).ToString();
    }
    
    public void UpdateUserInfo(UserEntity data) {
        lblCoin.text = data.gold.ToString();
        lblDiamond.text = data.crystals.ToString();
        // Crystals are also stored in PlayerPrefs.
        PlayerPrefs.SetString("crystals", data.crystals.ToString());
    }
}
