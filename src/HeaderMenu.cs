/*
 * Runs one persistent on-screen overlay: a header bar with a menu button, a modal OK message or
 * server-wait box, a queue of timed notifications, a loading animation and a paged help screen.
 * Other code reaches it through the static Instance property, which finds or spawns the HeaderMenu
 * object and runs Init once to load which tutorial hints were already seen from PlayerPrefs. Each
 * frame, Update recomputes the header size from the screen width and ticks the notification,
 * loading and header timers. OnGUI then draws from those same fields, so it depends on Update
 * having filled in the size fields. Static helpers such as ShowMessageOK, ShowNotification and
 * ShowHelp only write fields; drawing and calling the OK callback happen later, inside OnGUI.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// MonoBehaviour kept as a single live copy: Start destroys any copy that is not the stored
/// _instance, and Update destroys the object itself once the Login scene is loaded.
/// </summary>
public class HeaderMenu : MonoBehaviour
{
	// I've made the instance initialize on first access, so it should be loaded automatically from the prefab.
	public bool startHidden;
	/// <summary>
	/// Cached singleton, set by the Instance getter. OnApplicationQuit clears it, so a later access
	/// searches for or spawns the object again.
	/// </summary>
	private static HeaderMenu _instance;
	
	/// <summary>
	/// Guards Init so the PlayerPrefs read happens once per object, whether Init is reached from
	/// the Instance getter or from Start.
	/// </summary>
	private bool initialized;
	
	
	/// <summary>
	/// Chooses between the two header positions in Update and the slide direction in OnGUI; in the
	/// shown code it is set only in Start.
	/// </summary>
	private bool isHidden;
	
	/// <summary>
	/// Parameterless callback, run after the player dismisses an OK message, or run at once by
	/// ShowHelp when the hint was already seen.
	/// </summary>
	public delegate void CallbackFunction();
	
	/// <summary>
	/// Pending callback for the current OK message. ShowMessageOK replaces it, and OnGUI clears it
	/// just before invoking it.
	/// </summary>
	private CallbackFunction callbackFunction;
	private CallbackFunction callbackCancelFunction;
	
	public bool autoChangeState = true;
	
	/// <summary>
	/// Text of the modal OK message. An empty string means no message is up, which OnGUI tests to
	/// decide whether to draw the dialog.
	/// </summary>
	private string messageOK = string.Empty;
	private string messageOKCancel = string.Empty;
	/// <summary>
	/// Static, so it keeps counting across scenes and object recreation. While it is above zero
	/// OnGUI draws the loading animation, and Update lowers it by frame time, so the starting value
	/// of 2 gives about two seconds of animation.
	/// </summary>
	public static float loadingCountdown = 2.0f;
	/// <summary>
	/// First-in first-out queue of notification texts. Only element 0 is drawn, and Update removes
	/// it when its countdown expires.
	/// </summary>
	private List<string>  notificationMsg = new List<string>();
	public Texture2D notificationBG;
	/// <summary>
	/// Seconds left for the front notification. Zero means the queue is idle, which
	/// ShowNotification checks before restarting the timer.
	/// </summary>
	private float notificationCountdown;
	/// <summary>
	/// Time on screen for each notification. OnGUI derives a half-second fade-in and a half-second
	/// fade-out from the countdown within this time.
	/// </summary>
	private const float NOTIFY_TIME = 5.0f;
	/// <summary>
	/// Frames of the loading animation. OnGUI sizes the drawn rect from element 0 for every frame,
	/// so the array needs at least one entry while loading is shown.
	/// </summary>
	public Texture2D[] loadingImages;
	/// <summary>
	/// Full-screen rect added to GameManager.buttons on each pass that draws the OK dialog.
	/// </summary>
	private Rect okRect;
	

	
	/// <summary>
	/// Height of the header that stays on screen when hidden, recomputed every Update. It is static
	/// so other code can read it without the instance.
	/// </summary>
	public static int headerHiddenHeight;
	/// <summary>
	/// Header size in pixels: the base size of 1148 by 297 multiplied by headerRatio and truncated
	/// to int.
	/// </summary>
	private int headerWidth, headerHeight;
	/// <summary>
	/// Scale factor for every header measurement: 1 on screens at least 850 wide, otherwise the
	/// screen width divided by 850.
	/// </summary>
	private float headerRatio;
	/// <summary>
	/// When true, OnGUI shows a fixed waiting box with no OK button in place of messageOK.
	/// </summary>
	private bool displayServerMessage;
	
	/// <summary>
	/// Which menu panel is active. The Load*Scene methods set exactly one of them to true, and only
	/// showingHelp is read by the drawing code here.
	/// </summary>
	private bool showingOptions, showingStatus, showingHelp;
	/// <summary>
	/// Value returned by IsShowingMessage. ShowMessageOK sets it and pressing OK clears it; it does
	/// not follow displayServerMessage.
	/// </summary>
	private bool isShowingMessage;
	
	/// <summary>
	/// Seconds left in the header slide. OnGUI passes 1 minus this value to LerpEased and registers
	/// the menu button only when it is exactly zero. Update clamps it at zero so that test can
	/// pass.
	/// </summary>
	private float headerCountdown;
	
	/// <summary>
	/// Loaded from PlayerPrefs in Start as 0 or 1 ints. OnGUI uses them to choose between the
	/// open-menu and close-menu hints.
	/// </summary>
	public bool openedMenuYet, closedMenuYet;
	
	/// <summary>
	/// Heading text color, public and static so other classes can share it. DrawHelp switches to it
	/// for each heading and back to white for body text.
	/// </summary>
	public static Color yellowColor = new Color(0.87058824f, 0.87058824f, 0.52156866f);
	
	/// <summary>
	/// HelpIDs the player has already been shown. They are saved to the PlayerPrefs key helpViewed
	/// as a comma-separated list of the enum's integer values.
	/// </summary>
	public List<HelpID> helpViewed = new List<HelpID>();
	
	private bool showConfirmQuitGame;
	
	/// <summary>
	/// Tutorial hint identifiers. They are stored by integer value, so inserting or reordering
	/// members would change which saved hints count as seen. Init's fixed list 0 to 13 covers one
	/// value for each of the 14 members.
	/// </summary>
	public enum HelpID
	{
		sacrifice,
		sacrificeMore,
		sacrificeSkip,
		action0,
		action1,
		allies,
		cardView,
		enemyCard,
		allyAttack,
		allyAbility,
		heroView,
		heroAbility,
		target,
		world
	};
	
	/// <summary>
	/// Pages of the help screen. LoadHelpScene picks the starting page from the scene name, and the
	/// buttons in DrawHelp switch between pages.
	/// </summary>
	private enum HelpScreenEnum
	{
		welcome,
		cardInfo,
		gameRules,
		faq,
		world,
		deck,
		merchant,
		challenge,
		gameplay
	};
	
	/// <summary>
	/// Scroll offset of the help page. It is reset to zero on every page change so each page opens
	/// at its top.
	/// </summary>
	private Vector2 scrollPosition;
	/// <summary>
	/// Seconds since the loading frame last changed; once it reaches 0.4, OnGUI moves indexLoading
	/// on.
	/// </summary>
	private float timeLoading;
	/// <summary>
	/// Current loading frame. It is reset to 0 whenever loading is not shown, so each loading
	/// period starts on the first frame.
	/// </summary>
	private int indexLoading;
	
	/// <summary>
	/// Page DrawHelp shows; it starts on the welcome page.
	/// </summary>
	private HelpScreenEnum curHelpScreen = HelpScreenEnum.welcome;
	
	/// <summary>
	/// Static shortcut. Reading Instance may create the HeaderMenu object as a side effect.
	/// </summary>
	public static bool IsShowingMessage()
	{
		return Instance.isShowingMessage;
	}
	
	/// <summary>
	/// Lazy accessor. It first reuses an object named HeaderMenu already in the scene, so a placed
	/// copy is not duplicated, and only then instantiates the GUI/HeaderMenu resource.
	/// </summary>
	public static HeaderMenu Instance
	{
		get
		{
			if(_instance == null)
			{
				//find the singleton, just in case it hasn't been initialized yet so we wont spawn a duplicate.
				GameObject obj = GameObject.Find("HeaderMenu");
				if(obj == null)
				{
					Debug.Log("HeaderMenu: creating game object...");
					//object doesn't exist so create it
					obj = (GameObject) Instantiate(Resources.Load("GUI/HeaderMenu"));
				}
				if(obj == null)
				{
					Debug.LogError("HeaderMenu object not found!");
				}
				// Renaming drops the "(Clone)" suffix Unity gives instantiated objects, so the
				// name lookup above finds the spawned object on later accesses.
				obj.name = "HeaderMenu";
				//set the static _instance property
				_instance = obj.GetComponent<HeaderMenu>();
				
				// Init runs on first access instead of waiting for Start, so a ShowHelp call made
				// before this object's Start already sees the saved helpViewed list.
				_instance.Init();
				
			}
			
			//return the singleton
			return _instance;
		}
	}
	
	
	/// <summary>
	/// Clearing the static reference at shutdown makes any later access take the find-or-spawn path
	/// instead of returning a destroyed component.
	/// </summary>
	public void OnApplicationQuit()
	{
		_instance = null;
	}
	
	public void Update()
	{
		// The overlay is not kept on the Login scene. Destroying it there means the next Instance
		// access spawns a fresh object and runs Init again.
		if (Application.loadedLevelName ==  "Login")
		{
			Destroy(this.gameObject);
			return;
		}
		
		// The ratio is recomputed every frame, so screen size changes take effect. Example: width
		// 680 gives ratio 0.8, headerWidth (int)918.4 = 918, headerHeight (int)237.6 = 237, and
		// headerHiddenHeight (int)(-164 + 237) = 73.
		headerRatio = 1.0f;
		
		if(Screen.width < 850)
		{
			headerRatio = ((float) Screen.width) / 850.0f;
		}
		headerWidth = (int) (headerRatio * 1148.0f);
		headerHeight = (int) (headerRatio * 297.0f);
		headerHiddenHeight = (int) (-205.0f * headerRatio + headerHeight);
		
		// Hiding raises the header by 205 scaled pixels, leaving headerHiddenHeight of it visible.
		// X centers the header horizontally, using integer division.
		if(isHidden)
		{
			this.gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, -205.0f * headerRatio, 1.0f);
		}
		else
		{
			this.gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, 0, 1.0f);
		}
		
		// Moves the notification queue on. When the front item's time runs out it is removed, and
		// the timer restarts at NOTIFY_TIME only if another item is waiting, so each message gets
		// its own full display time.
		if(notificationCountdown > 0)
		{
			notificationCountdown -= Time.deltaTime;
			if(notificationCountdown <= 0)
			{
				notificationMsg.RemoveAt(0);
				if(notificationMsg.Count == 0)
				{
					notificationCountdown = 0;
				}
				else
				{
					notificationCountdown = NOTIFY_TIME;
				}
			}
		}
		// May end slightly below zero on the last frame; OnGUI only checks whether it is greater
		// than zero.
		if(loadingCountdown > 0)
		{
			loadingCountdown -= Time.deltaTime;
		}
		
		
		
		// Clamped to exactly zero because OnGUI registers the menu button only when
		// headerCountdown == 0.
		if(headerCountdown > 0)
		{
			headerCountdown -= Time.deltaTime;
			if(headerCountdown < 0)
			{
				headerCountdown = 0;
			}
		}
		
	}
	
	/// <summary>
	/// Loads which hints were already shown, once per object. It reads GameManager.Instance.player
	/// for the level check, so the player must exist before the first Instance access.
	/// </summary>
	private void Init()
	{
		if(initialized)
		{
			return;
		}
		
		initialized = true;

		string helpViewedString = PlayerPrefs.GetString("helpViewed");
		// A player with no saved record who is level 3 or higher gets every hint marked as seen,
		// and that is saved, so the tutorial popups are skipped for them.
		if(helpViewedString == string.Empty && GameManager.Instance.player.level >= 3)
		{
			helpViewedString = "0,1,2,3,4,5,6,7,8,9,10,11,12,13";
			PlayerPrefs.SetString("helpViewed", helpViewedString);
		}
		
		// Example: "0,3,7" becomes sacrifice, action0 and cardView. An empty string splits into
		// one empty entry that TryParse rejects, which leaves the list empty. Numbers outside the
		// enum's range are still cast and kept.
		string[] strSplit = helpViewedString.Split(',');
		// Clearing first stops any entries set on the serialized list from mixing with the saved
		// ones.
		helpViewed.Clear();
		for(int i = 0; i < strSplit.Length; i++)
		{
			int curInt;
			if(int.TryParse(strSplit[i], out curInt))
			{
				helpViewed.Add((HelpID) curInt);
			}
		}
		

	}
	
	

	
	/// <summary>
	/// A copy that is not the stored instance destroys itself. The surviving object makes sure Init
	/// has run, then calls Update once so headerWidth and headerRatio exist before it sets its
	/// first position.
	/// </summary>
	public void Start()
	{
		if(_instance != null && _instance != this)
		{
			Destroy(this.gameObject);
		}
		else
		{
			if(!initialized)
			{
				// Goes through Instance so _instance gets set if nothing has accessed the
				// singleton yet.
				Instance.Init();
			}
			Update();
			if(startHidden)
			{
				isHidden = true;
				// Sets the starting position directly; from then on Update applies the same hidden
				// or shown position every frame.
				this.gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, -205.0f * headerRatio, 1.0f); //hack
			}
			else
			{
				isHidden = false;
				this.gameObject.transform.position = new Vector3((Screen.width - headerWidth) / 2, 0, 1.0f);
			}
		}
		// Read for every object that reaches Start; a missing key counts as not yet opened or
		// closed.
		openedMenuYet = PlayerPrefs.GetInt("openedMenuYet", 0) == 1;
		closedMenuYet = PlayerPrefs.GetInt("closedMenuYet", 0) == 1;
	}
	
	/// <summary>
	/// Turns the waiting box on or off and copies the value into GameManager.isServerProcessing so
	/// both stay in step. While it is on, the OK message and its button are not drawn, and no menu
	/// hint is chosen.
	/// </summary>
	public static void DisplayServerMessage(bool isOn)
	{
		Instance.displayServerMessage = isOn;
		GameManager.isServerProcessing = isOn;
	}
	
	/// <summary>
	/// Returns true only when the Gameplay scene is loaded, GameManager.mp.IsObserving is false,
	/// GameManager.mid is nonzero, and the local player's name matches Name1 or Name2.
	/// </summary>
	private bool IsGameInProgress()
	{
		if(Application.loadedLevelName == "Gameplay")
		{
			if(!GameManager.mp.IsObserving && GameManager.mid != 0)
			{
				if(GameManager.mp.Name1 == GameManager.Instance.player.name || GameManager.mp.Name2 == GameManager.Instance.player.name)
				{
					return true;
				}
			}
		}
		return false;

	}
	
	/// <summary>
	/// Switches to the options panel. All three flags are set together so only one panel is active.
	/// </summary>
	public void LoadSettingScene()
	{

		showingOptions = true;
		showingStatus = false;
		showingHelp = false;
		
	}
	
	/// <summary>
	/// Status-panel counterpart of LoadSettingScene, with the same rule of one active flag.
	/// </summary>
	public void LoadStatusScene()
	{

		showingOptions = false;
		showingStatus = true;
		showingHelp = false;
		
	}
	
	/// <summary>
	/// Opens help on the page for the current scene, using the welcome page for any other scene,
	/// and resets scrolling so the page starts at its top.
	/// </summary>
	public void LoadHelpScene()
	{

		if(Application.loadedLevelName == "DeckBuilder")
		{
			curHelpScreen = HelpScreenEnum.deck;
		}
		else if(Application.loadedLevelName == "Merchant")
		{
			curHelpScreen = HelpScreenEnum.merchant;
		}
		else if(Application.loadedLevelName == "Lobby")
		{
			curHelpScreen = HelpScreenEnum.challenge;
		}
		else if(Application.loadedLevelName == "Gameplay")
		{
			curHelpScreen = HelpScreenEnum.gameplay;
		}
		else
		{
			curHelpScreen = HelpScreenEnum.welcome;
		}
			
		showingOptions = false;
		showingStatus = false;
		showingHelp = true;
		
		scrollPosition = Vector2.zero;
		
	}	
	
	/// <summary>
	/// Draws the overlay in a fixed order: help screen, menu button hit area, modal message, front
	/// notification, loading animation, then the menu hint check. One Rect, headerRect, is reused
	/// for every element, so each block must set every field it needs.
	/// </summary>
	public void OnGUI()
	{
		GUI.depth = 0;
	
		// Scale comes from GuiSkin and multiplies the message, notification, loading and hint
		// sizes; header measurements use headerRatio instead.
		int scale = GuiSkin.Instance.Scale;
		GUI.skin = GuiSkin.Instance.Skin;
		
		//must always be on top of anything
		if(showingHelp)
		{
			DrawHelp();
		}
		
		int headerX = (Screen.width - headerWidth) / 2;
		
		float headerY;
		if(isHidden)
		{
			headerY = LerpEased(0, -205 * headerRatio, 1 - headerCountdown);
		}
		else
		{
			headerY = LerpEased(-205.0f * headerRatio, 0, 1 - headerCountdown);
		}
		
		
		Rect headerRect = new Rect(headerX, headerY, headerWidth, headerHeight);
		
		GUI.depth = 0;
		
		// draw menu button
		headerRect.x = 556.0f * headerRatio + headerX;
		// The button's hit area is 40 by 50 scaled, 203 scaled pixels down, and moves up 205
		// scaled pixels with the header when it is hidden. Example at ratio 1 on a 1148-wide
		// screen: x = 556, and y = 203 when shown or -2 when hidden.
		headerRect.y = 203.0f * headerRatio;
		headerRect.width = 40.0f * headerRatio;
		headerRect.height = 50.0f * headerRatio;
		if(isHidden)
		{
			headerRect.y -= 205.0f * headerRatio;
		}
		
		// The hit area is added to GameManager.buttons only while the header is not sliding, that
		// is, when headerCountdown is exactly zero.
		if(headerCountdown == 0)
		{
			GameManager.buttons.Add(headerRect);
		}
		
		
		
		// The dialog area is 400 by 400 times scale and centered. When the waiting flag and
		// messageOK are both set, the waiting box wins.
		if(messageOK != string.Empty || displayServerMessage)
		{
			headerRect.width = 400 * scale;
			headerRect.height = 400 * scale;
			headerRect.x = (Screen.width - headerRect.width) / 2;
			headerRect.y = (Screen.height - headerRect.height) / 2;
			GUILayout.BeginArea(headerRect);
			GUILayout.FlexibleSpace();
			GUILayout.BeginVertical();
			
			// Box and button alignment are changed on the shared skin, so the earlier values are
			// saved and put back afterwards, leaving other GUI code unaffected.
			TextAnchor savedAnchor = GUI.skin.box.alignment;
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			if(displayServerMessage)
			{
				GUILayout.Box("Contacting server, please wait...");
			}
			else
			{
				GUILayout.Box(messageOK);
			}
			
			
			
			GUI.skin.box.alignment = savedAnchor;
			
			// Negative space pulls the OK button up by 25 pixels so it overlaps the bottom of the
			// box.
			GUILayout.Space(-25);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();

			savedAnchor = GUI.skin.button.alignment;
			GUI.skin.button.alignment = TextAnchor.MiddleCenter;
			
			// No button is offered while waiting on the server; that box closes only when
			// DisplayServerMessage(false) is called.
			if(!displayServerMessage)
			{
				if(GUILayout.Button("OK"))
				{
					// The message is cleared before the callback runs, so a callback that shows a
					// new message is not wiped out. The callback field is nulled before the call,
					// so any callback set inside it is kept. isShowingMessage is reset before the
					// call as well.
					messageOK = string.Empty;
					isShowingMessage = false;
					if(callbackFunction != null)
					{
						CallbackFunction callback = callbackFunction;
						callbackFunction = null;
						callback();
					}
				}
				
				// The whole screen is added to GameManager.buttons on each pass that draws the OK
				// dialog.
				okRect = new Rect(0, 0, Screen.width, Screen.height);
				GameManager.buttons.Add(okRect);
				
			}
			
			GUI.skin.button.alignment = savedAnchor;
			
			
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
			GUILayout.EndVertical();
			GUILayout.FlexibleSpace();
			GUILayout.EndArea();
			

		}
		
		// Only the front queue item is drawn: 480 by 48 times scale, centered horizontally, 50
		// times scale from the top, and 50 pixels lower on screens exactly 1024 wide.
		if(notificationMsg.Count > 0)
		{
			headerRect.width = 480 * scale;
			headerRect.height = 48 * scale;
			headerRect.x = (Screen.width - headerRect.width) / 2;
			
			float pos = 50 * scale;
			
			if(Screen.width == 1024)
			{
				pos += 50;
			}
			
			headerRect.y = pos;
			
			float alphaValue = 1;
			// Alpha comes from the countdown: the first and last half second fade. Example:
			// countdown 4.75 gives (5 - 4.75) / 0.5 = 0.5 while fading in, and countdown 0.25
			// gives Lerp(1, 0, 0.5) = 0.5 while fading out.
			if(notificationCountdown > NOTIFY_TIME - 0.5f)
			{
				alphaValue = Mathf.Lerp(0, 1, ((NOTIFY_TIME - notificationCountdown) / 0.5f));
			}
			else if(notificationCountdown < 0.5f)
			{
				alphaValue = Mathf.Lerp(1, 0, (0.5f - notificationCountdown) / 0.5f);
			}
			
			// GUI.color is global, so the tint is applied only while fading and is reset to opaque
			// white after drawing, so later GUI calls are not faded.
			if(alphaValue != 1)
			{
				GUI.color = new Color(1, 1, 1, alphaValue);
			}
			
			GUI.DrawTexture(headerRect, notificationBG);
			

	
			
			// Centered for the message text, then set to MiddleLeft afterwards instead of being
			// restored from a saved value.
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(headerRect, notificationMsg[0]);
			GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			
			if(alphaValue != 1)
			{
				GUI.color = new Color(1, 1, 1, 1);
			}
		}
		
		// Frames move on each time 0.4 seconds of frame time builds up, wrapping from the last
		// frame back to the first.
		if(loadingCountdown > 0)
		{
			timeLoading += Time.deltaTime;
		
			headerRect.width = loadingImages[0].width * scale;
			headerRect.height = loadingImages[0].height * scale;
			headerRect.x = (Screen.width - headerRect.width) / 2;
			// Centers the image in the lower half of the screen. Example: height 640 with a
			// 64-pixel frame at scale 1 gives y = 320 + (320 - 64) / 2 = 448.
			headerRect.y = Screen.height / 2 + (Screen.height / 2 - headerRect.height) / 2;
		
			GUI.DrawTexture(headerRect, loadingImages[indexLoading]);

			if(timeLoading >= 0.4f)
			{
				timeLoading = 0;
				if(indexLoading < loadingImages.Length - 1)
				{
					indexLoading++;
				}
				else
				{
					indexLoading = 0;
				}
			}
			
		}
		else
		{
			// reset
			timeLoading = 0;
			indexLoading = 0;
		}

		// No menu hint is chosen while a message or server wait is up, while loading, or while the
		// header slides. The open hint applies only while hidden before the menu was first opened,
		// and the close hint only while shown before it was first closed. The mobile wording
		// differs by platform.
		if(messageOK == string.Empty && !displayServerMessage)
		{
			if(loadingCountdown <= 0 && headerCountdown <= 0 && !openedMenuYet && isHidden)
			{
				headerRect.x = 0;
				headerRect.y = Screen.height - 20 * scale;
				headerRect.width = Screen.width;
				headerRect.height = 20 * scale;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				
				string str;
				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
				{
					str = " - Swipe down or tap the jewel icon to open the menu -";
				}
				else
				{
					str = " - Tap the jewel icon at the top of the screen to open the menu -";
				}

				GUI.contentColor = Color.black;
				headerRect.x -= scale;
				headerRect.y -= scale;
				GUI.contentColor = Color.white;
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			}
			else if(loadingCountdown <= 0 && headerCountdown <= 0 && !closedMenuYet && !isHidden)
			{
				headerRect.x = 0;
				headerRect.y = Screen.height - 20 * scale;
				headerRect.width = Screen.width;
				headerRect.height = 20 * scale;
				GUI.skin.label.alignment = TextAnchor.MiddleCenter;
				
				string str;
				if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
				{
					str = " - Swipe up or tap the jewel icon to close the menu -";
				}
				else
				{
					str = " - Tap the jewel icon again to close the menu -";
				}

				GUI.contentColor = Color.black;
				headerRect.x -= scale;
				headerRect.y -= scale;
				GUI.contentColor = Color.white;
				GUI.skin.label.alignment = TextAnchor.MiddleLeft;
			}
		}
		
	}
	
	/// <summary>
	/// Queues a message. The timer starts only when the queue is idle, so a message added while
	/// another is showing waits its turn instead of cutting the current one short. Example: three
	/// calls in one frame show each text for five seconds, fifteen seconds in total.
	/// </summary>
	public static  void ShowNotification(string msg)
	{
		if(Instance.notificationCountdown <= 0)
		{
			Instance.notificationCountdown = NOTIFY_TIME;
		}
		Instance.notificationMsg.Add(msg);
	}
	
	/// <summary>
	/// Drops all queued messages at once. Zeroing the timer as well keeps Update from removing an
	/// item from an empty list.
	/// </summary>
	public static  void ClearNotifications()
	{
		Instance.notificationCountdown = 0;
		Instance.notificationMsg.Clear();
	}
	
	/// <summary>
	/// Replaces any message and callback already pending, so only the last caller's callback runs.
	/// The dialog appears on the next OnGUI pass and stays until OK is pressed.
	/// </summary>
	public static void ShowMessageOK(string text, CallbackFunction callback = null)
	{
		Instance.messageOK = text;
		Instance.callbackFunction = callback;
		Instance.isShowingMessage = true;
	}
	
	/// <summary>
	/// Shows each tutorial hint once per player. A hint already seen goes straight to the callback,
	/// so callers can chain follow-up code through ShowHelp either way. A new hint opens an OK
	/// dialog that carries the callback, and its ID is then recorded and the whole list written
	/// back to PlayerPrefs.
	/// </summary>
	public static  void ShowHelp(HelpID helpID, CallbackFunction callback = null)
	{
		if(Instance.helpViewed.Contains(helpID))
		{
			if(callback != null)
			{
				callback();
			}
			
			return;
		}
		
		if(helpID == HelpID.sacrifice)
		{
			ShowMessageOK("SACRIFICE STAGE: during this stage, you have the option of sacrificing " +
					"one of your cards to turn it into a resource. Resources are required to play cards, " +
					"so it is a good idea to sacrifice a card each turn until you have enough resources.\n\n" +
					"Click on a highlighted card and sacrifice it.", callback);
		}
		else if(helpID == HelpID.sacrificeMore)
		{
			ShowMessageOK("NOT ENOUGH RESOURCES: Continue to sacrifice a card each turn " +
					"until you have enough resources to play a card.", callback);
		}
		else if(helpID == HelpID.sacrificeSkip)
		{
			ShowMessageOK("SKIP SACRIFICE: remember that sacrificing a card is optional. if you already have enough " +
					"resources or few cards in your hand, you should press the skip button.", callback);
		}
		else if(helpID == HelpID.action0)
		{
			ShowMessageOK("ACTION STAGE: during this stage, you can play new cards or use abilities. Since you don't have enough resources yet, you must end your turn.", callback);
		}
		else if(helpID == HelpID.action1)
		{
			ShowMessageOK("ACTION STAGE: you now have enough resources to play a card! " +
					"only cards that can be used and have valid targets available are highlighted.", callback);
		}
		else if(helpID == HelpID.allies)
		{
			ShowMessageOK("ALLIES: when you first play an ally card, it enters the battlefield exhausted " +
					"(shaded dark blue). you can attack with this ally on your next turn.", callback);
		}
		else if(helpID == HelpID.cardView)
		{
			// The tooltip sentence is added only on platforms other than Android and iPhone.
			string str = "CARD VIEW: you can click on any card to view it and select commands if it is highlighted.";
			
			if(Application.platform != RuntimePlatform.Android && Application.platform != RuntimePlatform.IPhonePlayer) 
			{
				str += " you can also move your mouse over the icons for tooltips.";
			
			}
				
			ShowMessageOK(str, callback);
		}
		else if(helpID == HelpID.enemyCard)
		{
			ShowMessageOK("ENEMY CARD: when your enemy plays a card, it is shown to you " +
					"and the game pauses so you can view it. click the card to continue.", callback);
		}
		else if(helpID == HelpID.heroView)
		{
			ShowMessageOK("HERO CARD: this is your hero! unlike allies, heroes can not attack or defend " +
					"themselves until they equip a weapon. the game ends when either hero is reduced to 0 health.\n\n" +
					"heroes require shadow energy to use their ability, which is automatically generated each turn.", callback);
		}
		
		
		else if(helpID == HelpID.heroAbility)
		{
			ShowMessageOK("HERO ABILITY: you now have enough shadow energy to use your hero ability. " +
					"shadow energy is automatically generated each turn, so it is normally a good " +
					"idea to use your ability when you can.", callback);
		}
		
		
		else if(helpID == HelpID.allyAttack)
		{
			ShowMessageOK("ATTACKING: this ally can attack now! when you launch an attack, " +
					"you can choose to target another ally or the enemy hero directly. " +
					"if the target is not killed and has an attack rating, it will DEFEND and strike back.", callback);
		}
		else if(helpID == HelpID.allyAbility)
		{
			ShowMessageOK("ALLY ABILITY: this ally has an ability that can be used now! abilities that " +
					"cost resources to use are shown with a black circle and the cost to use the ability. " +
					"you can only use the ability if your ally is not exhausted, and only once per turn.", callback);
		}
		else if(helpID == HelpID.target)
		{
			ShowMessageOK("TARGET PHASE: when you attack or play a card that requires a target, you enter the " +
					"TARGET PHASE. available targets will be highlighted, or you can CANCEL if you change your mind.", callback);
		}
		else if(helpID == HelpID.world)
		{
			// The word tap or click is chosen by platform, and the rest of the text is shared.
			string str = "welcome to Warrior of Chaos!\n\nthe WORLD MAP is where you can select opponents to battle. " +
					"different opponents will be available depending on your campaign progress.\n\nyou can ";
			
			if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) 
			{
				str += "tap";
			}
			else
			{
				str += "click";
			}
			
			str += " on the MENU ICON at the top of the screen to access the game menu.";
			
			ShowMessageOK(str, callback);
		}
		else
		{
			Debug.Log("WARNING: unknown helpID " + helpID);
			callback();
		}
		
		// Contains returned false above, so no ID is stored twice.
		Instance.helpViewed.Add(helpID);
		
		// Rebuilds the full list as text. Example: sacrifice and action0 save as "0,3", with no
		// trailing comma because the separator is skipped after the last entry; Init reads this
		// format back.
		StringBuilder sb = new StringBuilder();
		
		for(int i = 0; i < Instance.helpViewed.Count; i++)
		{
			sb.Append((int) Instance.helpViewed[i]);
			if(i != Instance.helpViewed.Count - 1)
			{
				sb.Append(",");
			}
		}
		
		string saveStr = sb.ToString();
		
		PlayerPrefs.SetString("helpViewed", saveStr);
	}
	

	
	/// <summary>
	/// Cubic ease-in-out from start to end as value goes from 0 to 1: the first half speeds up and
	/// the second slows down. Example with start 0 and end -205: value 0.5 doubles to 1, takes the
	/// second branch as -1, and gives -102.5 * (-1 + 2) = -102.5. Value 1 gives -205, and value 0
	/// gives 0.
	/// </summary>
	private float LerpEased(float start, float end, float value)
	{
		value /= .5f;
		end -= start;
		if (value < 1)
		{
			return end / 2 * value * value * value + start;
		}
		value -= 2;
		return end / 2 * (value * value * value + 2) + start;
	}
	


	
	/// <summary>
	/// Full-screen help panel: a backdrop box, then an inset layout area with a scroll view holding
	/// the current page and the page buttons, and a CLOSE button under it. Every Begin call is
	/// matched by an End in reverse order, as GUILayout requires.
	/// </summary>
	private void DrawHelp()
	{
		// backdrop
		
		int multiplier = 1;
		
		// Margins, spacing and the sample card size double on screens at least 960 wide.
		if(Screen.width >= 960)
		{
			multiplier = 2;
		}
		
		float yAmount = 10 * multiplier;
		
		int newHeight = Screen.height;
		
		// The backdrop starts 10 or 20 pixels down and spans the full screen width.
		GUI.Box(new Rect(0, yAmount, Screen.width, newHeight), string.Empty);
		

		
		// The content area is inset 15 scaled pixels at the left and right and starts 30 scaled
		// pixels from the top.
		GUILayout.BeginArea(new Rect(15 * multiplier,30 * multiplier, Screen.width - 30 * multiplier, Screen.height - (30 * multiplier)));
		GUILayout.BeginVertical();
		GUILayout.FlexibleSpace();
		
		// The page text and the navigation buttons share this scroll view, so on long pages the
		// buttons are reached by scrolling to the end.
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		GUILayout.BeginVertical();
		if(curHelpScreen == HelpScreenEnum.welcome)
		{
			GUILayout.Label("Welcome to Warrior of Chaos!\n\n" +
			                "Please use the buttons below to navigate the help system.\n" +
			                "Be sure to visit warriorofchaos.example for more information!");
		}
		else if(curHelpScreen == HelpScreenEnum.cardInfo)
		{
			// Headings use yellowColor and body text white. contentColor is global, so it is
			// switched back to white after each heading.
			GUI.contentColor = yellowColor;
			GUILayout.Label("CARD INFO");
			GUI.contentColor = Color.white;
			GUILayout.BeginHorizontal();
			// The sample card picture comes from the skin style card_sample, drawn 128 by 192
			// scaled.
			GUILayout.Label(string.Empty, "card_sample", GUILayout.Width(128 * multiplier), GUILayout.Height(192 * multiplier));
			GUILayout.Label("Top left: Casting cost. Each turn you can choose to sacrifice a card to gain energy, that will allow you to play new cards." +
			"\n\n" +
			"Top right: Class restrictions. The icon identifies this card as only being available to Wulven Heroes." +
			"\n\n" +
			"Bottom left: Attack damage. You can choose the target of your attack, and you will do this much damage to them." +
			"\n\n" +
			"Bottom right: Health. Be warned that your target will also fight back! When the card's health drops to 0, the card is removed from play. If you lose your hero, then you have lost the game.\n"
			);
			GUILayout.EndHorizontal();
		}
		else if(curHelpScreen == HelpScreenEnum.gameRules)
		{
			GUI.contentColor = yellowColor;
			GUILayout.Label("GAME RULES\n");
			GUILayout.Label("Turn Phases Overview:");
			GUI.contentColor = Color.white;
			GUILayout.Label("Draw\n" +
			                "Sacrifice\n" +
			                "Action\n" +
			                "-- Target\n" +
			                "Finished\n");
			
			GUI.contentColor = yellowColor;
			GUILayout.Label("(Game Start)");
			GUI.contentColor = Color.white;
			GUILayout.Label("At the beginning of the game, each player draws 6 cards from the top of their deck into their hand. " +
			                "The player that goes first is chosen randomly, and that player will skip their Draw phase to balance the turn advantage.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Draw");
			GUI.contentColor = Color.white;
			GUILayout.Label("At the start of the draw phase, all exhausted cards are readied, and any \"each turn\" effect is triggered.\n\n" +
			                "During the draw phase, you will draw a card from the top of your deck into your hand. If your hand already contains " +
			                "your maximum number of cards (initially the max is 7) then you will not draw. The hand maximum is always enforced.\n\n" +
			                "If you do not have any cards in your deck when you are required to draw, then your Hero will take 1 damage. " +
			                "This can mean multiple damage from special cards like Bazaar or Bad Santa, if your hand size is less than the maximum.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Sacrifice");
			GUI.contentColor = Color.white;
			GUILayout.Label("During the sacrifice phase, you select a card to convert into a resource. Select the card by clicking on it, then pressing " +
			                "the \"sacrifice\" button. Clicking on the card again will return it to your hand so you can choose a different card to sacrifice.\n\n" +
			                "Sacrificing is optional, and you can press the \"done\" button in the bottom right if you do not wish to sacrifice a card this turn.\n\n" +
			                "Sacrificed cards will enter play ready to use immediately.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Action");
			GUI.contentColor = Color.white;
			GUILayout.Label("During the action phase, you cast cards and attack with your allies or your hero. Cards that can be cast or used will be highlighted. " +
			                "Click on a card to view the details. If the card is in your hand and you have enough available resources to cast it, " +
			                "the \"cast\" button will appear below the card.\n\n" +
			                "Summoned Allies will enter play exhausted (colored purple) and will be readied on your next turn. " +
			                "If you select an ally that can attack, you can click the \"attack\" button to enter the target phase to begin your attack.\n\n" +
			                "To finish your turn, click the \"done\" button in the bottom right.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Target");
			GUI.contentColor = Color.white;
			GUILayout.Label("Upon casting a spell where you need to select a target, or attacking with an ally or hero, you will enter the Target " +
			                "phase and the camera will move to your opponent. Available targets will be highlighted, and you can select your desired target " +
			                "by clicking on the card and pressing the \"target\" button, or cancel your action by pressing the \"cancel\" button in the " +
			                "bottom right when no card is selected.\n\n" +
			                "Attacks that require multiple targets will allow you to choose more than one target if you wish, or press the DONE button to cast the" +
			                " spell without choosing more targets. It is not possible to cancel a spell once the first target has been selected.\n\n" +
			                "After choosing your target(s), the effect will play out, and you will return to the Action phase.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Finished");
			GUI.contentColor = Color.white;
			GUILayout.Label("When you are finished your turn, any \"end of turn\" effects are triggered.\n\n" +
			                "The opponent will then start their turn with the Draw phase.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("More About Combat");
			GUI.contentColor = Color.white;
			GUILayout.Label("When attacking with an ally or hero (if you have a weapon item in play), normally you can choose to attack any enemy target, " +
			                "either their allies or the Hero directly, unless there are special effects in play that limit this ability. " +
			                "The two cards will be brought into focus while the attack is played out. " +
			                "The attacker will first deal their damage to the target, and if and only if the target is still alive, the target will \"defend\" " +
			                "and do its damage back to the attacker.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("More About Abilities");
			GUI.contentColor = Color.white;
			GUILayout.Label("Abilities that cost resources to use will show a number in a circle next to the ability text, " +
			                "indicating the number of resources it costs to use that ability. An ability can only be used once per turn, then it is grayed out, " +
			                 "and ready again on your next turn. " +
			                 "Allies and Heroes can use an ability and attack in the same turn, however you cannot attack and then use the ally's ability, " +
			                 "as he would be exhausted already.\n\n" +
			                 "Items such as \"Research\" enter play ready to use, however allies enter play exhausted so you can not use their abilities right away.\n\n" +
			                 "Abilities that do not have a resource cost to cast are considered always in effect and do not have to be activated.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Hero Abilities");
			GUI.contentColor = Color.white;
			GUILayout.Label("Hero cards have special abilities that cost Shadow Energy to cast, as displayed on a purple energy background on the Hero card. " +
			                "Shadow Energy is generated automatically each turn, and can be stored up to 10 points until you wish to use it.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Hero Weapons and Armor");
			GUI.contentColor = Color.white;
			GUILayout.Label("Weapon and Armor cards are special items that can be used by Heroes. One of the icons in the top right of the item card must match " +
			                "the icon on the Hero card, as these items can only be used by certain classes they were designed for. Weapons will allow the " +
			                "Hero to attack and defend, while armor will absorb melee damage. Both weapons and armor have a durability rating, as shown on " +
			                "the anvil icon, which is used up for every attack or defend action. When the durability reaches 0, the weapon or armor is destroyed. " +
			                "Also, only one weapon and one armor card can be in play at a time, and any old items are automatically destroyed if a new one of " +
			                "the same type is played.\n");
			GUI.contentColor = yellowColor;
			GUILayout.Label("Key Terms");
			GUI.contentColor = Color.white;
			GUILayout.Label("\"target\" - you can select any target for this effect\n" +
			                "\"n targets\" - you can select up to n targets, although they can be duplicated if you wish\n" +
			                "\"n different targets\" - you can select up to n targets, with no duplicates\n" +
			                "\"target opponent\" - you can only target the enemy hero or allies\n" +
			                "\"target ally\" - only allies can be targeted\n" +
			                "\"target hero\" - only heroes can be targeted\n" +
			                "\"each turn\" - the start of the card owner's draw phase, or if the card is attached to a target, the target card owner's draw phase\n" +
			                "\"attack\" - launch an attack against another ally or hero\n" +
			                "\"defend\" - return damage to your attacker\n" +
			                "\"protector\" - allies without protector cannot be targeted when at least one protector is in play\n" +
			                "\"ambush\" - target cannot defend an attack\n" +
			                "\"stealth\" - card cannot be attacked");
			
		}
		else if(curHelpScreen == HelpScreenEnum.faq)
		{
			GUI.contentColor = yellowColor;
			GUILayout.Label("FAQ\n");
			GUILayout.Label("Q: Are my iPhone and Online accounts different?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: No, Warrior of Chaos is a cross-platform game, and when you use the same login information you can play with the " +
			                "same account from any supported device.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: Do I need a constant internet connection (for instance, if I have an iPod Touch)? ");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: Warrior of Chaos is an online game and you will need an internet connection to log in, retrieve available quests, " +
			                "and be rewarded for your battles.\n\nHowever, once you have created your account, you can select the \"offline play\" mode " +
			                "where you can practice against the AI but not earn any experience or gold.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: What types of cards are there in Warrior of Chaos?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: The first complete set of 200 cards is planned to be broken down as follows:\n" +
			                "Human Heroes: 10 cards\n" +
			                "Shadow Heroes: 10 cards\n" +
			                "Human Allies: 20 cards\n" +
			                "Shadow Allies: 20 cards\n" +
			                "Class Abilities: 10 cards each, x7 classes " +
			                "(Shadow faction has Wulven and Elemental heroes, instead of the Priest and Rogue of Humans) " +
			                "Human Abilities, Shadow Abilities, Neutral Abilities: another 30 cards\n" +
			                "Armor: 20 cards\n" +
			                "Weapons: 20 cards\n" +
			                "Currently there are over 120 cards already in the game, with more being added constantly. Additional expansion sets with " +
			                "another 100 cards each are planned to follow every 6-8 months."
			                );
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: What cards come in booster packs?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: Booster Packs contain 15 random cards - 10 common, 3 uncommon, 1 rare or epic, and 1 hero card. The cost is 100 Shadow " +
			                "Crystals, which is about $1 or 4 levels of experience.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: What are the deck construction rules?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: You can build your own decks following these simple rules:\n" +
			                "- one hero card\n" +
			                "- minimum 30 cards in a deck, no maximum\n" +
			                "- maximum of 4 copies of a card in a deck\n" +
			                "- cards can only be included that share a trait with your hero: same faction (humans/shadows), or same class " +
			                "(warrior ability, etc). There are also neutral cards that can always be included in any deck.\n\n" +
			                "For example, let's say you have a Human Warrior Hero. You can use a \"Warrior Ability\" card (since your Hero is a Warrior), " +
			                "or also a \"Human Ability\" card (since your Hero is a Human). You will not be able to use any other class cards such as " +
			                "\"Mage Ability\" with your Warrior deck, nor any \"Shadow Ally\" or \"Shadow Ability\" cards.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: Why does the card I just purchased say unusable?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: When constructing your deck, you must follow the deck construction rules as seen above. The cards you can use in your deck " +
			                "are based on the Hero you choose for that deck. You can either purchase the correct Hero and start building a new deck, " +
			                "or sell the card back to the Merchant.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: How do weapons and armor work?");
			GUI.contentColor = Color.white;
			GUILayout.Label("Weapon and Armor cards are special items that can be used by Heroes. One of the icons in the top right of the item card must match " +
			                "the icon on the Hero card, as these items can only be used by certain classes they were designed for. Weapons will allow the " +
			                "Hero to attack and defend, while armor will absorb melee damage. Both weapons and armor have a durability rating, as shown on " +
			                "the anvil icon, which is used up for every attack or defend action. When the durability reaches 0, the weapon or armor is destroyed. " +
			                "Also, only one weapon and one armor card can be in play at a time, and any old items are automatically destroyed if a new one of " +
			                "the same type is played.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: How does the Merchant work?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: The Merchant is an NPC that buys and sells cards using in-game gold. He has a real, shared global inventory that can even be sold out. " +
			                "He will occasionally restock his inventory and adjust his prices up or down according to demand. This system is designed to " +
			                "simulate a player-run free market without the potential for abuse in a free to play game.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: How are the multiplayer ratings calculated?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: The rating system used in Warrior of Chaos is similar to True Skill on XBox. Basically the system uses fancy mathematics to track your " +
			                "rating and how confident the system is about that rating. As you play more games, the system becomes more confident in its rating of you, " +
			                "and there is less change in your rating no matter if you win or lose the occasional match, unless there is a real trend in one direction. " +
			                "Eg you are suddenly able to constantly beat high-rated players, then your rating will go up to indicate that. There's a lot of info you " +
			                "can read about True Skill but it's a very accurate rating system, once you understand that it is a rating and not a score that is supposed " +
			                "to always increase.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: Will the game be translated into other languages?");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: We realize that the world is a very big place, and we want to offer the game localized in as many languages as possible. " +
			                "After the initial English release is finalized, we will be translating to: French, Italian, German, Spanish, Japanese, Chinese, Korean, " +
			                "Dutch, Polish, Russian, Swedish, Portuguese, Czech, Norwegian, and Vietnamese. Whew!\n\n" +
			                "Translations will be done by professional translators, and includes localized card images as well as all text and GUI elements in the game.\n\n" +
			                "However, official community discussions such as the forums will remain in English only.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nQ: I have another question not answered here!");
			GUI.contentColor = Color.white;
			GUILayout.Label("A: Please email support@warriorofchaos.example and we'll be glad to help you out.\n");

		}
		else if(curHelpScreen == HelpScreenEnum.world)
		{
			GUI.contentColor = yellowColor;
			GUILayout.Label("WORLD SCREEN");
			GUI.contentColor = Color.white;
			GUILayout.Label("The world screen shows available missions to fight against the AI. As you go up in level, new missions will be unlocked.\n\n" +
			                "Click on the icon to get more information about the mission and to start the battle.\n");
		}
		
		else if(curHelpScreen == HelpScreenEnum.deck)
		{
			GUI.contentColor = yellowColor;
			GUILayout.Label("DECK SCREEN");
			GUI.contentColor = Color.white;
			GUILayout.Label("The deck screen allows you to modify your current deck and view your library of cards. " +
			                "The top panel displays the cards in your current deck, while the bottom panel shows cards in your library.");
			GUILayout.Label("\nTo add a card to your deck, select it from the bottom panel, then click the \"Add\" button. To remove a card, click " +
			                "the card in the deck and then click \"Remove\". You can also click the \"Clear\" button under the deck to quickly start a new deck.");
			GUILayout.Label("\nWhen you save your deck, it is made active and stored on the servers. As each Hero's deck is saved separately, you can " +
			                "use the \"Load\" button to quickly load a previously saved layout. Don't worry, only the cards in your current deck are " +
			                "removed from your library. Your other saved decks are merely a listing of cards, and you will get a warning if you " +
			                "no longer have a card available when you try to load a deck.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nDeck Construction Rules");
			GUI.contentColor = Color.white;
			GUILayout.Label("You can build your own decks following these simple rules:\n" +
			                "- one hero card\n" +
			                "- minimum 30 cards in a deck, no maximum\n" +
			                "- maximum of 4 copies of a card in a deck\n" +
			                "- cards can only be included that share a trait with your hero: same faction (humans/shadows), or same class " +
			                "(warrior ability, etc). There are also neutral cards that can always be included in any deck.\n\n" +
			                "For example, let's say you have a Human Warrior Hero. You can use a \"Warrior Ability\" card (since your Hero is a Warrior), " +
			                "or also a \"Human Ability\" card (since your Hero is a Human). You will not be able to use any other class cards such as " +
			                "\"Mage Ability\" with your Warrior deck, nor any \"Shadow Ally\" or \"Shadow Ability\" cards.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nUnusable Cards");
			GUI.contentColor = Color.white;
			GUILayout.Label("When constructing your deck, you must follow the deck construction rules as seen above. The cards you can use in your deck " +
			                "are based on the Hero you choose for that deck. You can either purchase the correct Hero and start building a new deck, " +
			                "or sell the card back to the Merchant.\n");

		}
		else if(curHelpScreen == HelpScreenEnum.merchant)
		{
			GUI.contentColor = yellowColor;
			GUILayout.Label("MERCHANT SCREEN");
			GUI.contentColor = Color.white;
			GUILayout.Label("The merchant screen allows you to buy booster packs and class decks, buy individual cards, and even sell " +
			                "cards you no longer need. Use the buttons at the bottom of the screen to switch modes.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nShadow Crystals");
			GUI.contentColor = Color.white;
			GUILayout.Label("Booster packs and class decks are bought using Shadow Crystals. Your current balance is shown in the bottom left corner. " +
			                "You will earn 25 Shadow Crystals each time you level up, or you can purchase more with money or even earn free crystals by " +
			                "downloading other apps or doing other offers on warriorofchaos.example");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nThe Merchant");
			GUI.contentColor = Color.white;
			GUILayout.Label("The Merchant is an NPC that buys and sells cards using in-game gold. He has a real, shared global inventory that can even be sold out. " +
			                "He will occasionally restock his inventory and adjust his prices up or down according to demand. This system is designed to " +
			                "simulate a player-run free market without the potential for abuse in a free to play game.\n");
			
		}
		else if(curHelpScreen == HelpScreenEnum.challenge)
		{
			GUI.contentColor = yellowColor;
			GUILayout.Label("CHALLENGE SCREEN");
			GUI.contentColor = Color.white;
			GUILayout.Label("The challenge screen is your gateway to live multiplayer battles. The most recent battles are displayed, with your own sorted to the top. " +
			                "You can click on the button in the status column to view or replay a battle. Click on the \"Quick Game\" button to start a new " +
			                "multiplayer match and have the servers pair you with a player of equal skill.");
			GUI.contentColor = yellowColor;
			GUILayout.Label("\nMultiplayer Ratings");
			GUI.contentColor = Color.white;
			GUILayout.Label("The rating system used in Warrior of Chaos is similar to True Skill on XBox. Basically the system uses fancy mathematics to track your " +
			                "rating and how confident the system is about that rating. As you play more games, the system becomes more confident in its rating of you, " +
			                "and there is less change in your rating no matter if you win or lose the occasional match, unless there is a real trend in one direction. " +
			                "Eg you are suddenly able to constantly beat high-rated players, then your rating will go up to indicate that. There's a lot of info you " +
			                "can read about True Skill but it's a very accurate rating system, once you understand that it is a rating and not a score that is supposed " +
			                "to always increase.\n");
			
		}
		else if(curHelpScreen == HelpScreenEnum.gameplay)
		{
			GUI.contentColor = yellowColor;
			GUILayout.Label("GAMEPLAY");
			GUI.contentColor = Color.white;
			GUILayout.Label("The gameplay screen is where the card battles take place. Although either side can be chosen randomly to go first, you will always be at " +
			                "the bottom, while your opponent will be at the top.\n\n" +
			                "The Hero icons at the top of the screen will show the current health of both Heroes. Be sure to watch these carefully, as the game " +
			                "is over when one Hero is killed. In this area you will also get a helpful indicator of your resources available when it is your turn.\n\n" +
			                "As Warrior of Chaos is a fairly complex game, we encourage you to practise against the AI, watch tutorials on Youtube, or visit our " +
			                "forums on warriorofchaos.example to discuss strategies with other players.");
		}
		// Flexible space pushes the page buttons down on pages whose text is shorter than the
		// view.
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		
		// Each page button sets curHelpScreen and zeroes scrollPosition so the new page opens at
		// its top. The buttons use the skin's button_box style.
		if(GUILayout.Button("Card Info", "button_box"))
		{
			curHelpScreen = HelpScreenEnum.cardInfo;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10 * multiplier);
		if(GUILayout.Button("Game Rules", "button_box"))
		{
			curHelpScreen = HelpScreenEnum.gameRules;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10 * multiplier);
		if(GUILayout.Button("FAQ", "button_box"))
		{
			curHelpScreen = HelpScreenEnum.faq;
			scrollPosition = Vector2.zero;
		}
		
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		GUILayout.Space(10 * multiplier);
		
		// The second row holds the scene pages LoadHelpScene can also open directly. No button
		// leads to the welcome page; it is reached only through LoadHelpScene.
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		
		if(GUILayout.Button("World", "button_box"))
		{
			curHelpScreen = HelpScreenEnum.world;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10 * multiplier);
		if(GUILayout.Button("Deck", "button_box"))
		{
			curHelpScreen = HelpScreenEnum.deck;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10 * multiplier);
		if(GUILayout.Button("Merchant", "button_box"))
		{
			curHelpScreen = HelpScreenEnum.merchant;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10 * multiplier);
		if(GUILayout.Button("Challenge", "button_box"))
		{
			curHelpScreen = HelpScreenEnum.challenge;
			scrollPosition = Vector2.zero;
		}
		GUILayout.Space(10 * multiplier);
		if(GUILayout.Button("Gameplay", "button_box"))
		{
			curHelpScreen = HelpScreenEnum.gameplay;
			scrollPosition = Vector2.zero;
		}
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.EndVertical();
		GUILayout.EndScrollView();
		
		GUILayout.FlexibleSpace();
		
		GUILayout.BeginHorizontal();
		GUILayout.FlexibleSpace();
		
		// Closing only clears showingHelp. curHelpScreen keeps its value, but LoadHelpScene sets
		// it again on the next open.
		if(GUILayout.Button("CLOSE"))
		{
			showingHelp = false;
		}
		
		GUILayout.FlexibleSpace();
		GUILayout.EndHorizontal();
		
		GUILayout.FlexibleSpace();
		GUILayout.EndVertical();
		GUILayout.EndArea();
	}
}
