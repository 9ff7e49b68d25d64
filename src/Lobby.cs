/*
 * Runs the multiplayer lobby list. The rated option decides both the filter sent to LobbyList and
 * what Battle does. RefreshList handles each reply and resets the table. Table items show the
 * games in reverse order, and their button IDs index that order. The list reloads on Refresh,
 * Search, mode changes and every 30 seconds of scaled time.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lobby : MonoBehaviour
{
	public GUISkin guiSkin;
	public GUISkin guiSkin960;
	public Texture2D frameTexture;

	private enum ChalengeType
	{
		unrated = 0, rated = 1
	}
	/// <summary>
	/// The mode is read from optRated alone: rated when it is on, unrated otherwise.
	/// </summary>
	private ChalengeType ChalengeMode
	{
		get{ return (optRated.Value) ? ChalengeType.rated : ChalengeType.unrated;}
	}

	[SerializeField]
	TableCard lstMatch;
	[SerializeField]
	GameObject itemMatch;
	[SerializeField]
	OptionControl optRated;
	[SerializeField]
	OptionControl optUnRated;
	[SerializeField]
	private GUIButton btRefresh;
	[SerializeField]
	private GUIButton btSearch;
	[SerializeField]
	private GUIButton btBattle;

	const float REFRESH_TIME = 30f;
	private float refreshCountdown = REFRESH_TIME;
	const float REFRESH_FRIEND_TIME = 30f;

	string pw = string.Empty;
	bool showSearchBox;
	string searchString = string.Empty;
	Vector2 listFriendScrollPosition;

	void Start ()
	{
		AudioManager audioManager = AudioManager.Instance;
		audioManager.ClearPlayList();
		audioManager.AddSongToPlayList("Menu2");
		audioManager.AddSongToPlayList("MenuTheme");
		audioManager.Play();
		GameManager.screenManagerObject = this.gameObject;
		optRated.UpdateState(true);
		lstMatch.onInitializeItem = OnInitListItem;
		RequestList(string.Empty);
	}

	void OnEnable()
	{
		btRefresh.onClick = () => {
			RequestList(string.Empty);
		};

		btSearch.onClick = () => {
			searchString = string.Empty;
			PopupSearch.Show(MenuManager.Instance.transform, (string input)=>{
				this.RequestList(input);
			});
		};

		btBattle.onClick = JoinBattle;
		optRated.OnClick = (sender, e) => {
			this.RequestList(string.Empty);
		};
		optUnRated.OnClick = (sender, e) => {
			this.RequestList(string.Empty);
		};
	}

	void OnInitListItem(GameObject go, int wrapIndex, int realIndex)
	{
		Debug.Log("Init Deck " + go.name + " -> " + wrapIndex + " -> " + realIndex + " --->  count " + GameManager.mpGames.Count);
		// Entries are mapped in reverse. With 5 games, realIndex 0 shows mpGames[4], and buttonID
		// holds 4 so a join request names that entry. This reads GameManager.mpGames, not the list
		// passed to RefreshList.
		if (realIndex >= 0 && realIndex < GameManager.mpGames.Count)
		{
			var item = go.GetComponent<ItemMatch>();
			item.btViewGame.onButtonClick = OnSelectedMatch;
			item.btViewGame.buttonID = GameManager.mpGames.Count - 1 - realIndex;
			item.SetData(GameManager.mpGames[GameManager.mpGames.Count - 1 - realIndex]);
		}
	}

	void RequestList(string name)
	{
		// Stores the query so the timed refresh repeats the same search.
		searchString = name;
		GameManager.LobbyList(name, ChalengeMode == ChalengeType.rated ? "1" : "0", RefreshList);
	}

	void JoinBattle()
	{
		// A rated battle joins a quick game at once. An unrated battle first asks for a password
		// and creates a game with it.
		if (ChalengeMode == ChalengeType.rated)
		{
			GameManager.LobbyQuickGame();
		}
		else
		{
			pw = string.Empty;
			PopupCreateGame.Show(MenuManager.Instance.transform, (string input)=>{
				pw = input;
				GameManager.LobbyCreateGame(pw);
			});
		}
	}

	public void Update()
	{
		if (!showSearchBox)
		{
			// Time.deltaTime is scaled by the game speed option, so at speed 2 the list reloads
			// every 15 real seconds. Manual reloads do not reset this countdown.
			refreshCountdown -= Time.deltaTime;
			if (refreshCountdown <= 0)
			{
				refreshCountdown = REFRESH_TIME;
				RequestList(searchString);
			}
		}
	}

	void RefreshList(List<MPGameInfo> datas)
	{
		Debug.LogError("count match " + datas.Count);
		lstMatch.minIndex = 0;
		// An empty reply gives maxIndex -1 and no item is filled by hand. Otherwise the first item
		// gets the last entry, just as OnInitListItem would for realIndex 0.
		lstMatch.maxIndex = datas.Count - 1;
		lstMatch.Clear();
		if (datas.Count > 0)
		{
			var i = lstMatch[0].GetComponent<ItemMatch>();
			i.btViewGame.onButtonClick = OnSelectedMatch;
			i.btViewGame.buttonID = datas.Count - 1;
			i.SetData(datas[datas.Count - 1]);
		}
		// Moves the view by itemSize * (1 - Count). With 4 games and an itemSize of 100, that is
		// -300 on y.
		lstMatch.ScrollView.MoveRelative(new Vector3(0, lstMatch.itemSize * (1 - datas.Count), 0));
	}

	void OnSelectedMatch(GameObject sender)
	{
		var selectedButton = sender.GetComponent<GUIButtonImage>();
		var match = selectedButton.data as MPGameInfo;
		// A password is asked for only when a game is protected and still waiting. Any other game
		// is joined with an empty password.
		if (match.needPw == "1" && match.state == "waiting")
		{
			pw = string.Empty;
			PopupJoinGame.Show(MenuManager.Instance.transform, (string input)=>{
				pw = input;
				GameManager.LobbyJoinGame(selectedButton.buttonID, pw);
			});
		}
		else
		{
			GameManager.LobbyJoinGame(selectedButton.buttonID, string.Empty);
		}
	}

	public void OnGUI()
	{
	}
}
