using UnityEngine;

using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System;

using System.Security.Cryptography;

public class GameManager : MonoBehaviour
{
	
	/********* 
		DATA 
	 *********/

	public static string cardsUrlAndroid = Application.streamingAssetsPath + "/AssetBundles/cards";
	
	public static string url = "http://127.0.0.1:8080/woc_dev/SEServer";
	public static string wocUrl = "http://127.0.0.1:8080/woc_dev/index.php";

	public static string cardsUrl 		=  "http://127.0.0.1:8080/woc_dev/Bundle/cards_android.unity3d"; // LOCAL
	public static string cardsUrlPC 	=  "http://cards.example/woc/Bundle/cards.unity3d";
	public static string cardsUrlOSX 	=  "http://203.0.113.10/Bundle/cards.unity3d";
    public static string cardsUrlIOS 	=  "http://203.0.113.10/Bundle/cards_ios.unity3d";

	public static string resourcesUrl 	=  "http://cdn.example/resources1275.unity3d";

	public static string version		= "1.28";
	public static string subVersion		= "1";
	public static string latestVersion	= "1.28";
	public static int	 resourcesVersion = 12805;

	public static bool	isOffline = false;
	
	public float gameSpeed = 1.0f; // higher number = faster game
	
	public static List<Rect> buttons = new List<Rect>();
	
	public static string serverResult = string.Empty;
	public static bool isServerProcessing = false;
	
	public static List<MPGameInfo> mpGames = new List<MPGameInfo>();
	public static MPlayInfo CurrentMatch = new MPlayInfo();
	public static MPlayInfo mp { get { return CurrentMatch; } set { CurrentMatch = value; } }
	
	public static List<string> savedDecks = new List<string>();
	
	public string gameRecord = string.Empty; // used in lobby games
	
	public static GameObject screenManagerObject = null;
	
	public static int mid = 0; // lobby game id
	public static int QuestId = 0; // quest id
	public static int qid { get { return QuestId; } set { QuestId = value; } }
	public static int event_id = 0;

	public static string nextSceneName = string.Empty; // screen name for LoadScene()

    public int chatEnabled = 1;

	public static int mpTurnTime = 60;

	/// <summary>
	/// Pixel thresholds for a swipe. CheckTaps doubles them on 960-pixel-wide screens.
	/// </summary>
	private int swipeLength = 100;
	private int swipeVariance = 30;

	public class TouchInfo
	{
		public Vector2 touchPosition;
		public bool swipeComplete;
		public float timeSwipeStarted;
	};

	/// <summary>
	/// One slot per finger id 0 to 4. CheckTaps skips any touch with a higher id.
	/// </summary>
	private TouchInfo[] touchInfoArray = new TouchInfo[5];
	
	public static List<CardEntity> lstCardData = new List<CardEntity>();

	/********************* 
		SINGLETON STUFF
	 *********************/
	public static GameManager Instance
	{
		get 
		{ 
			if (_instance == null)
			{
				Debug.Log ("Creating new GameManager object...");
				GameObject tmpGameObject = new GameObject("GameManager");
				_instance = tmpGameObject.AddComponent(typeof(GameManager)) as GameManager;

				// _instance is assigned before Init runs. Init reaches SetDefaultStore through
				// Instance, which must return this object rather than build another one.
				_instance.Init();
			}
			return _instance; 
		}
	}
	private static GameManager _instance;

	public void Awake()
	{
	}


    //////////////////////////
    ///// Encryption
	public static string aes_encrypt(string s)
	{
        // Encrypts a request body for the server: UTF-8, AES in CBC mode with a fixed key and IV,
        // zero-padded to 16-byte blocks, then Base64. The server has to use the same key, IV, mode
        // and padding. Example: a 20-byte form becomes 32 bytes of ciphertext, which is 44 Base64
        // characters.
        System.Text.Encoding ue = System.Text.Encoding.UTF8;
        byte[] keyBytes = ue.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
        byte[] ivBytes = ue.GetBytes("YOUR-16-CHAR-IV!");

        string res;

        RijndaelManaged cipher = new RijndaelManaged();
        cipher.Mode = CipherMode.CBC;
        cipher.Padding = PaddingMode.Zeros;
        using (MemoryStream ms = new MemoryStream())
        {
            using (ICryptoTransform encryptor = cipher.CreateEncryptor(keyBytes, ivBytes))
            {
                using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter w = new StreamWriter(cs))
                    {
                        w.Write(s);
                    }
                }
            }
            // Read the stream only after the writers are disposed. Disposing the CryptoStream
            // flushes the last padded block, so reading earlier would drop it.
            res = Convert.ToBase64String(ms.ToArray());
        }
        cipher.Clear();
        return res;
	}
	
	/// <summary>
	/// Reverses aes_encrypt. Invalid Base64 or undecryptable input returns the text "Error: bad
	/// server response" instead of throwing. That text does not start with "OK", so every caller
	/// treats it as a failed reply and usually shows it to the user.
	/// </summary>
	public static string aes_decrypt(string s)
	{
        System.Text.Encoding ue = System.Text.Encoding.UTF8;
        byte[] keyBytes = ue.GetBytes("YOUR-32-CHARACTER-AES-KEY-HERE!!");
        byte[] ivBytes = ue.GetBytes("YOUR-16-CHAR-IV!");

        string res;

        RijndaelManaged cipher = new RijndaelManaged();
        cipher.Mode = CipherMode.CBC;
        cipher.Padding = PaddingMode.Zeros;
        try
        {
            using (MemoryStream ms = new MemoryStream(Convert.FromBase64String(s)))
            {
                using (ICryptoTransform decryptor = cipher.CreateDecryptor(keyBytes, ivBytes))
                {
                    using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Read))
                    {
                        using (StreamReader r = new StreamReader(cs))
                        {
                            res = r.ReadToEnd();
                        }
                    }
                }
            }
        }
        catch (Exception)
        {
            res = "Error: bad server response";
            Debug.Log("*** BAD RESPONSE " + s);
        }
        cipher.Clear();
        return res;
	}
	
	// does the input collide with a button the user has touched?
	private bool IsButtonTap(Vector2 tap)
	{
		// Button rects use GUI coordinates (origin at the top left), while touches use screen
		// coordinates (origin at the bottom left). The y value is flipped before testing each
		// rect.
		Vector2 v;
		
		for (int i = 0; i < buttons.Count; i++)
		{
			v = tap;
			
			v.y = (float) Screen.height-tap.y;
			
			if (buttons[i].Contains(v))
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Runs every LateUpdate. It turns raw touches into swipe messages for screenManagerObject,
	/// camera and header moves, and OnMouseDown/OnMouseUp on whatever a ray from the touch hits.
	/// Touches over a registered button are not passed through as mouse events.
	/// </summary>
	public void CheckTaps()
	{
		// Example: on a 960-wide screen the swipe length is 200 px instead of 100.
		int scale = 1;
		if (Screen.width == 960)
			scale = 2;
		
		float length = (float) (swipeLength*scale);
		float variance = (float) (swipeVariance*scale);
		
		RaycastHit raycastHit;
		
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			
			// Finger ids 5 and up have no TouchInfo slot and are ignored entirely.
			if (touch.fingerId > 4)
			{
				continue;
			}
			else
			{
				
				bool didSwipe = false;
				
				// create an object to track this specific touch if one doesn't already exist
				if (touchInfoArray[touch.fingerId] == null)
				{
					touchInfoArray[touch.fingerId] = new TouchInfo();
				}
				
				if (touch.phase == TouchPhase.Began)
				{
					// record this information
					touchInfoArray[touch.fingerId].touchPosition = touch.position;
					touchInfoArray[touch.fingerId].timeSwipeStarted = Time.time;
				}
				else if ((touch.phase == TouchPhase.Canceled || touch.phase == TouchPhase.Ended))
				{
					// check to see if the total distance the finger
					// traveled is great enough to consider it as a swipe
					float dx = (float) touch.position.x - touchInfoArray[touch.fingerId].touchPosition.x;
					float dy = (float) touch.position.y - touchInfoArray[touch.fingerId].touchPosition.y;
					
					float x = System.Math.Abs(dx);
					float y = System.Math.Abs(dy);
					
					// The allowed drift on the minor axis is half the travel on the major axis, so
					// a swipe must be at least twice as long as it is wide. Example: dx = 250, dy
					// = 100 at scale 2 gives variance 125. Since 250 > 200 and 100 < 125, this
					// counts as a right swipe.
					if (x > y)
					{
						variance = x/2.0f;
					}
					else
					{
						variance = y/2.0f;
					}
					
	
					// The y value sent with the swipe message is in GUI coordinates, top-left
					// origin.
					if (x > length && y < variance)
					{
						if (dx > 0)
						{
							if (screenManagerObject) screenManagerObject.SendMessage("OnSwipeRight", (float) (Screen.height-touch.position.y), SendMessageOptions.DontRequireReceiver);
						}
						else
						{
							if (screenManagerObject) screenManagerObject.SendMessage("OnSwipeLeft", (float) (Screen.height-touch.position.y), SendMessageOptions.DontRequireReceiver);
						}
						
						didSwipe = true;
						
					}
					else if (y > length && x < variance)
					{
						// Vertical swipes do nothing on the Login and Choose scenes, or within 40
						// px (times scale) of the right edge. They still count as swipes, so no
						// OnMouseUp follows.
						if (Application.loadedLevelName != "Login" && Application.loadedLevelName != "Choose")
			        	{
							// MOVE CAMERA if we are swiping in the appropriate place
							if (touch.position.x < Screen.width - (40 * scale))
							{
								if (dy > 0)
								{
									if (Application.loadedLevelName == Scene.Gameplay)
									{
										CameraControl.MoveCameraUp();
									}
									else if (Application.loadedLevelName == Scene.World)
									{
										MenuManager.Instance.HideHeader();
									}
								}
								else
								{
									if (Application.loadedLevelName == Scene.Gameplay)
									{
										CameraControl.MoveCameraDow();
									}
									else if (Application.loadedLevelName == Scene.World)
									{
										MenuManager.Instance.ShowHeader();
									}
								}
							}
						}
						
						didSwipe = true;
					}
				}
		
				// A Canceled touch can count as a swipe but never as a tap. Only an Ended touch
				// that did not swipe can send OnMouseUp.
				if (!IsButtonTap(touch.position))
				{
					if (touch.phase == TouchPhase.Began)
					{
						Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
	
						if (Physics.Raycast(ray, out raycastHit))
						{
							raycastHit.transform.gameObject.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
						}
					}
					else if (touch.phase == TouchPhase.Ended && didSwipe == false)
					{
						// if we're fairly close to the starting position of the touch we 
						// can send an 'OnMouseUp' event
						float dx = (float) touch.position.x - touchInfoArray[touch.fingerId].touchPosition.x;
						float dy = (float) touch.position.y - touchInfoArray[touch.fingerId].touchPosition.y;
						
						float x = System.Math.Abs(dx);
						float y = System.Math.Abs(dy);
						
						// A tap must end within 40 px of its start on both axes. This replaces the
						// swipe variance computed above for this touch.
						variance = 40.0f;
						
						if (x < variance && y < variance)
						{
						
							Ray ray = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);
		
							if (Physics.Raycast(ray, out raycastHit))
							{
								raycastHit.transform.gameObject.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
							}
						}
					}
				}
			}
		}
		
		// Keeps only the newest 30 button rects. Screens add rects every frame, and the oldest are
		// removed from the front.
		if (GameManager.buttons.Count > 30)
		{
			int x = GameManager.buttons.Count - 30;
			GameManager.buttons.RemoveRange(0,x);
		}
	}
	
	public void LateUpdate()
	{
		CheckTaps();
	}
	
	public void Update()
	{
		if (loggedOn)
		{
			// While logged in, the login is re-sent five minutes after the last one. Both this
			// step and _Login reset lastLogin, so a pending refresh is not started again each
			// frame.
			DateTime tm = lastLogin.AddMinutes(5.0f);
			if (DateTime.Now.CompareTo(tm) > 0)
			{
				lastLogin = DateTime.Now;
				LoginRefresh();
			}
		}
        
		// Counts down in scaled time. LoadScene resets Time.timeScale to 1 so that a paused game
		// cannot hold this countdown at zero forever.
		if (loadSceneCountdown > 0.0f)
		{
			loadSceneCountdown -= Time.deltaTime;
			if (loadSceneCountdown <= 0.0f)
			{
				// HUGE hack, but for whatever reason Unity will show the Log In screen
				// before the HeaderMenu.OnLevelWasLoaded function gets called, so this
				// is the only way I know to make it work
				UnityEngine.SceneManagement.SceneManager.LoadScene(nextSceneName);
				// The header object survives scene loads and is removed only when returning to
				// Login.
				if (nextSceneName == "Login")
				{
					Destroy(HeaderMenu.Instance.gameObject);
				}
			}
		}
	}
    
	/// <summary>
	/// Drops the cached singleton when the application quits.
	/// </summary>
	public void OnApplicationQuit()
	{
		_instance = null;
	}

	//////////////////////////
	///// Data layer methods

	public UserEntity player;
	
	private List<int> enemyDeck;
	
	private List<int> playerDeck;

	private List<int> library;
	
	private int[] merchantInventory;
	private int[] merchantPrice;
	
	public bool loggedOn = false;
	
	public DateTime lastLogin;
	public DateTime lastTapjoy;

	public static UserRankingInfo rankingInfo;

	public static string device_id;

	public static BossEntity selectedBoss;

	public static AwardEntity gotAward;

	public static int curBossAvailable;

	public static DateTime lastMpPing;
	public static DateTime lastMpMove;

	public float loadSceneCountdown = 0.0f;

    void Init()
	{
		Debug.Log ("GameManager Init()");
		
		// The single GameManager holds the decks, the player and the match state, so it must
		// survive every scene load.
		DontDestroyOnLoad(gameObject);

        // shadow moon data
		player = new UserEntity();	
		
		// Offline defaults only. A successful login or PlayOffline replaces the deck and the
		// library.
		int[] starterDeck = new int[] 
		{
			8, 21, 22, 23, 26, 30, 31, 32,
			21, 22, 23, 26, 30, 31, 32,
			40, 91, 92, 93, 94, 95, 96, 97, 98, 99, 100,
			91, 92, 93, 94, 95, 96, 97, 98, 99, 100, 
			131, 132, 133, 134, 135, 
			151, 152, 153, 154, 155, 157
		};
		
		playerDeck = new List<int>(starterDeck);
		
		// fire data

        int[] enemyStarterDeck = new int[]
        {
            15, 41, 42, 43, 44, 45, 47, 48, 49,
            41, 42, 43, 44, 45, 47, 48, 49, 
            71, 72, 73, 74, 75, 77, 78, 79, 80,
            71, 72, 73, 74, 75, 77, 78, 79, 80,
            141, 142,                   
            151, 152, 153, 154, 155
        };

        enemyDeck = new List<int>(enemyStarterDeck);

		int[] defaultLibrary = new int[]
		{
			5,
			5,
			8, // Lg Vd Ghost
			15, // Fire Titan
			21, // Jr Ninja (3)
			22, // Ninja
			23, // Gold Ninja
			26, // Star Ninja
			30, // Lg VD (3)
			32, // Elder

			21, // Jr Ninja
			22, // Ninja
			23, // Gold Ninja
			26, // Star Ninja
			30, // Lg VD 
			32, // Elder

			21, // Jr Ninja
			22, // Ninja
			23, // Gold Ninja
			26, // Star Ninja
			30, // Lg VD 
			32, // Elder

			41, // Wall Turret
			42, // Rolling Turret
			43, // Spit Turret
			44, // Flame Turret
			45, // Plasma Turret
			47, // Frost Jet
	   		48, // Mini Cannon
			49, // Cannon 

			71, // Mage
			72, // War Mage
			73, // Sr. War Mage
			74, // Sr. Mage
			75, // Dual Mage
			76, // Assassin
			77, // Sr. Dual Mage
			78, // Sr. Ass
			79, // Badlands Ass
			80,  // Frozen Ass

	   		91,	 // Dog 
			92,  // Fire Warrior
			93,  // Ice Warrior
			94,  // Tree Warrior
			95,  // Dirt Warrior
			96,  // Jr. Dragon
			97,  // Magma
			98,  // Paladin 
			99,  // Assault Warrior
			100, // War Golem

			141, // Mistfang 
			142, // Fire Dragon 
			157	// Unicorn
		};
		
		library = new List<int>(defaultLibrary);
		
		// Must run after the decks exist. It also sets up the merchant arrays that _Login fills by
		// index.
		SetDefaultStore();
		
		// Stored settings: game speed defaults to 1.0 and chat to enabled (1).
		gameSpeed = PlayerPrefs.GetFloat("speed",1.0f);

        chatEnabled = PlayerPrefs.GetInt("chat", 1);

	}
	
	/// <summary>
	/// Returns a copy, so callers cannot change the stored deck without going through
	/// SetPlayerDeck.
	/// </summary>
	public static List<int> GetPlayerDeck()
	{
		return new List<int>(Instance.playerDeck);
	}
	
	/// <summary>
	/// Parses the local player's deck from the match. The match names are compared with player.name
	/// to pick the side. If neither name matches, as when observing, player 1's deck is used.
	/// Entries that are not numbers are skipped, so an empty string gives an empty deck.
	/// </summary>
	public static List<int> GetMPPlayerDeck()
	{
		string csv = string.Empty;
		if (CurrentMatch.Name1 == Instance.player.name)
		{
			csv = CurrentMatch.Deck1;
		}
		else if (CurrentMatch.Name2 == Instance.player.name)
		{
			csv = CurrentMatch.Deck2;
		}		
		else
		{
			csv = CurrentMatch.Deck1;
		}
		string[] arr = csv.Split(new char[] { ',' });
		
		List<int> deck = new List<int>();
		
		for (int i = 0; i < arr.Length; i++)
		{
			int cardNumber;
			if (int.TryParse(arr[i], out cardNumber))
			{
				deck.Add(cardNumber);
			}
		}
		return deck;
	}
	
	/// <summary>
	/// Mirror of GetMPPlayerDeck. When neither name matches, player 2's deck counts as the enemy.
	/// </summary>
	public static List<int> GetMPEnemyDeck()
	{
		string csv = string.Empty;
		if (CurrentMatch.Name1 == Instance.player.name)
		{
			csv = CurrentMatch.Deck2;
		}
		else if (CurrentMatch.Name2 == Instance.player.name)
		{
			csv = CurrentMatch.Deck1;
		}		
		else
		{
			csv = CurrentMatch.Deck2;
		}
		string[] arr = csv.Split(new char[] { ',' });
		
		List<int> deck = new List<int>();
		
		for (int i = 0; i < arr.Length; i++)
		{
			int cardNumber;
			if (int.TryParse(arr[i], out cardNumber))
			{
				deck.Add(cardNumber);
			}
		}
		return deck;
	}		

	public delegate void CallbackFunction();

	/// <summary>
	/// Replaces the deck locally right away, then saves it to the server. callbackFunction is
	/// shared by all requests, so starting another request before this one finishes replaces the
	/// callback.
	/// </summary>
	public static void SetPlayerDeck(List<int> deck, CallbackFunction callback)
	{
		Instance.playerDeck = new List<int>(deck);
		
		Instance.callbackFunction = callback;
		
		Instance.StartCoroutine(Instance.UpdateServerDeck());
	}
	


	public static void InsertAIDeck(string deck)
	{
		

		Instance.StartCoroutine(Instance._InsertAIDeck(deck));
	}
	

	
	public static void GetAIDeck()
	{
		Instance.StartCoroutine(Instance._GetAIDeck());
	}

    /// <summary>
    /// Builds the common newline-separated "key=value" body sent with most requests. A value that
    /// contains '\n' splits into an extra field, which is why LobbyChat strips newlines first.
    /// </summary>
    public static string GetFormData()
    {
        string formData = "login=" + Instance.player.email + "\n";

        formData += "md=" + Instance.player.password + "\n"; ;
        formData += "v=" + GameManager.version + "\n";

        formData += "device_id=" + GameManager.device_id + "\n";

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            formData += "platform=iPhone\n";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            formData += "platform=Android\n";
        }
        else if (Application.platform == RuntimePlatform.WindowsPlayer)
        {
            formData += "platform=PC\n";
        }
        else if (Application.platform == RuntimePlatform.OSXPlayer)
        {
            formData += "platform=Mac\n";
        }
        else
        {
            formData += "platform=unknown\n";
        }

        formData += "width=" + Screen.width + "\n";
        formData += "height=" + Screen.height + "\n";
        // A random number from 0 to 99998 (the upper bound is exclusive), so two otherwise
        // identical requests don't encrypt to the same text under the fixed IV.
        formData += "rand=" + UnityEngine.Random.Range(0, 99999) + "\n";

        return formData;

    }
	
	private IEnumerator UpdateServerDeck()
	{
		// update server with new deck IDs
		// ------- perform server call --------
        string formData = GetFormData();

		StringBuilder sb = new StringBuilder();
		for (int i = 0; i < playerDeck.Count; i++)
		{
			sb.Append(playerDeck[i]);
			if (i != playerDeck.Count-1)
				sb.Append(",");
		}
		string deckCSV = sb.ToString();
		
		// The deck is written to PlayerPrefs before the server call, so offline play keeps it even
		// if the upload fails.
		PlayerPrefs.SetString("deck",deckCSV);
		
		Debug.Log("UpdateServerDeck with " + deckCSV);
		
		if (!isOffline)
		{
			HeaderMenu.DisplayServerMessage(true);
			
			formData += "deck=" + deckCSV + "\n";
			// A checksum of a fixed prefix, the current exp and the deck CSV. Md5Sum lowercases
			// its input first, so the server must hash the same lowercased string. This field is
			// the last line and has no trailing newline.
			formData += "data=" + Md5Sum("shadowera" + player.exp + deckCSV);
			
			// The whole body travels encrypted, Base64-encoded and URL-escaped in the "edata"
			// query parameter.
			string postUrl = url + "/update_deck.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
			WWW www = new WWW(postUrl);
			
			yield return www;
			
			HeaderMenu.DisplayServerMessage(false);
		
			if (www.error == null)
			{
				string message = GameManager.aes_decrypt(www.text);
				Debug.Log("GameManager.UpdateServerDeck: " + message);
              	www.Dispose();
				// Any reply other than "OK…" is shown as it stands. The callback then runs when
				// the user dismisses the box.
				if (message.StartsWith("OK"))
				{
					OnMessageOK();
				}
				else
				{
					MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
				}
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"There was an error contacting the server. Please try again.",OnMessageOK,null,null);
			}
		}
		else
		{
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"Your deck has been saved for offline play.",OnMessageOK,null,null);
		}
	}
		
	public static List<int> GetEnemyDeck()
	{
		return new List<int>(Instance.enemyDeck);
	}
	
	/// <summary>
	/// Loads a fixed deck for the given hero number. The first card in each deck is the hero number
	/// itself. Any hero number not listed here leaves the enemy with an empty deck.
	/// </summary>
	public static void SetEnemyDeck(int heroNumber)
	{
		int[] arr = new int[0];

		if (heroNumber == 5) 
		{
            arr = new int[]
            {
                5, 21, 22, 22, 23, 23, 26, 26, 29, 30, 30,
                31, 32, 71, 71, 72, 73, 73, 74, 74, 75, 75,
                76, 76, 77, 79, 79, 80, 131, 133, 134, 151,
                154, 154, 155
            };
		}
		else if (heroNumber == 6)
		{
            arr = new int[]
            {
                6, 21, 22, 22, 23, 23, 26, 26, 29, 30, 30,
                31, 32, 71, 71, 72, 72, 72, 72, 73, 73, 74,
                74, 75, 75, 76, 76, 77, 79, 79, 131, 133,
                134, 151, 154, 154, 155
            };
		}
		else if (heroNumber == 7)
		{
            arr = new int[]
            {
                7, 21, 22, 22, 22, 23, 23, 26, 26, 26, 29, 
                30, 30, 31, 32, 91, 91, 92, 92, 92, 93, 94, 
                94, 99, 99, 100, 131, 133, 134, 151, 154, 
                154, 155
            };
		}
		else if (heroNumber == 8)
		{
            arr = new int[]
            {
                8, 22, 22, 22, 23, 23, 23, 23, 26, 26, 26,
                30, 30, 32, 32, 40, 92, 92, 92, 92, 93, 93,
                94, 94, 94, 98, 98, 99, 99, 99, 99, 100, 131,
                133, 134, 151, 154, 154, 155
            };
		}
		
		else if (heroNumber == 15) 
		{
            arr = new int[]
            {
                15, 43, 43, 45, 45, 47, 47, 47, 48, 48,
                48, 49, 49, 50, 50, 71, 72, 72, 73, 73,
                74, 75, 75, 77, 77, 78, 78, 79, 80, 80,
                141, 142, 151, 152, 153, 154, 155
            };
		}
		else if (heroNumber == 16)
		{
            arr = new int[]
            {
                16, 41, 41, 41, 41, 42, 42, 42, 42, 43, 43,
                44, 44, 49, 49, 71, 71, 71, 71, 74, 74, 74,
                74, 76, 77, 77, 78, 78, 79, 79, 79, 141, 142,
                151, 154, 154, 155
            };
		}
		else if (heroNumber == 19)
		{
            arr = new int[]
            {
                19, 41, 41, 41, 41, 42, 42, 42, 42, 43, 43,
                44, 44, 49, 49, 121, 122, 123, 124, 124, 124,
                124, 125, 125, 125, 125, 126, 127, 128, 129, 129,
                129, 129, 130, 141, 142, 151, 154, 154, 155
            };
		}
        else if (heroNumber == 20) 
        {
            arr = new int[]
            {
                20, 41, 41, 41, 41, 42, 42, 42, 42, 43, 43, 
                44, 44, 49, 49, 121, 122, 123, 124, 124, 124, 
                124, 125, 125, 125, 125, 126, 127, 128, 129, 129, 
                129, 129, 130, 141, 142, 151, 154, 154, 155
            };
        }
		Instance.enemyDeck = new List<int>(arr);
		
	}
	
	/// <summary>
	/// Parses a comma-separated deck. Entries that are not numbers are dropped.
	/// </summary>
	public static void SetEnemyDeck(string deck)
	{
		Instance.enemyDeck = new List<int>();
		
		string[] arr = deck.Split(new char[] { ',' });
				
		Instance.enemyDeck.Clear();
		for (int i = 0; i < arr.Length; i++)
		{
			int cardNumber;
			if (int.TryParse(arr[i], out cardNumber))
			{
				Instance.enemyDeck.Add(cardNumber);
			}
		}
	}

	/// <summary>
	/// XP threshold for a level: with s = level − 1, the threshold is 50s² + 200s + 100, rounded
	/// down to a multiple of 100. Example: level 1 gives 100, level 3 gives 700, and level 4 gives
	/// 1150, which rounds down to 1100.
	/// </summary>
	public static int ExpForNextLevel(int curLevel)
	{
		int s = curLevel - 1;
		int exp = (50 * s * s) + (200 * s) + 100;
		
		exp = (int)((float) exp/100.0f) * 100;
		
		return exp;
	}
	
	public static List<int> GetPlayerLibrary()
	{
		return new List<int>(Instance.library);
	}
	
	/// <summary>
	/// Counts how many copies of a card number the library holds. The result is 0 if it has none.
	/// </summary>
	public static int GetLibraryCount(int cardNumber)
	{
		int x = 0;
		for (int i = 0; i < Instance.library.Count; i++)
		{
			if (Instance.library[i] == cardNumber)
			{
				x++;
			}
		}
		
		return x;
	}
	
	/// <summary>
	/// First login with typed credentials. The password is sent as an MD5 hex digest, and nothing
	/// is sent in offline mode.
	/// </summary>
	public static void Login(string name, string password, GameObject callback)
	{
		if (isOffline) return;
		
		string formData = "login=" + name + "\n";
		formData += "md=" + Md5Sum(password) + "\n";
		formData += "v=" + GameManager.version + "\n";
		
		formData += "device_id=" + GameManager.device_id + "\n";
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			formData += "platform=iPhone\n";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			formData += "platform=Android\n";
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			formData += "platform=PC\n";
		}
		else if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			formData += "platform=Mac\n";
		}
		else
		{
			formData += "platform=unknown\n";
		}
		
		formData += "width=" + Screen.width + "\n";
		formData += "height=" + Screen.height + "\n";
		formData += "rand=" + UnityEngine.Random.Range(0,99999) + "\n";
		
		string postUrl = url + "/link_account.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		// Stored so _Login can cache it in player.email on success. The later refresh logins rely
		// on that value.
		Instance.loginName = name;
		
		Instance.callbackObject = callback;
		Instance.StartCoroutine(Instance._Login(postUrl));
	}
	
	/// <summary>
	/// Re-login with the cached email and password. Used by LoginRefresh and the five-minute timer
	/// in Update.
	/// </summary>
	public static void Login(string device_id, GameObject callback)
	{
		if (isOffline) return;
		
		string md5PW = Md5Sum(Instance.player.password);
	
		string formData = "login=" + Instance.player.email + "\n";
		formData += "md=" + md5PW + "\n";
		formData += "v=" + GameManager.version + "\n";
		
		formData += "device_id=" + device_id + "\n";
		
		
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			formData += "platform=iPhone\n";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			formData += "platform=Android\n";
		}
		else if (Application.platform == RuntimePlatform.WindowsPlayer)
		{
			formData += "platform=PC\n";
		}
		else if (Application.platform == RuntimePlatform.OSXPlayer)
		{
			formData += "platform=Mac\n";
		}
		else
		{
			formData += "platform=unknown\n";
		}

		formData += "width=" + Screen.width + "\n";
		formData += "height=" + Screen.height + "\n";
		formData += "rand=" + UnityEngine.Random.Range(0,99999) + "\n";

		Debug.Log("**** _Login() 2");

		string postUrl = url + "/login.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));

		Debug.LogError(url + "/login.php");

		Instance.loginName = Instance.player.email;

		Instance.callbackObject = callback;
		Instance.StartCoroutine(Instance._Login(postUrl));
	}
	
	/// <summary>
	/// Without a callback the refresh only updates local state, and a failure is not shown to the
	/// user.
	/// </summary>
	public static void LoginRefresh(GameObject callback = null)
	{
		if (isOffline) return;
		
		Login(device_id, callback);
	}

	private GameObject callbackObject = null;
	private GameManager.CallbackFunction callbackFunction = null;
	private string loginName = string.Empty;
	
	/// <summary>
	/// Waits up to 20 seconds, polling every 0.1 s. On a timeout or network error, OnLogin receives
	/// an error text. On success, the reply lines are: [1] library CSV, [2] deck CSV, [3] merchant
	/// stock, [4] merchant prices, [12] latest version. The full line array also goes to
	/// player.StoreData.
	/// </summary>
	private IEnumerator _Login(string postUrl)
	{
		// Set before the request so the timer in Update does not start a second refresh while this
		// one is pending.
		lastLogin = DateTime.Now;
		
		WWW www = new WWW(postUrl);
		
		DateTime timeout = lastLogin.AddSeconds(20.0);
		
		while(!www.isDone)
		{
			if (DateTime.Now.CompareTo(timeout) > 0)
			{
				break;
			}
			yield return new WaitForSeconds(0.1f);
		}

		string message;
		
		if (!www.isDone || www.error != null)
		{
			Debug.Log("*** Login error: " + www.error);
			
			if (!www.isDone)
			{
				Debug.Log ("*** isDone == false");
			}
			else
			{
				Debug.Log("*** isDone == true");
			}
			
			message = "Error contacting server. Please try again.";
			
			if (callbackObject != null)
			{
				callbackObject.SendMessage("OnLogin",message);
			}
		}
		else
		{
			Debug.LogError(www.text);
			message = GameManager.aes_decrypt(www.text);
			Debug.Log("*** " + message);
			if (message.StartsWith("OK"))
			{
				player.email = loginName; // cache this info incase we need it for the Login refresh
				
				// An "OK" reply with fewer than 13 lines throws here or below, before loggedOn is
				// set.
				string[] arr = message.Split(new char[]{'\n'});
				Debug.Log ("*** Login OK" + arr[1]);
				
				string[] libraryResult = arr[1].Split(new char[] { ',' });
				
				library.Clear();
				for (int i = 0; i < libraryResult.Length; i++)
				{
					int cardNumber;
					if (int.TryParse(libraryResult[i],out cardNumber))
					{
						library.Add(cardNumber);
					}
				}
				
				PlayerPrefs.SetString("library",arr[1]);
				
				string[] deckResult = arr[2].Split(new char[] { ',' });
				
				playerDeck.Clear();
				for (int i = 0; i < deckResult.Length; i++)
				{
					int cardNumber;
					if (int.TryParse(deckResult[i],out cardNumber))
					{
						playerDeck.Add(cardNumber);
					}
				}

				PlayerPrefs.SetString("deck",arr[2]);

				// Position i in the merchant lists is card number i. Entries that are not numbers
				// keep their previous value.
				string[] merchantInventoryResult = arr[3].Split(new char[] { ',' });
				for (int i = 0; i < merchantInventoryResult.Length; i++)
				{
					int num;
					if (int.TryParse(merchantInventoryResult[i],out num))
					{
						merchantInventory[i] = num;
					}
				}
				
				string[] merchantPriceResult = arr[4].Split(new char[] { ',' });
				for (int i = 0; i < merchantPriceResult.Length; i++)
				{
					int num;
					if (int.TryParse(merchantPriceResult[i],out num))
					{
						merchantPrice[i] = num;
					}
				}
				
				player.StoreData(arr);
				// The header, once it is up, shows the refreshed gold and gems; on the tower chest its
				// flying gold and gems bring the header there.
				if (GameObject.Find("Menu") != null && nextSceneName != "EventReward")
					MenuManager.Instance.UpdateUserInfo(player);
				
				latestVersion = arr[12];
				
				// Set only after the library, deck and store have loaded from the reply.
				loggedOn = true;

				message = "OK";
				
				if (callbackObject != null)
				{
					callbackObject.SendMessage("OnLogin",message);
				}
			}
			else
			{
				Debug.Log("Login error: " + message);

				if (callbackObject != null)
				{
					callbackObject.SendMessage("OnLogin",message);
				}
			}
			
			www.Dispose();
		}
		
		// Cleared on every path, so OnLogin reaches the caller once at most.
		callbackObject = null;
	}
	
	/// <summary>
	/// Rebuilds the library and deck from the CSV values saved by the last online login or deck
	/// save. Missing keys give empty lists.
	/// </summary>
	public void LoadDeckOffline()
	{
		// load deck and library
		string[] libraryResult = PlayerPrefs.GetString("library").Split(new char[] { ',' });

		library.Clear();
		for (int i = 0; i < libraryResult.Length; i++)
		{
			int cardNumber;
			if (int.TryParse(libraryResult[i],out cardNumber))
			{
				library.Add(cardNumber);
			}
		}
		
		string[] deckResult = PlayerPrefs.GetString("deck").Split(new char[] { ',' });

		playerDeck.Clear();
		for (int i = 0; i < deckResult.Length; i++)
		{
			int cardNumber;
			if (int.TryParse(deckResult[i],out cardNumber))
			{
				playerDeck.Add(cardNumber);
			}
		}
	}
	
	/// <summary>
	/// Enters offline mode with the locally saved data. Setting loggedOn here also starts the
	/// five-minute refresh in Update.
	/// </summary>
	public void PlayOffline()
	{
		LoadDeckOffline();
		
		player.LoadOffline();
		
		loggedOn = true;
	}
	
	public static void ChooseHero(string name, int hero, CallbackFunction callback)
	{
		Instance.callbackFunction = callback;
		Instance.StartCoroutine(Instance._ChooseHero(name,hero));
	}
	
	/// <summary>
	/// Creates the character. The callback always runs, and callers read serverResult to tell
	/// success from failure. On success, line [1] fills both the library and the deck, so the new
	/// deck is the whole starting library.
	/// </summary>
	private IEnumerator _ChooseHero(string name, int hero)
	{
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "name=" + name + "\n";
		formData += "hero=" + hero + "\n";
		
		string postUrl = url + "/create.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		Debug.Log(postUrl);
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		if (www.error != null)
		{
			serverResult = "Error contacting server. Please try again.";
		}
		else
		{
			Debug.LogError(www.text);
			
			serverResult = GameManager.aes_decrypt(www.text);
			
			if (serverResult.StartsWith("OK"))
			{
				string[] arr = serverResult.Split(new char[]{'\n'});
				for (int i = 0; i < arr.Length; i++)
				{
					Debug.Log (arr[i]);
				}
				
				string[] libraryResult = arr[1].Split(new char[] { ',' });
				player.name = name;

				library.Clear();
				playerDeck.Clear();
				for (int i = 0; i < libraryResult.Length; i++)
				{
					int cardNumber;
					if (int.TryParse(libraryResult[i],out cardNumber))
					{
						library.Add(cardNumber);
						playerDeck.Add(cardNumber);
					}
				}
			}
			else
			{
				Debug.Log ("Create error: " + serverResult);
			}
			
			www.Dispose();
		}
		
		if (callbackFunction != null)
		{
			callbackFunction();
		}
		
		callbackFunction = null;
		callbackObject = null;
	}
	
	public static void PurchasePack(int cardNumber, CallbackFunction cbf)
	{
		Instance.callbackFunction = cbf;
		Instance.StartCoroutine(Instance._PurchasePack(cardNumber));
	}
	
	private IEnumerator _PurchasePack(int cardNumber)
	{
		string product = string.Empty;
		
		// Store ids 1000 to 1010 map to product ids. Any other number sends an empty product.
		if (cardNumber == 1000)
		{
			product = "com.valnotec.shadowera.booster";
		}
		else if (cardNumber == 1001)
		{
			product = "com.valnotec.shadowera.deck01";
		}
		else if (cardNumber == 1002)
		{
			product = "com.valnotec.shadowera.deck02";
		}
		else if (cardNumber == 1003)
		{
			product = "com.valnotec.shadowera.deck03";
		}
		else if (cardNumber == 1004)
		{
			product = "com.valnotec.shadowera.deck04";
		}
		else if (cardNumber == 1005)
		{
			product = "com.valnotec.shadowera.deck05";
		}
		else if (cardNumber == 1006)
		{
			product = "com.valnotec.shadowera.deck06";
		}
		else if (cardNumber == 1007)
		{
			product = "com.valnotec.shadowera.deck07";
		}
		else if (cardNumber == 1008)
		{
			product = "com.valnotec.shadowera.deck08";
		}
		else if (cardNumber == 1009)
		{
			product = "com.valnotec.shadowera.deck09";
		}
		else if (cardNumber == 1010)
		{
			product = "com.valnotec.shadowera.deck10";
		}
		
		// Stays true until the user dismisses the result box, which calls DoneServerProcessing.
		GameManager.isServerProcessing = true;
		HeaderMenu.DisplayServerMessage(true);
		
        // ------- perform server call --------
        string formData = GetFormData();

		formData += "product=" + product + "\n";
		
		string postUrl = url + "/iap.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error != null)
		{
			serverResult = "Error contacting server. Please try again";
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,serverResult,DoneServerProcessing,null,null);
		}
		else
		{
            serverResult = GameManager.aes_decrypt(www.text);
            if (serverResult.StartsWith("OK"))
			{
				string[] carr = serverResult.Split(new char[]{'\n'});
				for (int i = 0; i < carr.Length; i++)
				{
					Debug.Log (carr[i]);
				}
				
				// cache it
				Merchant.SetOpenPackCards(carr[1]);
				
				// Reloads the library and balances so the new cards appear. Line [1] has already
				// been cached for the pack reveal.
				GameManager.LoginRefresh();
				
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"Thank you for your purchase! Your new cards will be revealed below.",DoneServerProcessing,null,null);
				
				if (callbackFunction != null)
				{
					callbackFunction();
				}
			}
			else
			{
				Debug.Log ("Validation error: " + serverResult);
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,serverResult,DoneServerProcessing,null,null);
			}
			
			www.Dispose();
		}
		
		HeaderMenu.DisplayServerMessage(false);
		
		callbackFunction = null;
		callbackObject = null;
	}
	
	public static void ValidateIPhoneIAP(string receipt)
	{
		Instance.StartCoroutine(Instance._ValidateIPhoneIAP(receipt));
	}
	
	/// <summary>
	/// Sends a store receipt for verification. On "OK", line [1] is the number of crystals to add.
	/// </summary>
	private IEnumerator _ValidateIPhoneIAP(string receipt)
	{
		GameManager.isServerProcessing = true;
		HeaderMenu.DisplayServerMessage(true);
		
        // ------- perform server call --------
        string formData = GetFormData();

		formData += "receipt=" + receipt + "\n";
		
		// The checksum covers the crystal count before this purchase is added.
		formData += "check=" + GameManager.Md5Sum("shadowera" + Instance.player.crystals) + "\n";
		
		string postUrl = url + "/iap.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		if (www.error != null)
		{
			serverResult = "Error contacting server. Please email your store receipt to support@game.example";
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,serverResult,DoneServerProcessing,null,null);
		}
		else
		{
            serverResult = GameManager.aes_decrypt(www.text);
            if (serverResult.StartsWith("OK"))
			{
				string[] arr = serverResult.Split(new char[]{'\n'});
				for (int i = 0; i < arr.Length; i++)
				{
					Debug.Log (arr[i]);
				}
				
				int num;
				if (int.TryParse(arr[1],out num))
				{
					Instance.player.crystals += num;
				}
				
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"Thank you for your purchase! You have been granted " + arr[1] + " Shadow Crystals.",DoneServerProcessing,null,null);
			}
			else
			{
				Debug.Log ("Validation error: " + serverResult);
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,serverResult,DoneServerProcessing,null,null);
			}
			
			www.Dispose();
		}
		
		HeaderMenu.DisplayServerMessage(false);
	}
	
	public static void DoneServerProcessing()
	{
		GameManager.isServerProcessing = false;
	}
	
	/// <summary>
	/// Lowercase hex MD5 of the lowercased UTF-8 input. Because of the lowercasing, the mixed-case
	/// prefix in _EndGame hashes the same as the lowercase prefix used elsewhere. Each of the 16
	/// bytes gives 2 hex digits, so the result is always 32 characters.
	/// </summary>
	public static string Md5Sum(string strToEncrypt)
	{
		System.Text.UTF8Encoding ue = new System.Text.UTF8Encoding();
		byte[] bytes = ue.GetBytes(strToEncrypt.ToLower());
		
		// encrypt bytes
		System.Security.Cryptography.MD5CryptoServiceProvider md5 = new System.Security.Cryptography.MD5CryptoServiceProvider();
		byte[] hashBytes = md5.ComputeHash(bytes);
		
		// Convert the encrypted bytes back to a string (base 16)
		string hashString = string.Empty;

		for (int i = 0; i < hashBytes.Length; i++)
		{
           hashString += Convert.ToString(hashBytes[i], 16).PadLeft(2, '0');
		}

		return hashString.PadLeft(32, '0');
	}

	/// <summary>
	/// Indexed by card number. The arrays hold 201 entries, for cards 0 to 200.
	/// </summary>
	public static int MerchantPrice(int cardNumber)
	{
		return Instance.merchantPrice[cardNumber];
	}
	
	public static int MerchantInventory(int cardNumber)
	{
		return Instance.merchantInventory[cardNumber];
	}
	
	/// <summary>
	/// Lists the card numbers 1 to 200 that are in stock and enabled.
	/// </summary>
	public static List<int> GetMerchantStore()
	{
		List<int> list = new List<int>();
		
		for (int i = 1; i <= 200; i++)
		{
			if (GameManager.MerchantInventory(i) > 0)
			{
                if (WarriorCard.IsCardEnabled(i) == true)
                {
				    list.Add(i);
                }
			}
		}
		
		return list;
	}
	
	/// <summary>
	/// The default store before login: every price is 100 and only card 22 is in stock. _Login
	/// replaces these values.
	/// </summary>
	public static void SetDefaultStore()
	{
		Instance.merchantInventory = new int[201];
		Instance.merchantPrice = new int[201];
		
		for (int i = 0; i < 201; i++)
		{
			Instance.merchantPrice[i] = 100;
		}
		
		Instance.merchantInventory[22] = 1; // temp
	}
	
	public static int GetPlayerMoney()
	{
		return Instance.player.gold;
	}
	
	/// <summary>
	/// Reads the stored crystal count, not player.crystals. The result is 0 when the key is missing
	/// or not a number.
	/// </summary>
	public static int GetPlayerShadowCrystals()
	{
		int crystals;
		return int.TryParse(PlayerPrefs.GetString("crystals"), out crystals) ? crystals : 0;
	}
	
	public static void MerchantBuyCard(int cardNumber, CallbackFunction callback)
	{
		Instance.callbackFunction = callback;
		Instance.StartCoroutine(Instance._BuyCard(cardNumber));
	}
	
	/// <summary>
	/// Gold, library and stock change locally only on an "OK" reply. The price comes from the local
	/// price table.
	/// </summary>
	private IEnumerator _BuyCard(int cardNumber)
	{
		HeaderMenu.DisplayServerMessage(true);
		
        // ------- perform server call --------
        string formData = GetFormData();
		Debug.Log ("BuyCard " + cardNumber);
		formData += "card=" + cardNumber + "\n";
		
		string postUrl = url + "/buycard.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		string message;
		
		if (www.error != null)
		{
			Debug.Log ("GameManager.BuyCard: Error contacting server!");
			message = "Could not contact the server, please try again.";
		}
		else
		{
            message = GameManager.aes_decrypt(www.text);
            Debug.Log("GameManager.BuyCard: " + message);
            
            www.Dispose();
		}
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (message.StartsWith("OK"))
		{
			player.gold -= MerchantPrice(cardNumber);
			library.Add(cardNumber);
			merchantInventory[cardNumber]--;

			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"The merchant grins as he hands you the card, and quickly pockets the gold.",OnMessageOK,null,null);
		}
		else
		{
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
		}
	}
	
	public void OnMessageOK()
	{
		if (callbackFunction != null)
		{
			callbackFunction();
		}
		
		callbackFunction = null;
	}
	
	public static void MerchantSellCard(int cardNumber, CallbackFunction callback)
	{
		Instance.callbackFunction = callback;
		Instance.StartCoroutine(Instance._SellCard(cardNumber));
	}
	
	private IEnumerator _SellCard(int cardNumber)
	{
		HeaderMenu.DisplayServerMessage(true);
		
        // ------- perform server call --------
        string formData = GetFormData();
		Debug.Log ("SellCard " + cardNumber);
		formData += "card=" + cardNumber + "\n";
		
		string postUrl = url + "/sellcard.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		string message;
		
		if (www.error != null)
		{
			Debug.Log ("GameManager.BuyCard: Error contacting server!");
			message = "Could not contact the server, please try again.";
		}
		else
		{
            message = GameManager.aes_decrypt(www.text);
            Debug.Log("GameManager.SellCard: " + message);
            
            www.Dispose();
		}
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (message.StartsWith("OK"))
		{
			// A sale pays half the price, rounded down by integer division. Example: a price of 75
			// pays 37.
			player.gold += MerchantPrice(cardNumber)/2;
			// Removes a single copy of the card.
			library.Remove(cardNumber);
			merchantInventory[cardNumber]++;
			
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"The merchant eagerly grabs the card, and tosses you some gold.",OnMessageOK,null,null);
		}
		else
		{
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
		}
	}
	
	/// <summary>
	/// Starts a fade and loads sceneName after 1.1 s, through the countdown in Update. The header's
	/// own countdown is 1.0 s, so it finishes first.
	/// </summary>
	public static void LoadScene(string sceneName)
	{
		Time.timeScale = 1;

		SceneFadeInOut.Instance.FadeToBlack();

		if (StoreKitManager.instance != null)
			if (StoreKitManager.IsShowing)
				StoreKitManager.Show(null);

		string curSceneName = UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;
		
		if (curSceneName == "Gameplay")
		{
			HeaderMenu.ClearNotifications();
		}
		
		// Music stops when entering or leaving Gameplay or Login, and when leaving Loading, but
		// not when moving to Loading.
		if (curSceneName == "Gameplay" || curSceneName == "Login" || curSceneName == "Loading" ||
			sceneName == "Gameplay" || sceneName == "Login")
		{
			if (sceneName != "Loading")
				AudioManager.Instance.Stop();
		}
		
		// The header countdown is skipped when leaving Login, Loading or Choose.
		if (curSceneName != "Login" && curSceneName != "Loading" && curSceneName != "Choose")
		{
			HeaderMenu.loadingCountdown = 1.0f;
		}
		
		nextSceneName = sceneName;
		Instance.loadSceneCountdown = 1.1f;
	}

	/// <summary>
	/// A coroutine form of the delayed load, with a 0.1 s delay instead of 1.1 s.
	/// </summary>
	public IEnumerator _LoadScene()
	{
		yield return new WaitForSeconds(0.1f);

		// HUGE hack, but for whatever reason Unity will show the Log In screen
		// before the HeaderMenu.OnLevelWasLoaded function gets called, so this
		// is the only way I know to make it work
		UnityEngine.SceneManagement.SceneManager.LoadScene(nextSceneName);
		if (nextSceneName == "Login")
		{
			Destroy(HeaderMenu.Instance.gameObject);
		}
	}

	/// <summary>
	/// Result codes sent to the server: "1" is a win, "0" a loss, "2" a draw. In a lobby match the
	/// victor is recorded only if it is still empty.
	/// </summary>
	public static void EndGameVictory(CallbackFunction callBack = null)
	{
		if (isOffline) return;
		
		Instance.callbackFunction = callBack;
		
		if (mid != 0)
		{
			if (CurrentMatch.Victor == string.Empty)
			{
				CurrentMatch.Victor = Instance.player.name;
			}
		}
		
		Instance.StartCoroutine(Instance._EndGame("1"));
	}
	
	/// <summary>
	/// force hides the server spinner and suppresses any error box from the reply.
	/// </summary>
	public static void EndGameLoss(bool force = false)
	{
		if (isOffline) return;
		
		Instance.callbackFunction = null;
		
		if (mid != 0)
		{
			if (CurrentMatch.Victor == string.Empty)
			{
				CurrentMatch.Victor = "Somebody";
			}
		}
		
		Instance.StartCoroutine(Instance._EndGame("0", force));
	}
	
	public static void EndGameDraw()
	{
		if (isOffline) return;
		
		Instance.callbackFunction = null;
		
		if (mid != 0)
		{
			if (CurrentMatch.Victor == string.Empty)
			{
				CurrentMatch.Victor = "DRAW";
			}
		}
		
		Instance.StartCoroutine(Instance._EndGame("2"));
	}

	/// <summary>
	/// Observers of a lobby match never report a result.
	/// </summary>
	private IEnumerator _EndGame(string result, bool force = false)
	{
		if (mid != 0 && CurrentMatch.IsObserving == true)
		{
			yield break;
		}
		
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "mid=" + mid + "\n";
		formData += "qid=" + QuestId + "\n";
		formData += "res=" + result + "\n";
		
		// The checksum covers exp as it was before this reply updates it, plus the result, the
		// match id and the quest id.
		string data = GameManager.Md5Sum("ShadowEra" + GameManager.Instance.player.exp + result + mid + QuestId);
		
		Debug.Log("EndGame with " + mid + " " + QuestId + " " + result + " " + data);
		
		if (!force)
		{
			HeaderMenu.DisplayServerMessage(true);
		}
		
		formData += "data=" + data + "\n";
		
		string postUrl = url + "/endgame.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
				
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		if (!force)
		{
			HeaderMenu.DisplayServerMessage(false);
		}

		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);
            string[] arr = message.Split(new char[]{'\n'});

			// Reply lines: [1] notification text, [2] gold, [3] exp, [4] level, [5] rating, [6]
			// crystals. Lines that are not numbers leave the old value.
			if (message.StartsWith("OK"))
			{
				Debug.Log ("*** EndGame OK " + message);
				
				HeaderMenu.ShowNotification(arr[1]);
				
				int num;
				if (int.TryParse(arr[2],out num))
				{
					player.gold = num;
				}
				
				if (int.TryParse(arr[3],out num))
				{
					player.exp = num;
				}
				
				if (int.TryParse(arr[4],out num))
				{
					int lvl = num;
					// The level-up notice appears only when the level goes up.
					if (lvl > player.level)
					{
						HeaderMenu.ShowNotification("You've Reached\nLevel " + lvl);
					}
					player.level = lvl;
				}
				
				if (int.TryParse(arr[5],out num))
				{
					if (player.rating != num)
					{
						player.rating = num;
	
						HeaderMenu.ShowNotification("New Rating: " + player.rating);
					}
				}
				
				if (int.TryParse(arr[6],out num))
				{
					player.crystals = num;
				}
				MenuManager.Instance.UpdateUserInfo(player);
				
				if (callbackFunction != null)
				{
					callbackFunction();
				}
				
				callbackFunction = null;
				callbackObject = null;
			}
			else
			{
				if (!force)
					MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
		else
		{
			Debug.Log ("Error contacting server in EndGame!!");
			// A network error restarts the request at once, with no delay or retry limit, until
			// the server answers.
			StartCoroutine(_EndGame(result,force));
		}
	}
	
	/// <summary>
	/// Starts a single-player quest. mid = 0 keeps moves from being sent to a lobby, and the
	/// history is reset so this quest records its moves from the start.
	/// </summary>
	public static void DoQuest(int questId, string deck, BossEntity boss = null)
	{
		QuestId = questId;
		selectedBoss = boss;
		mid = 0;
		CurrentMatch.History = string.Empty;
		CurrentMatch.TurnIndex = 0;
		CurrentMatch.IsObserving = false;
		
		SetEnemyDeck(deck);
		
		LoadScene(Scene.Gameplay);
	}
	
	public enum MoveTypeEnum
	{
		sacrifice,
		cast,
		attack,
		target,
		endTurn
	}
	
	/// <summary>
	/// Appends one move to the match history: a letter (S, T, C or A) plus one card character, or
	/// "ET" to end the turn. In a lobby match the whole history is then sent to the server.
	/// </summary>
	public static void RecordMove(MoveTypeEnum moveType, WarriorCard card)
	{
		string move = string.Empty;
		switch (moveType)
		{
		case MoveTypeEnum.sacrifice:
			move = "S" + Instance.CardToString(card);
			break;
		case MoveTypeEnum.target:
			move = "T" + Instance.CardToString(card);
			break;
		case MoveTypeEnum.cast:
			move = "C" + Instance.CardToString(card);
			break;
		case MoveTypeEnum.attack:
			move = "A" + Instance.CardToString(card);
			break;
		case MoveTypeEnum.endTurn:
			move = "ET";
			break;
		}
		
		CurrentMatch.History += move;
		CurrentMatch.TurnIndex += 2; // 2, not 1, because we need to include a space for the other player's move
		
		if (mid != 0)
		{
			LobbyRecordMove();
		}
	}
	
	/// <summary>
	/// Encodes the card by its position in highlightedCards: 0 to 9 give a digit, 10 and up give a
	/// letter (10 is 'A', 14 is 'E'), and a card that is not in the list gives "-".
	/// </summary>
	private string CardToString(WarriorCard card)
	{
		int index = GameModel.highlightedCards.IndexOf(card);
		
		if (index >= 0 && index < 10)
		{
			return string.Empty + index;
		}
		else if (index == -1)
		{
			return "-";
		}
		else // [10-14] represents index in player's hand we will convert to 'A', 'B', ...
		{
			char ch = (char) ('A' + (index-10));
			return string.Empty + ch;
		}
	}
	
	public static void LobbyList(string searchString, string type, System.Action<List<MPGameInfo>> callBack)
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._LobbyList(searchString, type, callBack));
	}

	/// <summary>
	/// An empty search string lists games of the given type. Any other string searches for it.
	/// </summary>
	private IEnumerator _LobbyList(string searchString, string type, System.Action<List<MPGameInfo>> callBack)
	{
		
        // ------- perform server call --------
        string formData = GetFormData();
		if (searchString == string.Empty)
		{
			formData += "a=list\n";
			formData += "type=" + type + "\n";
		}
		else
		{
			formData += "a=search\n";
			formData += "search=" + searchString + "\n";
			formData += "type=" + type + "\n";
		}

		string postUrl = url + "/lobby.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		HeaderMenu.DisplayServerMessage(true);
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            string[] arr = message.Split(new char[] { '\n' });

            Debug.Log("*** Lobby List");
			
			// The last reply line is the ranking, "league#rank", and is kept out of the game rows.
			List<string> arrLimit = new List<string>();
			for (int i = 0; i < arr.Length-1; i++)
			{
				arrLimit.Add(arr[i]);
			}
			
			string ranking = arr[arr.Length-1];
			
			if (message.StartsWith("OK"))
			{
				int n = 1;
				
				int tmpInt;
				
				// Line [1] is the game count, followed by 12 lines per game in the order read
				// below. If the count is not a number, mpGames keeps its old contents.
				if (int.TryParse(arrLimit[n],out tmpInt))
				{
					n++;
					
					int count = tmpInt;
					
					mpGames.Clear();
					for (int i = 0; i < count; i++)
					{
						MPGameInfo info = new MPGameInfo();
						
						if (int.TryParse(arrLimit[n],out tmpInt))
						{
							info.id = tmpInt;
						}
						n++;
						info.state = arrLimit[n];
						n++;
						info.player1 = arrLimit[n];
						n++;
						info.rating1 = arrLimit[n];
						n++;
						info.player2 = arrLimit[n];
						n++;
						info.rating2 = arrLimit[n];
						n++;
						info.victor = arrLimit[n];
						n++;
						info.created = arrLimit[n];
						n++;
						info.needPw = arrLimit[n];
						n++;
						info.type = arrLimit[n];
                        n++;
                        info.hero1 = arrLimit[n];
                        n++;
                        info.hero2 = arrLimit[n];
                        n++;
						
						mpGames.Add(info);
					}
				}
				
				UserRankingInfo info2 = new UserRankingInfo();
				
				string[] ranks = ranking.Split(new char[]{'#'});
				
				info2.league = ranks[0];
				if (ranks.Length > 1)
				{
					int tmpRank = int.Parse(ranks[1]);
					
					// Each 100 ranks form one division. Example: rank 250 gives "Division 3".
					info2.division = "Division " + ((tmpRank/100)+1);
					info2.rank = ranks[1];
				}
				
				GameManager.rankingInfo = info2;
				
				if (callBack != null)
				{
					callBack(mpGames);
				}
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
		else
		{
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"There was an error contacting the server. Please try again.",OnMessageOK,null,null);
		}
	}
	
	public static void LobbyQuickGame()
	{
		Instance.callbackFunction = null;
		CurrentMatch.Clear();
		Instance.StartCoroutine(Instance._LobbyQuickGame());
	}
	
	private IEnumerator _LobbyQuickGame()
	{
		
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=quick\n";

		string postUrl = url + "/lobby.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		HeaderMenu.DisplayServerMessage(true);
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            string[] arr = message.Split(new char[] { '\n' });

            Debug.Log("*** Lobby Quick Game");
			
			Debug.Log (message);
			
			if (message.StartsWith("OK"))
			{
				int tmpInt;
				// Line [1] is the new match id. The client goes straight to Gameplay, and
				// LobbyPing fills in the match state there.
				if (int.TryParse(arr[1],out tmpInt))
				{
					QuestId = 0;
					selectedBoss = null;
					mid = tmpInt;
					
					CurrentMatch.IsObserving = false;
					
					LoadScene(Scene.Gameplay); // skip lobby, we'll show gameplay ourselves while we wait for response message via ping
				}
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
		else
		{
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"There was an error contacting the server. Please try again.",OnMessageOK,null,null);
		}
	}
	
	public static void LobbyCreateGame(string password)
	{
		Instance.callbackFunction = null;
		CurrentMatch.Clear();
		Instance.StartCoroutine(Instance._LobbyCreateGame(password));
	}
	
	private IEnumerator _LobbyCreateGame(string password)
	{
		
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=create\n" + "p=" + password + "\n";

		string postUrl = url + "/lobby.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		HeaderMenu.DisplayServerMessage(true);
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            string[] arr = message.Split(new char[] { '\n' });

			Debug.Log("*** Lobby Quick Game");

			if (message.StartsWith("OK"))
			{
				int tmpInt;
				if (int.TryParse(arr[1],out tmpInt))
				{
					QuestId = 0;
					selectedBoss = null;
					mid = tmpInt;
					
					CurrentMatch.IsObserving = false;
					
					LoadScene("Gameplay"); // skip lobby, we'll show gameplay ourselves while we wait for response message via ping
				}
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
		else
		{
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"There was an error contacting the server. Please try again.",OnMessageOK,null,null);
		}
	}
	
	public static void LobbyJoinGame(int gameIndex, string pw)
	{
		Instance.callbackFunction = null;
		CurrentMatch.Clear();
		Instance.StartCoroutine(Instance._LobbyJoinGame(gameIndex,pw));
	}
	
	/// <summary>
	/// Joining with any reply other than "joined" on line [1] opens the match as an observer.
	/// </summary>
	private IEnumerator _LobbyJoinGame(int gameIndex, string pw)
	{
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=join\n";
		formData += "game_id=" + mpGames[gameIndex].id + "\n";
		formData += "p=" + pw + "\n";

		string postUrl = url + "/lobby.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		HeaderMenu.DisplayServerMessage(true);
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);
            string[] arr = message.Split(new char[] { '\n' });

            Debug.Log("*** Lobby Join Game");
			
			for (int i = 0; i < arr.Length; i++)
			{
				Debug.Log (arr[i]);
			}
			
			if (message.StartsWith("OK"))
			{
				QuestId = 0;
				selectedBoss = null;
				mid = mpGames[gameIndex].id;
				
				CurrentMatch.IsObserving = true;
				
				int n = 1;
				
				if (arr[n] == "joined")
				{
					CurrentMatch.IsObserving = false;
				}

				LoadScene(Scene.Gameplay);
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
		else
		{
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"There was an error contacting the server. Please try again.",OnMessageOK,null,null);
		}
	}
	
	public static void LobbyPing()
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._LobbyPing());
	}
	
	/// <summary>
	/// Polls the match. Reply lines: state, name1, deck1, name2, deck2, turn, history, victor, chat
	/// count, and then that many chat lines.
	/// </summary>
	private IEnumerator _LobbyPing()
	{
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=ping\n";
		formData += "game_id=" + mid + "\n";
		
		// Tells the server how many chat lines this client already has, so only newer ones come
		// back.
		formData += "chatlines=" + CurrentMatch.ChatLines + "\n";

		string postUrl = url + "/lobby.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            string[] arr = message.Split(new char[] { '\n' });

            Debug.Log("*** Lobby Ping " + message);
			
			if (message.StartsWith("OK"))
			{
				int n = 1;
				
				CurrentMatch.State = arr[n];		n++;
				
				CurrentMatch.Name1 = arr[n]; 		n++;
				CurrentMatch.Deck1 = arr[n]; 		n++;
				
				CurrentMatch.Name2 = arr[n]; 		n++;
				CurrentMatch.Deck2 = arr[n];  	n++;
				
				CurrentMatch.Turn = arr[n];    	n++;
				
				string tmpStr = arr[n]; n++;
				// The history is replaced only by a longer one, so local moves not yet stored on
				// the server are kept.
				if (tmpStr.Length > CurrentMatch.History.Length)
				{
					CurrentMatch.History = tmpStr;
				}
				
				CurrentMatch.Victor = arr[n];		n++;
				
				GameManager.lastMpPing = DateTime.Now;

				// Chat is read only when no scene change is pending, or when the pending change is
				// to Gameplay. ChatLines is advanced only then, so skipped lines are asked for
				// again on the next ping.
				if (nextSceneName == "Gameplay" || nextSceneName == string.Empty)
				{
					int count = int.Parse(arr[n]); n++;
					for (int i = 0; i < count; i++)
					{
                        if ((chatEnabled == 1) && (CurrentMatch.State != "finished"))
                        {
                            HeaderMenu.ShowNotification (arr[n]);
                        }
                        CurrentMatch.ChatText.Add (arr[n]); n++;
					}
					CurrentMatch.ChatLines += count;
				}
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
		else
		{
			// On a network error the ping is retried every 2 seconds, with no limit.
			yield return new WaitForSeconds(2.0f);
			
			LobbyPing();
		}
	}
	
	public static void LobbyRecordMove()
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._LobbyRecordMove());
	}
	
	private IEnumerator _LobbyRecordMove()
	{
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=cmd\n";
		formData += "game_id=" + mid + "\n";
		// The full history goes with every move, not just the latest one.
		formData += "cmd=" + CurrentMatch.History + "\n";
		string checkStr = "shadowera" + mid + CurrentMatch.History;
		formData += "data=" + Md5Sum(checkStr) + "\n";

		string postUrl = url + "/lobby.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            Debug.Log("*** Lobby Record Move");
			
			if (message.StartsWith("OK"))
			{
				GameManager.lastMpPing = DateTime.Now;
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
		else
		{
			yield return new WaitForSeconds(2.0f);
			
			LobbyRecordMove();
		}
	}
	
	public static void LobbyChat(string chatText)
	{
		Instance.callbackFunction = null;
		
		// Newlines are removed because each form field ends with '\n'.
		chatText = chatText.Replace("\n", string.Empty);
		
		chatText = Instance.player.name + ": " + chatText;
		
		// Outside a lobby match, chat only shows locally.
		if (mid == 0)
		{				
			HeaderMenu.ShowNotification(chatText);
			CurrentMatch.ChatText.Add(chatText);
		}
		else
		{
			Instance.StartCoroutine(Instance._LobbyChat(chatText));
		}
	}
	
	private IEnumerator _LobbyChat(string chatText)
	{
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=chat\n";
		formData += "game_id=" + mid + "\n";
		formData += "chattext=" + chatText + "\n";
		formData += "chatlines=" + CurrentMatch.ChatLines + "\n";

		string postUrl = url + "/lobby.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            Debug.Log("*** LobbyChat");
			
			if (message.StartsWith("OK"))
			{
				
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
	}
	
	public static void LobbyLeaveGame()
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._LobbyLeaveGame());
	}
	
	private IEnumerator _LobbyLeaveGame()
	{
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=leave\n";
		formData += "game_id=" + mid + "\n";

		string postUrl = url + "/lobby.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		HeaderMenu.DisplayServerMessage(true);
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            Debug.Log("*** Lobby Leave Game");
			
			if (message.StartsWith("OK"))
			{
				
			}
			www.Dispose();
		}
		else
		{
			yield return new WaitForSeconds(2.0f);
			
			LobbyLeaveGame();
		}
	}
	
	public static void LoadDeck()
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._LoadDeck());
	}
	
	/// <summary>
	/// Fetches the saved decks. Reply line [1] is the count, followed by one deck per line. The
	/// list is cleared before the request, so a failed request leaves it empty.
	/// </summary>
	private IEnumerator _LoadDeck()
	{
        // ------- perform server call --------
        string formData = GetFormData();

		string postUrl = url + "/load.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		GameManager.savedDecks.Clear();
		
		HeaderMenu.DisplayServerMessage(true);
		
		WWW www = new WWW(postUrl);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);
            string[] arr = message.Split(new char[]{'\n'});

			Debug.Log("*** Load Deck");

			if (message.StartsWith("OK"))
			{
				int i = 1;
				int count = int.Parse(arr[i]); i++;
				
				for (int n = 0; n < count; n++)
				{
					GameManager.savedDecks.Add(arr[i]); i++;
				}
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,null,null,null);
			}
			
			www.Dispose();
		}
		else
		{
			MessageBox.Show(MessageBox.MessageType.OK,string.Empty,"There was a problem contacting the server. Please try again.",null,null,null);
		}
	}

	/// <summary>
	/// Cards 20 and below can always be bought if enabled. Any other card needs a card of 20 or
	/// below in the library that WarriorCard.CheckCard accepts for it.
	/// </summary>
	public static bool CanBuyCard(int cardNumber)
	{
        // if the card is disabled return false
        if (WarriorCard.IsCardEnabled(cardNumber) == false)
        {
            return false;
        }

        // basic cards, can be bought without prereqs
		if (cardNumber <= 20)
		{
			return true;
		}
		
		for (int i = 0; i < Instance.library.Count; i++)
		{
			if (Instance.library[i] <= 20)
			{
				if (WarriorCard.CheckCard(Instance.library[i],cardNumber))
				{
					return true;
				}
			}
		}
	
		return false;
	}
	
	/// <summary>
	/// The AI deck is saved to PlayerPrefs whether the client is offline or online, and whatever
	/// the server replies.
	/// </summary>
	public IEnumerator _InsertAIDeck(string AIdeck)
	{
		if (!isOffline)
		{
            // ------- perform server call --------
            string formData = GetFormData();
			formData += "action=Insert_AI_Deck\n";
			formData += "deck=" + AIdeck + "\n";

			string postUrl = url + "/update_ai_deck.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
			
			HeaderMenu.DisplayServerMessage(true);
			
			WWW www = new WWW(postUrl);
			
			yield return www;
			
			HeaderMenu.DisplayServerMessage(false);
		}

		PlayerPrefs.SetString("AIDeck",AIdeck);
		
	}
	
	/// <summary>
	/// Offline, the cached AI deck is used. Online, it is cleared and filled only from an "OK"
	/// reply (line [1]), so a failed request leaves it empty. The AI deck builder scene loads
	/// either way.
	/// </summary>
	public IEnumerator _GetAIDeck()
	{
		AIDeckBuilder.deckAI = PlayerPrefs.GetString("AIDeck",string.Empty);
		
		if (!isOffline)
		{
            // ------- perform server call --------
            string formData = GetFormData();
			formData += "action=Get_AI_Deck\n";

			string postUrl = url + "/update_ai_deck.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));

			AIDeckBuilder.deckAI = string.Empty;
			
			HeaderMenu.DisplayServerMessage(true);
			
			WWW www = new WWW(postUrl);
			
			yield return www;
			
			HeaderMenu.DisplayServerMessage(false);
			
			if (www.error == null)
			{
                string message = GameManager.aes_decrypt(www.text);
                string[] arr = message.Split(new char[]{'\n'});

                Debug.Log("*** GetAIDeck");

                if (message.StartsWith("OK"))
				{
					Debug.Log(arr[1]);
					AIDeckBuilder.deckAI = arr[1];
					PlayerPrefs.SetString("AIDeck",arr[1]);
				}		
			}
		}

		LoadScene("AIDeckBuilder");
	}
	
	public static void AddFriend(string playerId, string friendName)
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._AddFriend(playerId,friendName));
	}
	
	private IEnumerator _AddFriend(string playerId, string friendName)
	{
		
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=add\n";
		formData += "player_id=" + playerId + "\n";
		formData += "friend_name=" + friendName + "\n";

		string postUrl = url + "/friend.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);

		HeaderMenu.DisplayServerMessage(true);

		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            Debug.Log("*** AddFriend");
			
			if (message.StartsWith("OK"))
			{
				
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
	}
	
	public static void AcceptFriend(string playerId, string friendName)
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._AcceptFriend(playerId,friendName));
	}
	
	private IEnumerator _AcceptFriend(string playerId, string friendName)
	{	
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=accept\n";
		formData += "player_id=" + playerId + "\n";
		formData += "friend_name=" + friendName + "\n";

		string postUrl = url + "/friend.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		HeaderMenu.DisplayServerMessage(true);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            Debug.Log("*** AcceptFriend");
			
			if (message.StartsWith("OK"))
			{
	
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
	}
	
	public static void DenyFriend(string playerId, string friendName)
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._DenyFriend(playerId,friendName));
	}
	
	private IEnumerator _DenyFriend(string playerId, string friendName)
	{
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=deny\n";
		formData += "player_id=" + playerId + "\n";
		formData += "friend_name=" + friendName + "\n";

		string postUrl = url + "/friend.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		HeaderMenu.DisplayServerMessage(true);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            Debug.Log("*** DenyFriend");
			
			if (message.StartsWith("OK"))
			{

			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
	}
	
	public static void RemoveFriend(string playerId, string friendName)
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._RemoveFriend(playerId,friendName));
	}
	
	private IEnumerator _RemoveFriend(string playerId, string friendName)
	{
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=remove\n";
		formData += "player_id=" + playerId + "\n";
		formData += "friend_name=" + friendName + "\n";

		string postUrl = url + "/friend.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		HeaderMenu.DisplayServerMessage(true);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            Debug.Log("*** RemoveFriend");
			
			if (message.StartsWith("OK"))
			{
				
			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
	}
	
	public static void CancelFriend(string playerId, string friendName)
	{
		Instance.callbackFunction = null;
		Instance.StartCoroutine(Instance._CancelFriend(playerId,friendName));
	}
	
	private IEnumerator _CancelFriend(string playerId, string friendName)
	{
        // ------- perform server call --------
        string formData = GetFormData();
		formData += "a=cancel\n";
		formData += "player_id=" + playerId + "\n";
		formData += "friend_name=" + friendName + "\n";

		string postUrl = url + "/friend.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
		
		WWW www = new WWW(postUrl);
		
		HeaderMenu.DisplayServerMessage(true);
		
		yield return www;
		
		HeaderMenu.DisplayServerMessage(false);
		
		if (www.error == null)
		{
            string message = GameManager.aes_decrypt(www.text);

            Debug.Log("*** CancelFriend");
			
			if (message.StartsWith("OK"))
			{

			}
			else
			{
				MessageBox.Show(MessageBox.MessageType.OK,string.Empty,message,OnMessageOK,null,null);
			}
			
			www.Dispose();
		}
	}
	
	/// <summary>
	/// Starts an offline account from the stored library. The deck is left empty.
	/// </summary>
	public void CreateAccountOffline()
	{
		library.Clear();
		playerDeck.Clear();
		
		string[] arr = PlayerPrefs.GetString("library").Split(new char[]{','});
		
		int num;
		foreach (string v in arr)
		{
			if (int.TryParse(v,out num))
			{
				library.Add(num);
			}
		}
		player.LoadOffline();
		
		LoadScene("Loading");
	}
}
