// Menus and side screens: options and sound, status, account, news, mail and
// the tower event's award, through the header menu and the example's scenes.
using SharpUnit;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuTest : TestCase
{
	public override void TearDown() { Play.Stop(); }

	/// <summary>Logs in online (the first call starts the server); a new player takes that name and hero.</summary>
	static void Login(string email, string name = null, string hero = "Amber Rain")
	{
		if (Play.server == null) Play.Start("Splash", true);
		else { Scenes.Start("Splash"); Play.Wait(1); }
		Play.Login(email, "secret");
		if (name == null) return;
		Play.Type(name);
		Play.Click(hero);
		Play.Wait(3);
		Assert.AreEqual("WorldMap", Play.Scene());
		Play.Click("OK");
	}

	static void Open(string button)
	{
		Play.Click("btMenu");
		Play.Click(button);
	}

	static void Key(string slider, KeyCode key)
	{
		Play.Click(slider);
		Host.Key(key);
		Play.Wait(0.5f);
	}

	static float Music() { return GameObject.Find("AudioManager").GetComponent<AudioSource>().volume; }

	[Test]
	public void OptionsChangeTheMusicVolume()
	{
		Play.NewPlayerOffline("Nishaven");
		Play.Click("OK");
		Open("btSetting");
		Assert.AreEqual(1f, Music());
		Key("barBgmVolumeObject", KeyCode.LeftArrow);
		Assert.AreEqual(0.87f, Music());
		Play.Click("switchBGM");
		Assert.True(Play.Shows("[x] Music off"));
		Assert.AreEqual(0f, Music());
	}

	[Test]
	public void OptionsKeepTheSoundVolume()
	{
		Play.NewPlayerOffline("Nishaven");
		Play.Click("OK");
		Open("btSetting");
		Key("barBgmVolumeObject", KeyCode.LeftArrow);
		Key("barSeVolumeObject", KeyCode.LeftArrow);
		Key("sliderSpeed", KeyCode.LeftArrow);
		Key("sliderSpeed", KeyCode.LeftArrow);
		Play.Click("switchBGM");
		Assert.AreEqual(0.5f, GameManager.Instance.gameSpeed);
		Play.Click("btClose");
		Open("btSetting");
		Assert.AreEqual(87, SaveGameSetting.ValueSE);
		// Reopened, the speed and the switches stand as saved, and change nothing.
		Assert.AreEqual(0.5f, PlayerPrefs.GetFloat("speed"));
		Assert.True(Play.Shows("[x] Music off"));
		Play.Click("switchBGM");
		Assert.True(SaveGameSetting.EnableBGM);
	}

	[Test]
	public void StatusReopens()
	{
		Login("zed@mail.test", "Zed", "Zaladar");
		Open("btStatus");
		Assert.True(Play.Shows("Gold: 520 Crystals: 90"));
		Assert.AreEqual("hero20", GameObject.Find("UserStatus").transform.Find("avatar").GetComponent<UITexture>().mainTexture.name);
		Play.Click("btClose");
		Assert.False(Play.Shows("Gold: 520"));
		Play.Click("btStatus");
		Assert.True(Play.Shows("Gold: 520 Crystals: 90"));
	}

	[Test]
	public void AccountEmailUpdatedOnServer()
	{
		Login("old@mail.test", "Ann");
		Open("btSetting");
		Play.Click("btSaveAcc");
		Play.Click("email");
		Play.Type("new#2@mail.test");
		Play.Click("password");
		Play.Type("secret2");
		Play.Click("btSubmit");
		Play.Wait(1);
		Assert.True(Play.Shows("Your accout has been updated"));
		Login("new#2@mail.test");
		Assert.True(Play.Shows("Wrong password for new#2@mail.test."));
	}

	[Test]
	public void NewsItemShown()
	{
		Play.Start("News", true);
		Play.Wait(1);
		Assert.True(Play.Shows("Tower of Shadows"));
	}

	[Test]
	public void MailCostsTenGoldAndReachesTheOtherPlayer()
	{
		Login("bob@mail.test");
		Login("amy@mail.test", "Amy");
		SceneManager.LoadScene("Message");
		Play.Wait(1);
		Play.Click("Compose");
		Play.Type("bob@mail.test");
		Play.Type("Hello");
		Play.Type("A duel tonight?");
		Play.Click("SEND - 10  G");
		Play.Wait(1);
		Assert.True(Play.Shows("Your message has been sent to bob@mail.test for 10g."));
		Assert.AreEqual(510, GameManager.Instance.player.gold);
		Login("bob@mail.test");
		SceneManager.LoadScene("Message");
		Play.Wait(1);
		Play.Click("Hello");
		Assert.True(Play.Shows("From: Amy"));
	}

	static int Bosses() { return GameObject.Find("table").transform.childCount; }

	[Test]
	public void BossBeatenGivesItsAwardOnceAndOpensTheNext()
	{
		Login("cy@mail.test", "Cy");
		Play.Click("btEnter");
		Play.Wait(2);
		Play.Click("btViewGame");
		Play.Wait(1);
		int gold = GameManager.gotAward.gold, have = GameManager.Instance.player.crystals;
		Assert.True(Play.Shows(gold.ToString()));
		Play.Click("btAttack");
		Play.Wait(2);
		Assert.AreEqual("Gameplay", Play.Scene());
		// The match is won: its result scene claims the award, then the reward screen opens.
		GameModel.GameStateActivate(GameModel.GameStateType.victory);
		Play.Wait(6);
		Assert.AreEqual(have + GameManager.gotAward.gem, GameManager.Instance.player.crystals);
		// The merchant's crystals (PlayerPrefs, written again by the login refresh).
		Assert.AreEqual(have + GameManager.gotAward.gem, GameManager.GetPlayerShadowCrystals());
		Assert.AreEqual("EventReward", Play.Scene());
		// The chest: a tap opens it and its gold flies to the header, the next shows the gems, then
		// its card; the next ones go back to the world.
		Play.Tap("EventReward");
		Play.Wait(1);
		Assert.AreEqual(0, Play.Tappable("woc").Count);
		Play.Tap("EventReward");
		Play.Wait(1);
		Play.Tap("EventReward");
		Play.Wait(1);
		Assert.True(Play.Tappable("woc").Count > 0);
		Play.Tap("EventReward");
		Play.Tap("EventReward");
		Play.Wait(2);
		Assert.AreEqual("WorldMap", Play.Scene());
		// The chest's gold brought the header to the account's.
		Assert.AreEqual(GameManager.Instance.player.gold.ToString(), GameObject.Find("lblCoin").GetComponent<UILabel>().text);
		SceneManager.LoadScene("Victory");
		Play.Wait(2);
		Assert.True(Play.Shows("You have claimed this award already."));
		// Boss 1 is defeated; boss 2 opens its match.
		Play.Click("btWorld");
		Play.Wait(3);
		// A quest of the map is not the boss's match.
		Play.Click("originButton(Clone)");
		Assert.Null(GameManager.selectedBoss);
		Play.Click("CANCEL");
		Play.Click("btOpen");
		Play.Wait(2);
		Assert.True(Play.Shows("Defeated"));
		Play.Click("btViewGame#2");
		Play.Wait(1);
		Play.Click("btAttack");
		Play.Wait(2);
		Assert.AreEqual("Gameplay", Play.Scene());
		Assert.AreEqual(0, Host.errors.Count);
	}

	[Test]
	public void BossesShowOncePerPress()
	{
		Login("di@mail.test", "Di");
		Play.Click("btOpen");
		Play.Wait(2);
		int bosses = Bosses();
		Assert.True(bosses > 1);
		Play.Click("btOpen");
		Play.Wait(2);
		Assert.AreEqual(0, Bosses());
		Play.Click("btOpen");
		Play.Wait(2);
		Assert.AreEqual(bosses, Bosses());
	}
}
