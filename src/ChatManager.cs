/*
 * A slide-in chat panel reached through a static singleton that Start sets, so the static
 * IsShowing and Enable only work after Start has run. The panel is placed just off the right edge
 * of the screen and tweened left by its own width to show, or right to hide. Update rebuilds the
 * visible lines from GameManager.mp.ChatText every two seconds. OnSubmit sends the typed text
 * through GameManager.LobbyChat and also appends it locally until the next rebuild.
 */
using UnityEngine;

public class ChatManager : MonoBehaviour {

    /// <summary>
    /// Stays null until Start runs. Until then IsShowing returns false and Enable does nothing.
    /// </summary>
    private static ChatManager instance;
    private bool       isShowing = false;
    [SerializeField]
    private GameObject chatWindow;
    [SerializeField]
    private UIWidget   backGround;
    [SerializeField]
    private GUIButtonImage btOpenChat;
    [SerializeField]
    private GUIButton  btClose;
    [SerializeField]
    private GUIButton  btSend;

    [SerializeField]
    private UITextList textList;
    [SerializeField]
    private UIInput    input;
    private float      timeCount = 0;
    
    public static bool IsShowing(){
        if (instance != null)
        {
            return instance.isShowing;
        }
        return false;
    }

    public static void Enable(bool value) {
        if (instance == null)
        {
            return;
        }
        instance.btOpenChat.gameObject.SetActive(value);
    }

	// Use this for initialization
    void Start()
    {
        instance = this;

        Camera cam = transform.root.GetComponentInChildren<Camera>();
        // Screen point (width, height / 2) is the right edge at mid height.
        Vector3 worldTopLeft = cam.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height / 2, 0));
        chatWindow.transform.position = worldTopLeft;
        // Shifts the panel right by half its scaled width, so that showing it moves it fully onto
        // the screen by its whole width.
        chatWindow.transform.localPosition += new Vector3(GetWidthSize() / 2, 0, 0);
    }

	void OnEnable(){
        // The handlers are assigned in OnEnable, so they are set again each time the object is
        // enabled.
        btOpenChat.onClick = () => { Show(true, null); };
        btClose.onClick    = () => { Show(false, null); };
        btSend.onClick     = () => { OnSubmit(); };
    }
	// Update is called once per frame
	void Update () {

        // The timer resets to 0 instead of subtracting 2, so any leftover time beyond 2 seconds is
        // dropped.
        timeCount += Time.deltaTime;
        // Every 2 seconds the list is rebuilt from the shared chat.
        if (timeCount >= 2)
        {
            timeCount = 0;
            textList.Clear();
            for (int i = 0; i < GameManager.mp.ChatText.Count; i++)
            {
                textList.Add(GameManager.mp.ChatText[i]);
            }
        }
	}

    /// <summary>
    /// Showing sets isShowing to true at once, while hiding sets it false only when the tween
    /// completes. As a result, IsShowing stays true during the slide out. The move time is 0.5
    /// multiplied by Time.timeScale.
    /// </summary>
    public void Show(bool show, System.Action calBack) {

        if (show)
        {
            Vector3 to = chatWindow.transform.localPosition - new Vector3(GetWidthSize(), 0, 0);
            iTween.MoveTo(chatWindow, iTween.Hash("position", to, "time", 0.5f * Time.timeScale, "islocal", true,
                "onComplete", (System.Action)(() => { if (calBack != null) calBack(); })));
            isShowing = show;
        }
        else
        {
            Vector3 to = chatWindow.transform.localPosition + new Vector3(GetWidthSize(), 0, 0);
            iTween.MoveTo(chatWindow, iTween.Hash("position", to, "time", 0.5f * Time.timeScale, "islocal", true,
                "onComplete", (System.Action)(() => { if (calBack != null) calBack(); isShowing = show; })));
        }
    }

    float GetWidthSize(){
        // The background width is scaled by this object's x scale, so the slide distance follows
        // the panel's actual size.
        return this.backGround.width * this.transform.localScale.x;
    }

    public void OnSubmit()
    {
        if(textList != null) {
            // Text that is empty after StripSymbols removes its symbols is not sent at all.
            string text = NGUIText.StripSymbols(input.value);
            if (!string.IsNullOrEmpty(text))
            {
                GameManager.LobbyChat(input.value);
                textList.Add(text);
                input.value = string.Empty;
                input.isSelected = false;
            }
        }
    }
}
