/*
 * Tests card 138, used while it is in the items zone next to items 181 and 184. Casting it is
 * expected to put one card into the hand.
 */
using UnityEngine;
using System.Collections.Generic;
using SharpUnit;
using Newtonsoft.Json;

public class se138_Test:TestCase{
	public override void SetUp ()
	{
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
	public void TestUse()
	{
		GameModel.AddItem (testCard);
		WarriorCard itemNumber1 = new WarriorCard (181, 0);
		WarriorCard itemNumber2 = new WarriorCard (184, 0);
		GameModel.AddItem (itemNumber1);
		GameModel.AddItem (itemNumber2);

		// The hand starts empty, so the later count of 1 comes from the cast alone.
		Assert.AreEqual (0, GameModel.HandCount ());

		List<WarriorCard> validTargets = testCard.GetTargets ();
		// A target is set only when GetTargets offers one. The cast runs either way, and one card
		// is expected in hand in both cases.
		if (validTargets.Count > 0) {
			testCard.SetTarget (validTargets [0]);
		}

		testCard.OnCast ();

		Assert.AreEqual (1, GameModel.HandCount ());
	}

	static int CARD_NUMBER = 138;
	WarriorCard testCard;
}
