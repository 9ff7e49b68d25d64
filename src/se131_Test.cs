/*
 * Tests card 131, which makes allies unattackable. The protection must cover allies added after
 * the cast, survive the first opposing turn start and end at the second. It must also end at once
 * if 131 is killed.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se131_Test:TestCase{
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
	public void TestOnCast()
	{
		WarriorCard ally = new WarriorCard (21, 0);
		GameModel.AddAlly (ally);

		Assert.True (testCard.CanCast ());

		testCard.OnCast ();

		Assert.False (ally.isCanBeAttacked);

		// Switching to side 1 around OnTurnStart makes the call stand for the opponent's turn
		// starting. Switching back to side 0 lets later AddAlly calls go to the caster's side.
		GameModel.SetCurSide (1);
		testCard.OnTurnStart ();
		GameModel.SetCurSide (0);

		WarriorCard additionalAlly = new WarriorCard (22, 0);
		GameModel.AddAlly (additionalAlly);

		// An ally added after the cast is expected to be protected too.
		Assert.False (additionalAlly.isCanBeAttacked);

		GameModel.SetCurSide (1);
		testCard.OnTurnStart ();
		GameModel.SetCurSide (0);

		// At the second opposing turn start, both allies are expected to become attackable again.
		Assert.True (ally.isCanBeAttacked);
		Assert.True (additionalAlly.isCanBeAttacked);
	}

	[Test]
	public void TestOnKilled()
	{
		WarriorCard ally = new WarriorCard (21, 0);
		GameModel.AddAlly (ally);

		testCard.OnCast ();

		Assert.False (ally.isCanBeAttacked);

		// Killing the card is expected to lift the protection right away, with no turn start
		// needed.
		testCard.OnKilled ();

		Assert.True (ally.isCanBeAttacked);
	}

	static int CARD_NUMBER = 131;
	WarriorCard testCard;
}
