/*
 * Tests card 135, which is expected to restore allies and draw one card. The hero is damaged too,
 * and the test expects its health to stay unchanged.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se135_Test:TestCase{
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
		WarriorCard owner = new WarriorCard (1, 0);
		GameModel.SetHero (owner);
		WarriorCard target1 = new WarriorCard (26, 0);
		WarriorCard target2 = new WarriorCard (26, 0);
		WarriorCard target3 = new WarriorCard (21, 0);
		GameModel.AddAlly (target1);
		GameModel.AddAlly (target2);
		GameModel.AddAlly (target3);

		// The damage puts each card at a known, different health before the cast.
		owner.Damage (2);
		target1.Damage (1);
		target2.Damage (2);
		target3.Damage (3);

		// The hero drops to 28, card 26 copies drop to 2 and 1, and card 21 drops to 1.
		Assert.AreEqual (28, owner.curHealth);
		Assert.AreEqual (2, target1.curHealth);
		Assert.AreEqual (1, target2.curHealth);
		Assert.AreEqual (1, target3.curHealth);

		WarriorCard drawCard = new WarriorCard (26, 0);
		// One card is placed in the deck so the expected draw has something to take.
		GameModel.AddDeck (drawCard);
		Assert.AreEqual (0, GameModel.HandCount ());

		testCard.OnCast ();

		// The hero is expected to stay at 28. All three allies are expected at 3, so target2 rises
		// from 1 to 3 and target3 from 1 to 3.
		Assert.AreEqual (28, owner.curHealth);
		Assert.AreEqual (3, target1.curHealth);
		Assert.AreEqual (3, target2.curHealth);
		Assert.AreEqual (3, target3.curHealth);
		Assert.AreEqual (1, GameModel.HandCount ());
	}

	static int CARD_NUMBER = 135;
	WarriorCard testCard;
}
