/*
 * Tests card 139 against two opposing items. A first 139, already in the items zone, is cast on
 * item 161. A second 139 is cast on item 182. One attack by an allied minion is then expected to
 * wear down both items' durability.
 */
using UnityEngine;
using SharpUnit;
using Newtonsoft.Json;

public class se139_Test:TestCase{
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
		WarriorCard ally = new WarriorCard (1, 0);
		WarriorCard enemy = new WarriorCard (1, 1);
		GameModel.SetHero (ally);
		GameModel.SetHero (enemy);

		WarriorCard allyMinion = new WarriorCard (21, 0);
		GameModel.AddAlly (allyMinion);
		WarriorCard weakItem = new WarriorCard (161, 1);
		WarriorCard strongItem = new WarriorCard (182, 1);
		GameModel.AddItem (weakItem);
		GameModel.AddItem (strongItem);

		Assert.AreEqual (true, testCard.CanCast ());
		testCard.SetTarget (weakItem);
		testCard.OnCast ();
		// Item 161 is expected to have 2 defense after 139 is cast on it.
		Assert.AreEqual (2, weakItem.defense);

		WarriorCard shieldStealer = new WarriorCard (139, 0);
		shieldStealer.SetTarget (strongItem);
		shieldStealer.OnCast ();
		// The second 139 is expected to attach to item 182 and leave that item's attack at 1.
		Assert.AreEqual (1, strongItem.attachedCards.Count);
		Assert.AreEqual (1, strongItem.attack);
		// Before the attack, item 161 has 5 durability and item 182 has 3.
		Assert.AreEqual (5, weakItem.durability);
		Assert.AreEqual (3, strongItem.durability);
		GameModel.Attack (allyMinion, enemy);
		// One attack is expected to cost each item 2: 5 goes to 3 and 3 goes to 1.
		Assert.AreEqual (3, weakItem.durability);
		Assert.AreEqual (1, strongItem.durability);
	}

	static int CARD_NUMBER = 139;
	WarriorCard testCard;
}
