/*
 * Puts quest buttons on a world map and runs the dialog that launches a battle against the chosen
 * quest's opponent. About one second after Start, Update calls RefreshWorld once, which builds
 * QuestEntity objects either from a server reply or from the local QuestSrv store. Each quest is
 * given a random slot from locs and a clone of originButton, whose click goes to EnterBattle.
 * EnterBattle fills the shared GameManager battle settings and turns on showInfo, and OnGUI then
 * draws the info panel with ACCEPT and CANCEL. The blockedByGUI flag keeps further quest buttons
 * from acting while the panel is open.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WorldMap : MonoBehaviour {
    /// <summary>
    /// Template button that AddButton clones under the same parent, so each quest button copies its
    /// setup and parent.
    /// </summary>
    [SerializeField] private GUIButtonImage originButton;

    public	GUISkin						guiSkin;
    public	GUISkin						guiSkin960;

    public	Texture2D					map;
    public	Texture2D[] 				heroIcons;
    public	Texture2D					classOn;
    public	bool						clicked = false;
    public	int							currentHero;
    public	bool						showInfo = false;
    /// <summary>
    /// Indexed by the hero number of a quest, so the order of this array must match the hero
    /// numbers that quests carry.
    /// </summary>
    private	string[]					heroNames = {"", "Boris Skullcrusher", "Amber Rain", "Victor Heartstriker", "Gwenneth Truesight", "Nishaven", "Eladwen Frostmire", "Jericho Spellbane", "Zhanna Mist", "Lance Shadowstalker", "Serena Thoughtripper", "Ter Adun", "Logan Stonebreaker", "Banebow", "Baduruu", "Majiya", "Gravebone", "Darkclaw", "Moonstalker", "Elementalis", "Zaladar" };
    public	bool						isLoading = false;
    private	string						infoText;
    private	float						startupCountdown;
    private List<Vector2>				locs;
    private List<QuestEntity>			quests;
	/// <summary>
	/// Set when the info panel opens and cleared one frame after it closes; while set, EnterBattle
	/// ignores clicks.
	/// </summary>
	private bool						blockedByGUI;
		
	// Constructor
	public WorldMap() {
	}

	// Use this for initialization
	public void Start() {
		// Replaces any icons assigned in the inspector with 21 empty slots, which _RefreshWorld
		// fills by hero number.
		heroIcons = new Texture2D[21];
        quests = new List<QuestEntity>();
        locs = new List<Vector2>();

        Debug.Log("WorldMap Start");
		
		// start the audio
		AudioManager audio = AudioManager.Instance;
		audio.ClearPlayList();
		audio.AddSongToPlayList("Menu2");
		audio.AddSongToPlayList("MenuTheme");
		audio.Play();

        // One-second delay before Update fetches the world.
        startupCountdown = 1f;

		// save this object as a reference for callback functions
        GameManager.screenManagerObject = this.gameObject;
	}

    public void Update()  {
        if (startupCountdown > 0)
        {
            startupCountdown -= Time.deltaTime;
            // This branch runs only on the frame the countdown first reaches zero, so the world
            // loads once per Start.
            if (startupCountdown <= 0)
            {
                RefreshWorld();
                MenuManager.Instance.HideHeader();
                HeaderMenu.ShowHelp(HeaderMenu.HelpID.world);
            }
        }
    }
    
    // reinitializes the vector of the possible location Vectors
    private void ResetLocs()
    {
        locs.Clear();
        locs.Add(new Vector2(413, 203));
        locs.Add(new Vector2(56, -13));
        locs.Add(new Vector2(133, 204));
        locs.Add(new Vector2(-79, 118));
        locs.Add(new Vector2(262, -68));
        locs.Add(new Vector2(358, -154));
        locs.Add(new Vector2(159, -121));
        locs.Add(new Vector2(5, -217));
        locs.Add(new Vector2(-262, -68));
        locs.Add(new Vector2(-408, -154));
        locs.Add(new Vector2(-159, -121));
        locs.Add(new Vector2(-295, 217));
    }


    // Picks a random location from the remaining ones and removes it from the list.
    private Vector3 GetRandomLoc() {
        // Random.Range with int arguments excludes the upper bound, so i is a valid index into the
        // remaining entries.
        int i = Random.Range(0, locs.Count);
        Vector2 v = locs[i];
        // Removing the slot means no two buttons from the same refresh share a position. The
        // Vector2 becomes a Vector3 with z = 0 on return.
        locs.RemoveAt(i);
        return v;
    }

    public void RefreshWorld() {
        if (!GameManager.isOffline)
        {
            StartCoroutine(_RefreshWorld());
        }
        else   // Offline - poll local database to populate
        {
            // Locations must be reset before quests are placed, or the slots used by an earlier
            // refresh would still be missing.
            ResetLocs();
            quests.Clear();
            int i = 0;
            using (QuestSrv srv = new QuestSrv())
            {
                srv.LoadAll<List<QuestEntity>>((List<QuestEntity> questData) =>
                {
                    quests = questData;
                    foreach (var q in questData)
                    {
                        // Offline quests are numbered 1, 2, 3 in load order, and these numbers
                        // replace any stored ids.
                        q.id = ++i;
                        q.pos = GetRandomLoc();
                        AddButton(q);
                    }
                });
            }
        }
    }

    private void AddButton(QuestEntity q)
    {
        var btn = Instantiate(originButton, originButton.transform.parent);
        btn.gameObject.SetActive(true);
        btn.transform.localPosition = q.pos;
        // The icon path is built from the hero number, so hero 3 loads "GUI/hero3".
        btn.Texture = (Texture2D)Resources.Load("GUI/hero" + q.hero.ToString());
        btn.data = q;
        btn.onButtonClick = EnterBattle;
    }

    private void EnterBattle(GameObject obj)
    {
        // Ignores clicks on other quest buttons while the info panel is open.
        if (blockedByGUI)
        {
            return;
        }

        QuestEntity quest = obj.GetComponent<GUIButtonImage>().data as QuestEntity;
        // set up the battle
        if (quest != null) {
            GameManager.qid = quest.id;
            GameManager.mid = 0;
            GameManager.mp.IsObserving = false;
            GameManager.selectedBoss = null;
            // The enemy deck and the quest id are stored before the panel opens, so the Gameplay
            // scene can read them after ACCEPT.
            GameManager.SetEnemyDeck(quest.GetDeck());
            showInfo = true;
            if (GameManager.isOffline) {
                infoText = quest.title + "\n\nOpponent: " + heroNames[quest.hero] + "\nExperience: 0 (offline)\n\n";
            } else {
                infoText = quest.title + "\n\nOpponent: " + heroNames[quest.hero] + "\nBounty: " + quest.gold + "g\nExperience: " + quest.exp + "\n\n";
            }
            infoText += quest.text;
            blockedByGUI = true;
        }
    }

    private IEnumerator _RefreshWorld() {
        HeaderMenu.DisplayServerMessage(true);
        string formData = GameManager.GetFormData();
        // The encrypted form data is URL-escaped because it travels as a query parameter.
        string postUrl = GameManager.url + "/world.php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(formData));
        WWW www = new WWW( postUrl ); 
        yield return www;
        HeaderMenu.DisplayServerMessage(false);
        
        string message;
        if (www.error != null) {
            message = "Error contacting server. Please try again.";
            // On a network error a new request is started straight away through RefreshWorld.
            RefreshWorld();
        } else {
            message = GameManager.aes_decrypt(www.text);
            if (message.StartsWith("OK")) {
                // initialize the list of possible locations
                ResetLocs();
                
                string[] resp = message.Split(new char[] {'\n'});
				
                Debug.Log("*** World OK");
                quests.Clear();
                int numQuests = 0;
                int i = 0;
                int x = 0;
                // If the count does not parse, numQuests stays 0 and no buttons are added.
                if (int.TryParse(resp[1], out i)) {
                    numQuests = i;
                }
                PlayerPrefs.SetString("numQuests", resp[1]);
                
                i = 2;
                for (int j = 0; j < numQuests; j++) {
                    QuestEntity quest = new QuestEntity();
                    // If a numeric field fails to parse, TryParse sets x to 0, so that field
                    // becomes 0.
                    int.TryParse(resp[i++], out x);
                    quest.id = x;
                    quest.pos = GetRandomLoc();

                    // save title and description
                    PlayerPrefs.SetString("questTitles" + j, resp[i]);
                    quest.title = resp[i++];
                    PlayerPrefs.SetString("questText" + j, resp[i]);
                    quest.text = resp[i++];
                    PlayerPrefs.SetString("questHeroes" + j, resp[i]);
                    int.TryParse(resp[i++], out x);
                    quest.hero = x;
                    heroIcons[x] = (Texture2D)(Resources.Load("GUI/hero" + x));
                    
                    // save deck
                    PlayerPrefs.SetString("questDecks" + j, resp[i]);
                    quest.deck = resp[i++];
                    int.TryParse(resp[i++], out x);
                    quest.gold = x;
                    int.TryParse(resp[i++], out x);
                    quest.exp = x;

                    quests.Add(quest);
                    AddButton(quest);
                }
                message = "OK";
            } else {
                Debug.Log("World error: " + message);
                HeaderMenu.ShowMessageOK(message);
            }
            www.Dispose();
        }
    }

    public void OnGUI() {
	    int scale = 1;
		// Screens 960 or more pixels wide use the larger skin and double every size below. For
		// example, at a width of 1024 the loading box is 220 by 50 and sits at x = 804.
		if (Screen.width >= 960) {
			GUI.skin = guiSkin960;
            scale = 2;
		}
		else {
			GUI.skin = guiSkin;
		}
	
	    float scaleX = (float)(Screen.width / 760.0);
	    float scaleY = (float)(Screen.height / 620.0);

        Rect adRect = new Rect(0, 0, Screen.width, Screen.width);
        adRect.y -= (Screen.width - Screen.height) / 2;

        GUIStyle styleHero = new GUIStyle();
        styleHero.hover.background = classOn;
        styleHero.onHover.background = classOn;

        // get percent done loading gameplay scene
        int progress = (int)(Application.GetStreamProgressForLevel("Gameplay")*100);
        string status = "Loading: " + progress + "%";
        
        // "Loading..." status - bottom right
        adRect.x = Screen.width - 110 * scale;
        adRect.y = Screen.height - 25 * scale;
        adRect.width = 110 * scale;
        adRect.height = 25 * scale;
        // The loading box disappears once the Gameplay scene is fully available.
        if (progress < 100) {
            GUI.Button(adRect, status, "button_box");
        }
        
        
        adRect.x = 0;
        adRect.y = 0;
        adRect.width = 55 * scale;
        adRect.height = 53 * scale;
		
		if (showInfo) {
	        // Centres a 400 by 400 panel, or 800 by 800 at scale 2.
	        adRect.x = (Screen.width - 400 * scale) / 2;
            adRect.y = (Screen.height - 400 * scale) / 2;
	        adRect.width = 400 * scale;
	        adRect.height = 400 * scale;

            GUILayout.BeginArea(adRect);

            GUILayout.FlexibleSpace();
            GUILayout.BeginVertical();

            // Show the hero info with start/cancel buttons
            TextAnchor textAnchor = guiSkin.box.alignment;
            guiSkin.box.alignment = TextAnchor.MiddleCenter;
            if (progress < 100) {
                GUILayout.Box(infoText + "\n\nLoading... " + progress + "/100");
            } else {
                GUILayout.Box(infoText);
            }
            guiSkin.box.alignment = textAnchor;
            // Negative space pulls the button row up into the bottom of the info box.
            GUILayout.Space(-25);
            GUILayout.BeginHorizontal();
            GUILayout.FlexibleSpace();

            textAnchor = guiSkin.button.alignment;
            guiSkin.button.alignment = TextAnchor.MiddleCenter;
            // ACCEPT is drawn only once loading has finished, so a battle cannot start before the
            // scene is ready.
            if (progress >= 100 && GUILayout.Button("ACCEPT")) {
                showInfo = false;
                infoText = "";
                // A deck of fewer than 30 cards blocks the battle. In that case the map unblocks
                // only after the message is dismissed, through its callback.
                if (GameManager.GetPlayerDeck().Count >= 30) {
                    GameManager.LoadScene("Gameplay");
                    isLoading = true;
                    EnableEnemyButton();
                }
                else {
                    HeaderMenu.ShowMessageOK("You must have at least 30 cards in the deck to join the battle, please build your deck", () => { EnableEnemyButton();  });
                }
            }

            if (GUILayout.Button("CANCEL")) {
                showInfo = false;
                infoText = "";
                EnableEnemyButton();
            }

            guiSkin.button.alignment = textAnchor;
            GUILayout.FlexibleSpace();
            GUILayout.EndHorizontal();
            GUILayout.EndVertical();

            GUILayout.FlexibleSpace();
            GUILayout.EndArea();
        }
	}
    
	private void EnableEnemyButton()
	{
		StartCoroutine(_EnableEnemyButton());
	}
	
    private IEnumerator _EnableEnemyButton()
    {
        // Waiting for the end of the frame means a button press handled in the same frame as
        // ACCEPT or CANCEL is still blocked.
        yield return new WaitForEndOfFrame();
		blockedByGUI = false;
    }
}
