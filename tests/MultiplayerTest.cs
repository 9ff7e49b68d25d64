// Multiplayer: the lobby, an online match between two players, chat and the friends calls.
// The client under test is the game as the example joins it; the second player is played through the server
// protocol, with the requests the client makes (GameManager.aes_encrypt of the same form lines).
using System.Linq;
using SharpUnit;
using UnityEngine;

public class MultiplayerTest : TestCase
{
	public override void TearDown() { Play.Stop(); }

	/// <summary>The second player: another device, calling the server with the form lines the client sends.</summary>
	class Peer
	{
		static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient();
		readonly string login;
		public Peer(string name)
		{
			login = name;
			Call("link_account", "");
			Call("create", "name=" + name + "\nhero=5\n");
		}
		public string[] Call(string php, string lines)
		{
			string form = "login=" + login + "\nmd=pw\nv=" + GameManager.version + "\ndevice_id=peer-" + login + "\n" + lines;
			string text = http.GetStringAsync(GameManager.url + "/" + php + ".php?edata=" + WWW.EscapeURL(GameManager.aes_encrypt(form))).Result;
			return GameManager.aes_decrypt(text).Split('\n');
		}
		public string[] Ping(int mid) { return Call("lobby", "a=ping\ngame_id=" + mid + "\nchatlines=0\n"); }
	}

	/// <summary>The client online: a new account named Ann (hero Amber Rain) on the world map.</summary>
	static void Online()
	{
		Play.Start("Splash", true);
		Play.Click("btLogin");
		Play.Wait(1);
		Play.Type("ann@x");
		Play.Type("pw");
		Play.Click("Login / Register");
		Play.Wait(3);
		Play.Type("Ann");
		Play.Click("Amber Rain");
		Play.Wait(4);
		Assert.AreEqual("WorldMap", Play.Scene());
		Play.Click("OK");
	}

	static void Lobby()
	{
		Play.Click("btMenu");
		Play.Click("btChallenger");
		Play.Wait(2);
		Assert.AreEqual("Lobby", Play.Scene());
		Play.Click("optUnRated");
		Play.Wait(1);
	}

	/// <summary>Ann creates an unrated game with a password in the lobby: the match waits for the second player.</summary>
	static void Create()
	{
		Online();
		Lobby();
		Play.Click("btBattle");
		Play.Click("input");
		Play.Type("sesame");
		Play.Click("btCreate");
		Play.Wait(2);
		Assert.AreEqual("Gameplay", Play.Scene());
		Assert.True(Play.Shows("Waiting for players..."));
	}

	[Test]
	public void GameCreatedIsListedAndJoinedWithItsPassword()
	{
		Online();
		Peer bo = new Peer("Bo");
		int mid = int.Parse(bo.Call("lobby", "a=create\np=sesame\n")[1]);
		Lobby();
		Assert.True(Play.Shows("WAITING(PW)"));
		Assert.True(Play.Shows("BO"));
		Play.Click("btViewGame");
		Play.Click("input");
		Play.Type("sesame");
		Play.Click("btCreate");
		Play.Wait(8);
		Assert.AreEqual("Gameplay", Play.Scene());
		Assert.AreEqual(mid, GameManager.mid);
		Assert.AreEqual("playing", bo.Ping(mid)[1]);
		// Both boards are dealt from the server's decks: Ann's hero on her side, Bo's on the other.
		Assert.AreEqual(2, GameModel.GetFirstHero().cardNumber);
		Assert.AreEqual(5, GameModel.GetSecondHero().cardNumber);
	}

	[Test]
	public void LobbyListsEveryGame()
	{
		Online();
		string[] names = { "Bo", "Cy", "Di", "Ed", "Fa" };
		int first = 0;
		Peer bo = null;
		foreach (string name in names)
		{
			Peer peer = new Peer(name);
			int mid = int.Parse(peer.Call("lobby", "a=create\np=\n")[1]);
			if (first == 0) { first = mid; bo = peer; }
		}
		Lobby();
		foreach (string name in names)
			Assert.True(Play.Shows(name.ToUpper()) == (name != "Bo"), name);
		// A search is repeated by the timed refresh; btRefresh lists every game again.
		Play.Click("btSearch");
		Play.Click("input");
		Play.Type("Cy");
		Play.Click("btSearch");
		Play.Wait(31);
		Assert.True(Play.Shows("CY") && !Play.Shows("DI"));
		Play.Click("btRefresh");
		Play.Wait(1);
		// The four slots show the newest games; two drags up the list bring the oldest, joined with its own button.
		Assert.True(Host.Drag("ItemMatch#4", "ItemMatch"));
		Assert.True(Host.Drag("ItemMatch#4", "ItemMatch"));
		// The first slot has gone to the end of the list, below the others, and shows it.
		var screen = Play.Screen();
		Assert.AreEqual("BO", screen[screen.IndexOf("[btViewGame]") - 3]);
		Play.Click("btViewGame");
		Play.Wait(8);
		Assert.AreEqual("Gameplay", Play.Scene());
		Assert.AreEqual(first, GameManager.mid);
		Assert.AreEqual("playing", bo.Ping(first)[1]);
	}

	[Test]
	public void RunningGameIsWatched()
	{
		Online();
		Peer bo = new Peer("Bo"), cy = new Peer("Cy");
		int mid = int.Parse(bo.Call("lobby", "a=create\np=\n")[1]);
		cy.Call("lobby", "a=join\ngame_id=" + mid + "\np=\n");
		cy.Call("lobby", "a=cmd\ngame_id=" + mid + "\ncmd=S0ET\ndata=" + GameManager.Md5Sum("shadowera" + mid + "S0ET") + "\n");
		Lobby();
		Assert.True(Play.Shows("PLAYING"));
		Play.Click("btViewGame");
		Play.Wait(12);
		Assert.True(GameManager.mp.IsObserving);
		Assert.True(Gameplay.Instance.controllers[0] is ReplayController);
		// Cy (the other side, first in game 1) sacrificed a card and ended the turn: now Bo's turn.
		Assert.AreEqual(0, GameModel.CurSide());
		Assert.AreEqual(1, GameModel.EnemyResourcesCount());
		// Back on the map, a quest is the player's own match.
		Play.Click("btMenu");
		Play.Click("btWorld");
		Play.Wait(3);
		Play.Click("originButton(Clone)");
		Play.Click("ACCEPT");
		Play.Wait(4);
		Assert.AreEqual("Gameplay", Play.Scene());
		Assert.False(GameManager.mp.IsObserving);
	}

	[Test]
	public void RecordedMovesReachTheOtherSideAndAreReplayed()
	{
		Create();
		Peer bo = new Peer("Bo");
		string[] list = bo.Call("lobby", "a=list\ntype=0\n");
		int mid = int.Parse(list[2]);
		Assert.AreEqual("joined", bo.Call("lobby", "a=join\ngame_id=" + mid + "\np=sesame\n")[1]);
		// Game 1: the second player moves first. Bo sacrifices his first card and ends the turn.
		Assert.AreEqual("OK", bo.Call("lobby", "a=cmd\ngame_id=" + mid + "\ncmd=S0ET\ndata=" + GameManager.Md5Sum("shadowera" + mid + "S0ET") + "\n")[0]);
		for (int i = 0; i < 40 && !Play.Shows("SKIP"); i++)
			Play.Click(Play.Shows("OK") ? "OK" : "Playmat");
		Assert.AreEqual(1, GameModel.EnemyResourcesCount());
		Play.Click("SKIP");
		Play.Click("OK");
		Play.Wait(2);
		Play.Click("END TURN");
		Assert.AreEqual("S0ETS-ET", bo.Ping(mid)[7]);
	}

	[Test]
	public void CancelledAbilityRefundsWhatWasPaidOnBothControllers()
	{
		GameController[] controllers = { new PlayerController(), new ReplayController() };
		foreach (GameController c in controllers)
		{
			GameModel.model = new GameModel();
			GameModel.SetHero(new WarriorCard(5, 0));
			for (int i = 0; i < 6; i++) GameModel.AddResource(new WarriorCard(26, 0));
			WarriorCard ally = new WarriorCard(45, 0);
			GameModel.AddAlly(ally);
			GameModel.UpdateAvailableMana();
			GameModel.Cast(ally);
			Assert.AreEqual(6 - ally.AbilityCost(), GameModel.availableMana);
			if (c is PlayerController) c.CancelTargeting();
			else
			{
				GameManager.mp.History = "T-";
				GameManager.mp.TurnIndex = 0;
				c.Update(0.1f);
			}
			GameModel.UpdateAvailableMana();
			Assert.True(GameModel.availableMana == 6, c.GetType().Name + " refunds " + GameModel.availableMana);
		}
	}

	[Test]
	public void ChatLinesReachTheOtherSide()
	{
		Create();
		Peer bo = new Peer("Bo");
		int mid = GameManager.mid;
		bo.Call("lobby", "a=chat\ngame_id=" + mid + "\nchattext=Bo: hello\n");
		Play.Wait(6);
		Assert.True(Play.Shows("Bo: hello"));
		// The window enabled a second time still has one handler a button.
		GameObject chat = GameObject.Find("Chat");
		chat.SetActive(false);
		chat.SetActive(true);
		Assert.AreEqual(1, GameObject.Find("btOpenChat").GetComponent<GUIButton>().onClick.GetInvocationList().Length);
		Play.Click("btOpenChat");
		Play.Click("input");
		Play.Type("hi");
		Play.Click("btSend");
		string[] ping = bo.Ping(mid);
		Assert.AreEqual("2", ping[9]);
		Assert.AreEqual("Ann: hi", ping[11]);
	}

	[Test]
	public void FriendRequestAccepted()
	{
		Online();
		Peer bo = new Peer("Bo");
		GameManager.AddFriend("", "Bo");
		Play.Wait(1);
		Assert.AreEqual("OK", bo.Call("friend", "a=accept\nfriend_name=Ann\n")[0]);
		GameManager.RemoveFriend("", "Bo");
		Play.Wait(1);
		Assert.False(Play.Shows("is not your friend"));
		Assert.AreEqual("Ann is not your friend.", bo.Call("friend", "a=remove\nfriend_name=Ann\n")[0].Trim());
	}
}
