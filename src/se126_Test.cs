/*
 * Tests card 126 against a fresh GameModel. The effect test puts an opposing hero and an allied
 * card 21 in play, casts 126 from hand at that ally, and then checks the hero's health and what
 * becomes of the target.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se126_Test:TestCase{
	public override void SetUp ()
	{
		// Replacing the shared static model before each test keeps cards added by an earlier test
		// out of this one.
		GameModel.model = new GameModel ();
		testCard = new WarriorCard (CARD_NUMBER, 0);
	}

	public override void TearDown ()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestEffect()
	{		
		WarriorCard opponentHero = new WarriorCard (1, 1);
		GameModel.SetHero (opponentHero);
		WarriorCard target = new WarriorCard (21, 1);
		GameModel.AddAlly (target);
		GameModel.AddHand (testCard);

		testCard.SetTarget (target);
		testCard.OnCast ();

		// The opposing hero is expected to lose exactly the target's attack value.
		Assert.AreEqual (opponentHero.maxHealth - target.attack,
			opponentHero.curHealth);

		target.Update (20);
		// Either outcome passes after 20 update steps: the target sits in the graveyard, or it
		// stays in play at zero health.
		Assert.True (GameModel.GraveyardContains (target) || target.curHealth == 0);
	}

	static int CARD_NUMBER = 126;
	WarriorCard testCard;
}
