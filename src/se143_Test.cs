/*
 * Tests card 143, which is expected to set both heroes' shadow energy to 0 and deal 2 damage to
 * each hero.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se143_Test:TestCase{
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
	public void TestCast()
	{
		WarriorCard ally = new WarriorCard (1, 0);
		GameModel.SetHero (ally);
		WarriorCard enemy = new WarriorCard (1, 1);
		GameModel.SetHero (enemy);

		// The two sides start with different energy, 2 and 5, so reaching 0 on both shows the
		// energy is set to zero rather than lowered by a fixed amount.
		ally.SetShadowEnergy (2);
		enemy.SetShadowEnergy (5);

		Assert.AreEqual (2, ally.shadowEnergy);
		Assert.AreEqual (5, enemy.shadowEnergy);
		Assert.AreEqual (30, ally.curHealth);
		Assert.AreEqual (30, enemy.curHealth);

		testCard.OnCast ();

		Assert.AreEqual (0, ally.shadowEnergy);
		Assert.AreEqual (0, enemy.shadowEnergy);
		// Each hero is expected to go from 30 to 28.
		Assert.AreEqual (28, ally.curHealth);
		Assert.AreEqual (28, enemy.curHealth);
	}

	static int CARD_NUMBER = 143;
	WarriorCard testCard;
}
