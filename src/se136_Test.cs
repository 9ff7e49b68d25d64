/*
 * Tests card 136. Cast from hand, it is expected to go into the items zone. An ally damaged for 1
 * is then expected to be back at full health after two EndTurn calls and two update steps.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se136_Test:TestCase{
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
	public void TestHealAbility()
	{
		GameModel.AddHand (testCard);
		GameModel.Cast (testCard);

		// Casting is expected to leave 136 as the one item in play.
		Assert.AreEqual (1, GameModel.ItemsCount ());

		WarriorCard ally = new WarriorCard (21, 0);
		GameModel.AddAlly (ally);
		ally.Damage (1, 0);
		Assert.AreEqual (ally.maxHealth - 1,ally.curHealth);

		// Two EndTurn calls are made, then two update steps on the ally, before its health is
		// read.
		GameModel.EndTurn ();
		GameModel.EndTurn ();
		ally.Update (2);

		Assert.AreEqual (ally.maxHealth, ally.curHealth);
	}

	[Test]
	public void TestAbilityTargets()
	{

	}

	[Test]
	public void TestDestroyEvilAscendant()
	{

	}

	static int CARD_NUMBER = 136;
	WarriorCard testCard;
}
