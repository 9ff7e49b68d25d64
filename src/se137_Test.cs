/*
 * Tests card 137, which is expected to lower each hero's shadow energy by 2. Casting it from hand
 * takes the caster from 9 to 7 and the opponent from 10 to 8.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se137_Test:TestCase{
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
	public void TestEnergy()
	{
		WarriorCard ally = new WarriorCard (1, 0);
		GameModel.SetHero (ally);
		WarriorCard enemy = new WarriorCard (1, 1);
		GameModel.SetHero (enemy);

		// The two heroes start from different values, so the test shows each side loses the same
		// amount.
		ally.SetShadowEnergy (9);
		enemy.SetShadowEnergy (10);

		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);

		Assert.AreEqual (7, ally.shadowEnergy);
		Assert.AreEqual (8, enemy.shadowEnergy);
	}

	static int CARD_NUMBER = 137;
	WarriorCard testCard;
}
