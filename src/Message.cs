using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Mail screen. Each inbox entry is one string with ";;;"-separated fields: 0 sender, 1 subject, 2
/// content, 3 date, 4 id.
/// </summary>
public class Message : MonoBehaviour
{
    public GUISkin guiSkin;
    public GUISkin guiSkin960;
    private enum State
    {
        Compose,
        ViewInbox,
        ReadContent
    }

    public Texture2D classOn;

    public Texture2D goldTexture;

    /// <summary>
    /// friendList and checkList are parallel; every add or remove must touch both at the same
    /// index.
    /// </summary>
    private List<string> friendList = new List<string>();
    private List<bool> checkList = new List<bool>();
    private bool checkAll = false;
    private bool preCheck = false;
    private State stt = State.Compose;
    private string strAddress = string.Empty;
    private string strSubject = string.Empty;
    private string strContent = string.Empty;
    private int guiScale = 1;
    public Vector2 scrollPosition;
    private static Message _instance = null;

    Message()
    {

    }

    /// <summary>
    /// On first use, finds the GameObject named "Message" and caches its component; go is null if
    /// no such object exists.
    /// </summary>
    public static Message Instance
    {
        get
        {
            if (_instance == null)
            {
                GameObject go = GameObject.Find("Message");
                _instance = go.GetComponent<Message>();
            }

            return _instance;
        }
    }



    void Start()
    {
        // The fetch runs asynchronously, so the inbox shows as empty until the response arrives.
        Instance.StartCoroutine(GetMessages());
        stt = State.ViewInbox;
    }

    void Update()
    {
        // Pushes checkAll to every row only when it changes, so single rows can still be toggled
        // afterwards.
        if (checkAll != preCheck)
        {
            preCheck = checkAll;
            for (int i = 0; i < checkList.Count; i++)
            {
                checkList[i] = checkAll;
            }
        }
    }

    void OnGUI()
    {
        // At 960 px and wider, the larger skin is used and layout offsets are doubled.
        if (Screen.width >= 960)
        {
            GUI.skin = guiSkin960;
            guiScale = 2;
        }
        else
        {
            GUI.skin = guiSkin;
        }

        Rect winArea = new Rect(0, 0, Screen.width, Screen.height);
        
        GUIStyle guiStyle = new GUIStyle();
        guiStyle.hover.background = classOn;
        guiStyle.onHover.background = classOn;
        GUI.Box(winArea, string.Empty); 
        
        if (stt == State.ViewInbox)
        {
            GuiHeader();
        }
        else if (stt == State.Compose)
        {
            GuiCompose();
        }
        else if (stt == State.ReadContent)
        {
            GuiReadContent();
        }
    }

    void GuiCompose()
    {
        GUILayout.BeginArea(new Rect(20 * guiScale, 20 * guiScale, Screen.width - 40 * guiScale, Screen.height - 40 * guiScale));
        GUILayout.BeginVertical();
        if (GUILayout.Button("BACK"))
        {
            stt = State.ViewInbox;
        }
        GUILayout.Label("To");
        strAddress = GUILayout.TextField(strAddress, 100, GUILayout.MaxWidth(300 * guiScale));
        GUILayout.Label("Subject");
        strSubject = GUILayout.TextField(strSubject, 100, GUILayout.MaxWidth(300 * guiScale));
        GUILayout.Label("Message");
        strContent = GUILayout.TextArea(strContent, GUILayout.MaxHeight(300 * guiScale));
        
        TextAnchor oldAlignment = GUI.skin.button.alignment;
        GUI.skin.button.alignment = TextAnchor.MiddleCenter;
        // Addresses are comma-separated; empty parts are dropped and each is trimmed. Every
        // recipient gets its own request, and the 10 gold is deducted per successful send.
        if (GUILayout.Button("SEND - 10  G", "red"))
        {
            Debug.Log("Send");
            Participant person1 = new Participant(GameManager.Instance.player.email);
            person1.identity = GameManager.Instance.player.name;
            
            string[] parti = strAddress.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries);
            Room crud = new Room();

            // The sender must be registered before any recipient, because Room.Send looks both
            // identities up.
            crud.Register(person1);
            foreach (string str in parti)
            {
                Participant person2 = new Participant(str.Trim());
                crud.Register(person2);
                person1.Send(person2.Identity, strSubject, strContent);
            }
        }

        // A zero-size rect marks the position just after the Send button; the offsets move the
        // coin icon back up onto that button.
        Rect rect = GUILayoutUtility.GetRect(0, 0);
        rect.x += 106 * guiScale;
        rect.y -= 30 * guiScale;
        rect.width = 16 * guiScale;
        rect.height = 16 * guiScale;
        GUI.DrawTexture(rect, goldTexture);
        // The skin's button style is shared by every button, so the earlier alignment is restored
        // here.
        GUI.skin.button.alignment = oldAlignment;

        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.EndArea();


    }

    void GuiHeader()
    {
        GUILayout.BeginArea(new Rect(20 * guiScale, 20 * guiScale, Screen.width - 40 * guiScale, Screen.height - 40 * guiScale));
        GUILayout.FlexibleSpace();
        GUILayout.BeginVertical();
        if (GUILayout.Button("Compose"))
        {
            // Compose from the inbox starts empty, whereas Reply prefills these fields.
            strSubject = string.Empty;
            strContent = string.Empty;
            strAddress = string.Empty;
            stt = State.Compose;
        }
        GUILayout.FlexibleSpace();

        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        GUILayout.Label("Message Inbox");
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.FlexibleSpace();

        scrollPosition = GUILayout.BeginScrollView(scrollPosition);
        GUILayout.BeginHorizontal();
        GUILayout.FlexibleSpace();
        if (friendList.Count == 0)
        {
            GUILayout.Label("You have no messages to display.");
        }
        else
        {
            GUILayout.BeginVertical();
            // The select-all toggle sits in the header row, so the rows stay aligned with the
            // "From" label column at the same height.
            checkAll = GUILayout.Toggle(checkAll, string.Empty, GUILayout.Height(22 * guiScale));
            for (int i = 0; i < friendList.Count; i++)
            {
                checkList[i] = GUILayout.Toggle(checkList[i], string.Empty, GUILayout.Height(22 * guiScale));
            }
            GUILayout.EndVertical();

            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.Label("From", GUILayout.Height(22 * guiScale));
            for (int i = 0; i < friendList.Count; i++)
            {
                GUILayout.Label(friendList[i].Split(new string[] { ";;;" }, System.StringSplitOptions.None)[0], GUILayout.Height(22 * guiScale));
            }
            GUILayout.EndVertical();

            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.Label("Subject", GUILayout.Height(22 * guiScale));
            for (int i = 0; i < friendList.Count; i++)
            {
                
                // The whole raw entry goes into strContent; GuiReadContent splits it again.
                if (GUILayout.Button(friendList[i].Split(new string[] { ";;;" }, System.StringSplitOptions.None)[1], new GUIStyle("glow"), GUILayout.Height(22 * guiScale)))
                {
                    stt = State.ReadContent;
                    strContent = friendList[i];
                }
            }
            GUILayout.EndVertical();
            
            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();
            GUILayout.Label("Date", GUILayout.Height(22 * guiScale));
            for (int i = 0; i < friendList.Count; i++)
            {
                GUILayout.Label(friendList[i].Split(new string[] { ";;;" }, System.StringSplitOptions.None)[3], GUILayout.Height(22 * guiScale));
            }
            GUILayout.EndVertical();
        }
        GUILayout.FlexibleSpace();
        GUILayout.EndHorizontal();
        GUILayout.EndScrollView();

        GUILayout.FlexibleSpace();
        if (friendList.Count > 0)
        {
            if (GUILayout.Button("Delete"))
            {
                StartCoroutine(Delete());
            }
        }

        GUILayout.FlexibleSpace();
        GUILayout.EndVertical();
        GUILayout.FlexibleSpace();
        GUILayout.EndArea();
    }

    /// <summary>
    /// Walks from the end and starts one delete per checked row, waiting a frame between them. Each
    /// delete finds its entry by value, because earlier removals shift indices.
    /// </summary>
    IEnumerator Delete()
    {
        for (int i = friendList.Count - 1; i >= 0; i--)
        {
            if (checkList[i])
            {
                Instance.StartCoroutine(DeleteMessage(i));
                yield return 1f;
            }
        }
        yield return 0;
    }

    void GuiReadContent()
    {
        Rect winArea = new Rect(0, 0, Screen.width, Screen.height);
        if (GUI.Button(new Rect(50 * guiScale, 30 * guiScale, 100, 50), new GUIContent("Inbox")))
        {
            stt = State.ViewInbox;
        }
        // Needs at least four ";;;" fields; fewer throws an IndexOutOfRangeException.
        string[] msgContent = strContent.Split(new string[] { ";;;" }, System.StringSplitOptions.None);
        string strMsg = "From: " + msgContent[0] + "\nDate: " + msgContent[3] + "\n\n" + msgContent[2];
        winArea = new Rect(50, 50 + 53 * guiScale, 355 * guiScale, 330 * guiScale);
        GUI.Label(winArea, strMsg);

        if (GUI.Button(new Rect(50 * guiScale, Screen.height - 150 * guiScale + 25 * guiScale, 100, 50), new GUIContent("Reply")))
        {
            // Reply addresses the original sender and quotes the shown text below a separator
            // line.
            strSubject = "Re: " + msgContent[1];
            strAddress = msgContent[0];
            strContent = "\n--------------------------------------\n" + strMsg;
            stt = State.Compose;
        }
    }

    IEnumerator GetMessages()
    {
        string formData = GameManager.GetFormData();
        // Form data is newline-separated key=value pairs, AES-encrypted and URL-escaped into the
        // edata query parameter.
        formData += "action=GetMessages\n";

        string postUrl = GameManager.url + "/message.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
        HeaderMenu.DisplayServerMessage(true);
        WWW www = new WWW(postUrl);
        yield return www;
        HeaderMenu.DisplayServerMessage(false); 
        // The lists are replaced before the error check, so a failed request leaves the inbox
        // empty.
        friendList = new List<string>();
        checkList = new List<bool>();
        if (www.error == null)
        {
            string text = GameManager.aes_decrypt(www.text);
            Debug.Log(text);
            // A reply starting with "NULL", or one without "###", means no messages. Entries are
            // separated by "###".
            if (!text.ToUpper().StartsWith("NULL") && text.IndexOf("###") > -1)
            {
                string[] arr = text.Split(new string[] { "###" }, System.StringSplitOptions.RemoveEmptyEntries);
                foreach (string str in arr)
                {
                    friendList.Add(str);
                    checkList.Add(false);
                }
            }
        }
    }

    IEnumerator DeleteMessage(int index)
    {
        string formData = GameManager.GetFormData();
        // The entry is captured before the request because its index may be stale when the reply
        // arrives.
        string entry = friendList[index];
        string[] arr = entry.Split(new string[] { ";;;" }, StringSplitOptions.None);
        formData += "id=" + arr[4] + "\n";
        formData += "action=Delete\n";

        string postUrl = GameManager.url + "/message.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
        HeaderMenu.DisplayServerMessage(true);
        WWW www = new WWW(postUrl);
        yield return www;
        HeaderMenu.DisplayServerMessage(false); 
        if (www.error == null)
        {
            string text = GameManager.aes_decrypt(www.text);
            // Removal happens only on an "OK" reply, compared case-insensitively, and only if the
            // entry is still present.
            if (text.ToUpper().StartsWith("OK"))
            {
                int current = friendList.IndexOf(entry);
                if (current >= 0)
                {
                    friendList.RemoveAt(current);
                    checkList.RemoveAt(current);
                }
            }
        }
    }
    void OnOK()
    {
        stt = State.ViewInbox;
    }
}

/// <summary>
/// Maps identity to participant. Registering an existing identity replaces the earlier participant.
/// </summary>
class Room
{
    private Dictionary<string, Participant> participants = new Dictionary<string, Participant>();

    public virtual void Register(Participant participant)
    {
        if (!participants.ContainsKey(participant.Identity))
        {
            participants.Add(participant.Identity, participant);
        }
        else
        {
            participants[participant.Identity] = participant;
        }
        participant.Room = this;
    }

    public virtual void Send(string from, string to, string strSubject, string message)
    {
        // Both identities must be registered; the dictionary indexer throws for an unknown key.
        Participant source = participants[from];
        Participant dest = participants[to];

        if (dest != null)
        {
            // An empty subject is sent as "No subject".
            if (strSubject == string.Empty)
                strSubject = "No subject";
            dest.Receive(source, strSubject, message);
        }
    }
}


class Participant
{
    private Room room;
    public string identity;

    public Participant(string identity)
    {
        this.identity = identity;
    }

    public string Identity
    {
        get { return identity; }
    }

    public Room Room
    {
        get { return room; }
        set { room = value; }
    }

    public void Send(string to, string strSubject, string message)
    {
        room.Send(identity, to, strSubject, message);
    }

    /// <summary>
    /// The server request is made on the recipient's side: owner is this identity and sender is the
    /// source.
    /// </summary>
    public virtual void Receive(Participant from, string strSubject, string message)
    {
        Message.Instance.StartCoroutine(Request(from.Identity, strSubject, message));
    }

    IEnumerator Request(string fromStr, string strSubject, string message)
    {
        string formData = GameManager.GetFormData();
        formData += "sender=" + fromStr + "\n";
        formData += "owner=" + identity + "\n";
        formData += "subject=" + strSubject + "\n";
        formData += "content=" + message + "\n";
        formData += "action=SendMessage\n";

        Debug.Log(formData);

        string postUrl = GameManager.url + "/message.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
        HeaderMenu.DisplayServerMessage(true);
        WWW www = new WWW(postUrl);
        yield return www;
        HeaderMenu.DisplayServerMessage(false); 

        if (www.error == null)
        {
            string text = GameManager.aes_decrypt(www.text);
            Debug.Log(text);
            
            if (text.StartsWith("OK"))
            {
                // Gold changes only locally, once for each recipient that the server confirms.
                GameManager.Instance.player.gold -= 10;
                HeaderMenu.ShowMessageOK("Your message has been sent to " + identity  + " for 10g.", null);
            }
            else
            {
                HeaderMenu.ShowMessageOK(text, null);
            }
        }
    }
}
