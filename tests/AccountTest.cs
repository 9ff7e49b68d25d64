// The online account: register and log in, create the
// player, an online quest played to a result reported to the server, the deck saved online.
using System.Collections.Generic;
using SharpUnit;
using UnityEngine;

public class AccountTest : TestCase
{
	public override void TearDown() { Play.Stop(); }

	[Test]
	public void WrongPasswordIsRefused()
	{
		Play.Start("Splash", true);
		Play.Login("tester@example.com", "secret");
		Assert.AreEqual("Choose", Play.Scene());
		// Start again (a new run, the server still up) and log in with another password.
		Scenes.Start("Splash");
		Host.Run(1);
		Play.Login("tester@example.com", "wrong");
		Assert.AreEqual("Login", Play.Scene());
		Assert.True(Play.Shows("Wrong password for tester@example.com."));
	}

	[Test]
	public void OnlineQuestVictoryIsReported()
	{
		Play.Start("Splash", true);
		Play.Login("tester@example.com", "secret");
		Play.Type("Tester");
		Play.Click("Amber Rain");
		Play.Wait(4);
		Assert.AreEqual("WorldMap", Play.Scene());
		// The session is refreshed every 5 minutes (login.php) with the account's login: the name created comes back.
		GameManager.Instance.lastLogin = System.DateTime.Now.AddMinutes(-6);
		Play.Wait(1);
		Assert.AreEqual("Tester", GameManager.Instance.player.name);
		Assert.AreEqual("tester@example.com", GameManager.Instance.player.email);
		Play.Click("OK");
		Play.Click("originButton(Clone)");
		Assert.True(Play.Shows("Bounty: 50g"));
		Play.Click("ACCEPT");
		Play.Wait(4);
		Assert.AreEqual("Gameplay", Play.Scene());
		// The player's win, as the game's test mode "Win" button gives it.
		GameModel.GameStateActivate(GameModel.GameStateType.victory);
		Play.Wait(4);
		Assert.AreEqual("Victory", Play.Scene());
		UserEntity p = GameManager.Instance.player;
		Assert.AreEqual(570, p.gold);
		Assert.AreEqual("570", GameObject.Find("lblCoin").GetComponent<UILabel>().text);
		Assert.AreEqual(50, p.exp);
		Assert.True(Play.Shows("Victory! Bounty: 50 gold, 50 experience."));
	}

	[Test]
	public void RefusedDeckSaveShowsOnlyTheServerMessage()
	{
		Play.Start("Splash", true);
		Play.Login("tester@example.com", "secret");
		bool saved = false;
		GameManager.SetPlayerDeck(new List<int> { 1, 200, 200 }, () => saved = true);
		Play.Wait(2);
		Assert.True(Play.Shows("Your deck holds cards you do not own."));
		Assert.False(saved);
	}
}
