// The match screen: camera views, graveyard browser, phase banner,
// test-mode overlay, the AI opponent, and the rule and AI slips mended on their paths.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SharpUnit;
using UnityEngine;

public class MatchScreenTest : TestCase
{
	public override void TearDown() { Play.Stop(); }

	/// <summary>The player passes (SKIP, END TURN; a tap on the table when the AI shows a card) until the test's
	/// moment comes; or plays as in StartTest: a lit card is tapped and its first action taken.</summary>
	static void PassUntil(Func<bool> moment, bool play = false)
	{
		string[] actions = { "SACRIFICE", "TARGET", "CAST", "ATTACK", "ABILITY", "DONE" };
		for (int i = 0, taps = 0; i < 4000 && !moment(); i++)
		{
			Assert.AreEqual("Gameplay", Play.Scene());
			var screen = Play.Screen();
			if (moment()) break;
			string button = screen.Contains("OK") ? "OK" : play ? actions.FirstOrDefault(screen.Contains) : null;
			var lit = play && button == null && taps < 3 ? Play.Tappable("highlight") : new List<string>();
			if (lit.Count > 0) { Play.Tap(lit[i % lit.Count]); taps++; continue; }
			button = button ?? new[] { "SKIP", "END TURN", "DONE", "CANCEL" }.FirstOrDefault(screen.Contains);
			taps = button != null && actions.Contains(button) ? taps : 0;
			if (button != null) Play.Click(button); else if (!Host.Tap("Playmat")) Play.Wait(0.5f);
		}
		Assert.True(moment(), "the moment never came");
	}

	static bool MyTurn(GameModel.GameStateType state)
	{
		return GameModel.CurSide() == 0 && GameModel.CurGameState() == state && !Gameplay.Instance.blockedInput && Gameplay.Instance.blockedInputCountdown <= 0;
	}

	/// <summary>A match against the AI, opened from the start's first scene with the enemy deck given, if any.</summary>
	static void Match(string enemyDeck = null)
	{
		Play.Start("Splash");
		if (enemyDeck != null) GameManager.SetEnemyDeck(enemyDeck);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Gameplay");
		Play.Wait(3);
		Assert.True(Gameplay.Instance.controllers[1] is AIController);
	}

	static void MyAction() { Match(); PassUntil(() => MyTurn(GameModel.GameStateType.action)); }

	[Test]
	public void KeysWheelAndButtonMoveTheCamera()
	{
		MyAction();
		Host.Key(KeyCode.Alpha1);
		Play.Wait(1);
		Assert.AreEqual(CameraControl.CameraPosition.Hand, CameraControl.curPosition);
		Assert.AreEqual(new Vector3(-32, 120, 34), Camera.main.transform.position);
		Host.Wheel(1);
		Play.Wait(1);
		Assert.AreEqual(CameraControl.CameraPosition.Player, CameraControl.curPosition);
		Play.Click("CAMERA");
		Play.Wait(1);
		Assert.AreEqual(new Vector3(-35, 330, 11), Camera.main.transform.position);
	}

	[Test]
	public void GraveyardBrowserPagesAndCloses()
	{
		MyAction();
		for (int side = 0; side < 2; side++)
			for (int i = 0; i < 5; i++)
			{
				WarriorCard c = side == 0 ? GameModel.GetDeck(0) : GameModel.GetEnemyDeck(0);
				GameModel.RemoveDeck(c);
				GameModel.AddGraveyard(c);
			}
		foreach (string pile in new[] { "GraveyardDisplay", "EnemyGraveyardDisplay" })
		{
			WarriorCard oldest = pile == "GraveyardDisplay" ? GameModel.GetGraveyard(0) : GameModel.GetEnemyGraveyard(0);
			Play.Click(pile);
			Assert.AreEqual(4, GraveyardListDisplay.displayCard.Count);
			Assert.False(GraveyardListDisplay.displayCard.Contains(oldest));
			Play.Click("NEXT");
			Play.Wait(1);
			Assert.True(GraveyardListDisplay.displayCard.Contains(oldest));
			Play.Click("PREVIOUS");
			Play.Wait(1);
			Assert.False(GraveyardListDisplay.displayCard.Contains(oldest));
			Play.Click("CLOSE");
			Assert.False(Play.Shows("CLOSE"));
			Assert.AreEqual(5, pile == "GraveyardDisplay" ? GameModel.GraveyardCount() : GameModel.EnemyGraveyardCount());
		}
	}

	[Test]
	public void BannerShowsThePhase()
	{
		Match();
		PassUntil(() => MyTurn(GameModel.GameStateType.sacrifice));
		Play.Wait(1);
		GameObject stage = GameObject.Find("Stage");
		Assert.AreEqual("playerSacrifice", stage.GetComponent<GUITexture>().texture.name);
		Assert.AreEqual(0.98f, stage.transform.position.y);
		Play.Click("SKIP");
		Assert.AreEqual("playerAction", stage.GetComponent<GUITexture>().texture.name);
		Play.Wait(4);
		Assert.AreEqual(1.16f, stage.transform.position.y);
	}

	[Test]
	public void WinFromTheOverlayEndsTheMatchAsAVictory()
	{
		MyAction();
		Play.Click("Show Test Mode");
		Play.Click(">> Change Speed");
		Play.Click("x2");
		Assert.AreEqual(2f, Time.timeScale);
		Play.Click("Reset");
		Play.Click("Win");
		Play.Wait(5);
		Assert.AreEqual("Victory", Play.Scene());
	}

	/// <summary>The AI with the slips' cards (hero 9, allies 37 and 50, curse 67, sunder 148) beats a passing player, going easy or not.</summary>
	[Test]
	public void AIMatchRunsToItsEnd()
	{
		foreach (int level in new[] { 1, 10 })
		{
			Match("9," + string.Join(",", Enumerable.Repeat("37,50,67,148,30,31,32,103", 4)));
			GameManager.Instance.player.level = level;
			// Short matches: both heroes start low.
			GameModel.GetHero().curHealth = GameModel.GetEnemyHero().curHealth = 4;
			PassUntil(() => Play.Scene() != "Gameplay", true);
			Assert.AreEqual(0, Host.errors.Count);
		}
	}

	/// <summary>Hero 7 on both sides lives through the first turns: its health comes from the card data that Loading reads.</summary>
	[Test]
	public void HeroSevenPlaysPastItsFirstTurn()
	{
		Play.NewPlayerOffline("Jericho Spellbane");
		// The deck builder's SAVE: the whole library, the hero first.
		GameManager.SetPlayerDeck(GameManager.GetPlayerLibrary(), null);
		GameManager.SetEnemyDeck(7);
		UnityEngine.SceneManagement.SceneManager.LoadScene("Gameplay");
		Play.Wait(3);
		Assert.AreEqual(26, GameModel.GetHero().curHealth);
		Assert.AreEqual(26, GameModel.GetEnemyHero().curHealth);
		PassUntil(() => GameModel.turnCounter >= 3);
		Assert.AreEqual("Gameplay", Play.Scene());
	}

	static int Effects() { return Host.Objects().Count(o => o.name == "Activated(Clone)" || o.name.StartsWith("Attack") || o.name.StartsWith("Retaliate")); }

	/// <summary>The wave of a card put to use and the attacks remove themselves.</summary>
	[Test]
	public void EffectsRemoveThemselves()
	{
		Match();
		int seen = 0;
		PassUntil(() => (seen = Math.Max(seen, Effects())) > 0 && GameModel.turnCounter >= 4 && MyTurn(GameModel.GameStateType.action), true);
		Play.Wait(3);
		Assert.AreEqual(0, Effects());
	}

	[Test]
	public void BasicCardShowsItsArt()
	{
		Play.Start("Gameplay");
		GameObject o = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("BasicCard"));
		o.GetComponent<BasicCard>().SetCard(37);
		Assert.AreEqual("Card 37", o.name);
	}

	static WarriorCard Put(int number, int side)
	{
		WarriorCard c = new WarriorCard(number, side);
		if (c.cardType == CardTypeEnum.Hero) GameModel.SetHero(c); else if (c.cardType == CardTypeEnum.Ally) GameModel.AddAlly(c); else GameModel.AddItem(c);
		c.SetExhausted(false);
		return c;
	}

	[Test]
	public void ItemBrokenBelowZeroIsDestroyed()
	{
		GameModel.model = new GameModel();
		WarriorCard weapon = Put(184, 1);
		weapon.durability = 1;
		WarriorCard sunder = new WarriorCard(148, 0);
		sunder.SetTarget(weapon);
		sunder.OnCast();
		Assert.False(GameModel.ItemsContains(weapon));
	}

	[Test]
	public void AIAimsCard37AbilityAtAnAlly()
	{
		GameModel.model = new GameModel();
		GameModel.SetCurSide(1);
		Put(1, 0);
		WarriorCard ally = Put(30, 0);
		Put(8, 1).SetShadowEnergy(2);
		WarriorCard c37 = Put(37, 1);
		GameModel.Cast(c37);
		Assert.True(c37.AI_PickBestTarget() == ally);
	}

	[Test]
	public void AICurseScoresWhenNoAllyAttacks()
	{
		GameModel.model = new GameModel();
		Put(30, 1).attack = 0;
		WarriorCard curse = new WarriorCard(67, 0);
		GameModel.AddHand(curse);
		Assert.AreEqual(0f, curse.AI_ActionScore());
	}

	[Test]
	public void BlessingLeavesAWoundedAllyAlive()
	{
		GameModel.model = new GameModel();
		WarriorCard ally = Put(49, 0), bless = new WarriorCard(120, 0);
		bless.SetTarget(ally);
		bless.OnCast();
		ally.Damage(4);
		ally.RemoveAttachCards();
		// 3 of 7 keeps its 3 within the 4 left, then the blessing's parting +1.
		Assert.AreEqual(4, ally.curHealth);
	}

	[Test]
	public void CurseItemLiftedOnItsOwnersTurn()
	{
		GameModel.model = new GameModel();
		WarriorCard enemy = Put(30, 1), curse = new WarriorCard(100, 0);
		GameModel.AddHand(curse);
		GameModel.Cast(curse);
		Assert.AreEqual(2, enemy.attack);
		curse.Damage(99);
		Assert.AreEqual(3, enemy.attack);
	}

	[Test]
	public void Card37AbilityOfferedOnShadowEnergy()
	{
		GameModel.model = new GameModel();
		Put(1, 0).SetShadowEnergy(1);
		WarriorCard c37 = Put(37, 0);
		// Hidden in stealth, the enemy ally is no attack target: 37 can only be offered for its ability.
		Put(30, 1).stealthCountdown = 1;
		GameModel.GameStateActivate(GameModel.GameStateType.action);
		Assert.True(GameModel.highlightedCards.Contains(c37));
	}

	[Test]
	public void TestModeFillsTheHandOnTheAITurn()
	{
		Match();
		PassUntil(() => GameModel.CurSide() == 1 && GameModel.CurGameState() == GameModel.GameStateType.action);
		Play.Click("Enable Test Mode");
		Play.Click("Warrior");
		Play.Click("Valiant Defender");
		// The AI's hand takes the picked card, which shows as it.
		Assert.AreEqual(61, GameModel.GetHand(0).cardNumber);
		Assert.AreEqual("Warrior 061/200", GameModel.GetHand(0).gameObject.GetComponent<CardObject>().Identifer.text);
		// Each card on a side's lists belongs to that side.
		foreach (string list in new[] { "hand", "deck", "allies", "resources" })
		{
			var sides = (List<WarriorCard>[])typeof(GameModel).GetField(list, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(GameModel.model);
			for (int side = 0; side < 2; side++)
				Assert.True(sides[side].All(c => c.ownerSide == side), list + " of side " + side);
		}
		// The AI plays on, and the player's turn comes back.
		PassUntil(() => MyTurn(GameModel.GameStateType.sacrifice));
		Assert.AreEqual(0, Host.errors.Count);
	}
}
