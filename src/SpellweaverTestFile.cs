using System.Collections.Generic;
using SharpUnit;

public class se097_Test : TestCase {

	private static int CARD_NUMBER = 97;

	private WarriorCard testCard;

	public se097_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TargetGetAttackedBySpellAndPhysical() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Add allies to each side
		WarriorCard enemyAlly = new WarriorCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		WarriorCard ally = new WarriorCard(22, 0);
		GameModel.AddAlly(ally);
		// -- Add items
		WarriorCard enemyItem = new WarriorCard(71, 0);
		GameModel.AddItem(enemyItem);
		GameModel.AddItem(testCard);
		// The cast must come before any damage. Damage dealt before the cast is not covered.
		testCard.SetTarget(ally); testCard.OnCast();
		ally.Update(5);
		GameModel.Attack(enemyAlly, ally);
		// Health stays at 2 after this attack and the two effects below. The identical attack at
		// the end drops it to 0, so the cast card is what keeps it at 2 until OnTurnStart.
		Assert.AreEqual(2, ally.curHealth);
		enemyItem.SetTarget(ally); enemyItem.OnCast();
		ally.Update(5);
		Assert.AreEqual(2, ally.curHealth);
		enemyAlly.SetTarget(ally); enemyAlly.OnUseAbility(ally);
		ally.Update(5);
		Assert.AreEqual(2, ally.curHealth);
		// OnTurnStart ends the protection; without this call the next attack would leave health at
		// 2.
		testCard.OnTurnStart();
		GameModel.Attack(enemyAlly, ally);
		Assert.AreEqual(0, ally.curHealth);
	}
}

public class se098_Test : TestCase {

	private static int CARD_NUMBER = 98;

	private WarriorCard testCard;

	public se098_Test() {}

    public override void SetUp()
    {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 1);
    }

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void ResourcesIsDestroyed() {
	    WarriorCard captain = new WarriorCard(1, 0);
	    // -- Set up each player with captains.
	    GameModel.SetHero(captain);
	    WarriorCard enemyCaptain = new WarriorCard(1, 1);
	    GameModel.SetHero(enemyCaptain);
		GameModel.AddHand(testCard);
		// -- Set up resources on each side of the board.
		WarriorCard res1 = new WarriorCard(21, 0);
		WarriorCard res2 = new WarriorCard(21, 0);
		WarriorCard res3 = new WarriorCard(21, 0);
		WarriorCard res4 = new WarriorCard(21, 0);
		WarriorCard res5 = new WarriorCard(21, 1);
		WarriorCard res6 = new WarriorCard(21, 1);
		GameModel.AddResource(res1);
		GameModel.AddResource(res2);
		GameModel.AddResource(res3);
		GameModel.AddResource(res4);
		GameModel.AddResource(res5);
		GameModel.AddResource(res6);
		// AddResource places each card by its side argument: four on side 0 and two on side 1.
		Assert.AreEqual(4, GameModel.ResourcesCount());
		Assert.AreEqual(2, GameModel.EnemyResourcesCount());
		// -- Cast the tested card
		GameModel.Cast(testCard);
		// After the cast, side 0 drops from 4 to 1 and side 1 from 2 to 0.
		Assert.AreEqual(1, GameModel.ResourcesCount());
		Assert.AreEqual(0, GameModel.EnemyResourcesCount());
	}
}

public class se099_Test : TestCase {

	private static int CARD_NUMBER = 99;

	private WarriorCard testCard;

	public se099_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TestValidTargets() {
	    WarriorCard enemyCaptain = new WarriorCard(1, 1);
	    GameModel.SetHero(enemyCaptain);
		WarriorCard ally1 = new WarriorCard(21, 1);
		ally1.castCost = 3;
		GameModel.AddAlly(ally1);
		WarriorCard ally2 = new WarriorCard(21, 1);
		ally2.castCost = 2;
		GameModel.AddAlly(ally2);
		List<WarriorCard> targets = testCard.GetTargets();
		Assert.AreEqual(3, targets.Count);
		// Targets come back in placement order: the hero first, then allies in the order they were
		// added.
		Assert.True(targets[0] == enemyCaptain);
		Assert.True(targets[1] == ally1);
		Assert.True(targets[2] == ally2);
		// -- Test automatic targeting
		targets.Clear();
		// Even with two allies on the board, the automatic pick is the enemy hero.
		targets.Add(testCard.AI_PickBestTarget());
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets[0] == enemyCaptain);
	}

	[Test]
	public void TargetsIsSmited() {
	    WarriorCard captain = new WarriorCard(1, 0);
	    // -- Set up each player with captains.
	    GameModel.SetHero(captain);
	    WarriorCard enemyCaptain = new WarriorCard(1, 1);
	    GameModel.SetHero(enemyCaptain);
		WarriorCard ally = new WarriorCard(21, 1);
		GameModel.AddAlly(ally);
		GameModel.AddItem(testCard);
		testCard.SetTarget(ally); testCard.OnCast();
		// Update(4) resolves the pending damage. The ally ends at 1 health, and the cast card is
		// the one graveyard entry.
		ally.Update(4);
		Assert.AreEqual(1, ally.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
}

public class se100_Test : TestCase {

	private static int CARD_NUMBER = 100;

	private WarriorCard testCard;

	public se100_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TargetIsCursed() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		// The hero's attack is set to 2 before the cast, so 2 after the cast shows the curse does
		// not lower it further.
		GameModel.SetHero(enemyCaptain); enemyCaptain.attack = 2;
		// -- Add an ally to the enemy side
		WarriorCard enemyAlly = new WarriorCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		// -- Add the card to the hand
		GameModel.AddHand(testCard);
		// -- Do the casting on the enemy
		GameModel.Cast(testCard);
		Assert.AreEqual(2, enemyAlly.attack);
		Assert.AreEqual(2, enemyCaptain.attack);
		// Adding a new enemy will be cursed.
		WarriorCard newEnemyAlly = new WarriorCard(21, 1);
		GameModel.AddAlly(newEnemyAlly);
		// An ally added after the cast also enters with attack 2, not its usual 3.
		Assert.AreEqual(2, newEnemyAlly.attack);
		// Test the revert
		GameModel.SetCurSide(1);
		testCard.Damage(99);
		Assert.AreEqual(3, enemyAlly.attack);
		Assert.AreEqual(3, newEnemyAlly.attack);
	}

	[Test]
	public void TestWithHellsteed() {
		WarriorCard ally = new WarriorCard(51, 0);
		GameModel.AddAlly(ally);
		WarriorCard enemyItem = new WarriorCard(100, 0);
		GameModel.AddHand(enemyItem);
		GameModel.Cast(enemyItem);
		// No heroes are placed here. The ally's attack is 0 after the cast and still 0 once the
		// card is damaged and updated.
		Assert.AreEqual(0, ally.attack);
		enemyItem.Damage(99);
		enemyItem.Update(5);
		Assert.AreEqual(0, ally.attack);
	}
}

public class se101_Test : TestCase {

	private static int CARD_NUMBER = 101;

	private WarriorCard testCard;

	public se101_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void DestroyTargetAlly() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		WarriorCard ally = new WarriorCard(21, 0);
		GameModel.AddAlly(ally);
		// Clear exhaustion so CanAttack starts true. The assertion after the cast then shows the
		// effect turned it false.
		ally.SetExhausted(false);
		Assert.AreEqual(true, ally.CanAttack());
		WarriorCard enemyAlly = new WarriorCard(21, 1);
		GameModel.AddAlly(enemyAlly);
		GameModel.AddItem(testCard);
		Assert.AreEqual(true, testCard.CanCast());
		// -- Do the casting on the selected allies
		testCard.StartTargeting();
		// Targets are set in order: the first, an own ally, loses its attack; the second, an enemy
		// ally, is destroyed.
		testCard.SetTarget(ally);
		testCard.SetTarget(enemyAlly);
		testCard.OnCast();
		// Update(1) lets the enemy ally's death resolve, so health reads 0 and the graveyard holds
		// one card.
		enemyAlly.Update(1);
		Assert.AreEqual(false, ally.CanAttack());
		Assert.AreEqual(0, enemyAlly.curHealth);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
}

public class se102_Test : TestCase {

	private static int CARD_NUMBER = 102;

	private WarriorCard testCard;

	public se102_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void ViewEnemyHandAndDrawACard() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// Add a card to the enemy hand to test knowledge
		WarriorCard enemyCard = new WarriorCard(21, 1);
		// Setup the ally that increases attack when it's played
		WarriorCard ally1 = new WarriorCard(21, 0);
		WarriorCard ally2 = new WarriorCard(22, 0);
		// Setup the player the deck and add the tested card.
		WarriorCard d1 = new WarriorCard(23, 0);
		WarriorCard d2 = new WarriorCard(24, 0);
		WarriorCard d3 = new WarriorCard(25, 0);
		// enemyCard belongs to side 1, so it counts toward EnemyHandCount and not HandCount.
		GameModel.AddHand(enemyCard);  // Add the enemy card to the hand
		GameModel.AddAlly(ally1);  // Add the ally on which effect is applied.
		GameModel.AddHand(ally2);  // Add a card to the player hand that buffs ally
		GameModel.AddDeck(d1);
		GameModel.AddDeck(d2);
		GameModel.AddDeck(d3);
		GameModel.AddHand(testCard);
		Assert.AreEqual(1, GameModel.EnemyHandCount());
		Assert.AreEqual(false, GameModel.CanViewEnemyHand());
		Assert.AreEqual(3, GameModel.DeckCount());
		// Hand holds ally2 and testCard, so 2 before the cast.
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.AlliesCount());
		// The last card added to the deck sits at the top and is the one drawn.
		Assert.True(GameModel.GetDeck(GameModel.DeckCount()-1) == d3);
		// -- Cast the tested card
		GameModel.Cast(testCard);
		Assert.AreEqual(true, GameModel.CanViewEnemyHand());
		// Hand stays at 2: testCard leaves it and d3 is drawn into slot 1.
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(2, GameModel.DeckCount());
		Assert.True(GameModel.GetHand(1) == d3);
		// ally1 goes from 3 to 4 while the scroll is active.
		Assert.AreEqual(4, ally1.attack);
		// ally2 is casted after the scroll so the buff does not occurs.
		GameModel.AddAlly(ally2);
		// ally2 enters at 3. After OnTurnEnd it reads 2, so the end-of-turn revert also lowers it.
		Assert.AreEqual(3, ally2.attack);
		// When the scroll result ends, the enemy hand information and
		// cards added while provided knowledge are returned.
		testCard.OnTurnEnd();
		Assert.AreEqual(false, GameModel.CanViewEnemyHand());
		Assert.AreEqual(3, ally1.attack);
		Assert.AreEqual(2, ally2.attack);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
}

public class se103_Test : TestCase {

	private static int CARD_NUMBER = 103;

	private WarriorCard testCard;

	public se103_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TargetAttackedByWeapon() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Add a card to enemy hand
		WarriorCard enemyCard = new WarriorCard(21, 1);
		GameModel.AddHand(enemyCard);
		Assert.AreEqual(true, enemyCard.CanDefend());
		Assert.Null(GameModel.GetWeapon(captain));
		// -- Cast the tested card
		GameModel.availableMana = 5;
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		Assert.AreEqual(testCard.gameObject, GameModel.GetWeapon(captain).gameObject);
		Assert.AreEqual(1, testCard.attack);
		// The weapon starts with attack 1 and durability 4. Each attack costs one durability.
		Assert.AreEqual(4, testCard.durability);
		// Attacking the enemy should lower durability
		GameModel.Attack(captain, enemyCard);
		Assert.AreEqual(3, testCard.durability);
		// The single attack takes enemyCard from its starting health to 3.
		Assert.AreEqual(3, enemyCard.curHealth);
		Assert.False(testCard.CanOpponentDefend(enemyCard));
		// With durability 1, the next attack uses it up and sends the weapon to the graveyard.
		testCard.durability = 1;
		GameModel.Attack(captain, enemyCard);
		Assert.AreEqual(1, GameModel.GraveyardCount());
	}
}

public class se104_Test : TestCase {

	private static int CARD_NUMBER = 104;

	private WarriorCard testCard;

	public se104_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TargetIsValid() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up the player with items and captain.
		GameModel.SetHero(captain);
		// Card 106 is placed on side 0 despite the variable name. Only card 103 comes back as a
		// target.
		WarriorCard enemyItem = new WarriorCard(106, 0);
		GameModel.AddItem(enemyItem);
		WarriorCard item = new WarriorCard(103, 0);
		GameModel.AddItem(item);
		Assert.AreEqual(2, GameModel.ItemsCount());
		testCard.StartTargeting();
		List<WarriorCard> targets = testCard.GetTargets();
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets[0] == item);
	}

	[Test]
	public void WeaponGainsPoison() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Cast a weapon to test
		WarriorCard blade = new WarriorCard(184, 0);
		GameModel.AddHand(blade);
		GameModel.Cast(blade);
		Assert.True(blade == GameModel.GetWeapon(captain));
		// -- Cast the poisoning on the weapon
		GameModel.AddItem(testCard);
		testCard.SetTarget(blade);
		testCard.OnCast();
		// -- The weapon deals dmg and poison
		GameModel.Attack(captain, enemyCaptain);
		// The weapon hit takes the enemy hero to 29 and applies poison.
		Assert.AreEqual(29, enemyCaptain.curHealth);
		Assert.True(enemyCaptain.isPoisoned);
		// -- Test poison effect
		WarriorCard drawCard = new WarriorCard(1, 1);
		// Side 1 is given one deck card before the turn change.
		GameModel.AddDeck(drawCard);
		GameModel.EndTurn();
		// Poison deals one more damage at EndTurn: 29 to 28.
		Assert.AreEqual(28, enemyCaptain.curHealth);
	}
}

public class se105_Test : TestCase {

	private static int CARD_NUMBER = 105;

	private WarriorCard testCard;

	public se105_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TargetIsValid() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captain.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Set up the target allies and item
		WarriorCard item = new WarriorCard(106, 1);
		GameModel.AddItem(item);
		WarriorCard ally = new WarriorCard(21, 1);
		GameModel.AddAlly(ally);
		// Target can only be an item
		List<WarriorCard> targets = testCard.GetTargets();
		Assert.AreEqual(1, targets.Count);
		Assert.True(targets[0] == item);
	}

	[Test]
	public void TargetIsDestroyed() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captain.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Set up the target item
		WarriorCard item = new WarriorCard(106, 1);
		GameModel.AddItem(item);
		// Check that the item is on the enemy side
		Assert.AreEqual(0, GameModel.ResourcesCount());
		Assert.AreEqual(1, GameModel.EnemyItemsCount());
		// Setup the card and test
		GameModel.AddItem(testCard);
		testCard.SetTarget(item);
		testCard.OnCast();
		// Check that the item is removed and is a resource now
		Assert.AreEqual(0, GameModel.EnemyItemsCount());
		// The cast moves the item off side 1's items and into side 0's resources.
		Assert.AreEqual(1, GameModel.ResourcesCount());
	}
}

public class se106_Test : TestCase {

	private static int CARD_NUMBER = 106;

	private WarriorCard testCard;

	public se106_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }
}

public class se107_Test : TestCase {

	private static int CARD_NUMBER = 107;

	private WarriorCard testCard;

	public se107_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void DrawCard() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Add cards to the deck
		WarriorCard d1 = new WarriorCard(21, 0);
		WarriorCard d2 = new WarriorCard(22, 0);
		WarriorCard d3 = new WarriorCard(23, 0);
		WarriorCard d4 = new WarriorCard(24, 0);
		GameModel.AddDeck(d1);
		GameModel.AddDeck(d2);
		GameModel.AddDeck(d3);
		GameModel.AddDeck(d4);
		// -- Add units and items to kill the card. Draw is applied when killed.
		WarriorCard ally = new WarriorCard(21, 1);
		GameModel.AddAlly(ally);
		WarriorCard item = new WarriorCard(161, 1);
		GameModel.AddItem(item);
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Die by attack
		ally.Damage(10);
		ally.Update(5);
		Assert.AreEqual(1, GameModel.HandCount());
		// Die by damage
		item.Damage(99);
		Assert.AreEqual(2, GameModel.HandCount());
		// Draw multiple cards to the player hand
		Assert.True(GameModel.GetHand(0) == d4);
		Assert.True(GameModel.GetHand(1) == d3);
		Assert.AreEqual(2, GameModel.DeckCount());
	}
}

public class se108_Test : TestCase {

	private static int CARD_NUMBER = 108;

	private WarriorCard testCard;

	public se108_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void LayLow() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Add allies to tested side
		WarriorCard ally = new WarriorCard(21, 0);
		GameModel.AddAlly(ally);
		ally.SetExhausted(false);
		Assert.True(ally.CanAttack());
		Assert.True(ally.CanBeTargeted());
		Assert.True(captain.CanBeTargeted());
		// Add the cards to the hand and cast it
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// The cast stops the ally and the hero from attacking and from being targeted.
		Assert.False(ally.CanAttack());
		Assert.False(captain.CanAttack());
		Assert.False(ally.CanBeTargeted());
		Assert.False(captain.CanBeTargeted());
		// Test that card is to be discarded at the end of the opponent's turn.
		GameModel.EndTurn();
		GameModel.SetCurSide(0);
		GameModel.EndTurn();
		GameModel.SetCurSide(0);
		Assert.AreEqual(1, GameModel.GraveyardCount());
		Assert.True(ally.CanAttack());
		Assert.True(ally.CanBeTargeted());
		Assert.True(captain.CanBeTargeted());
	}

	[Test]
	public void TestWithHero() {
		// Card 9 is used as hero here, with card 184 placed as an item on side 0.
		WarriorCard captain = new WarriorCard(9, 0);
		// -- Set up the player with a captain.
		GameModel.SetHero(captain);
		// -- Add hero's weapon
		WarriorCard enemyItem = new WarriorCard(184, 0);
		GameModel.AddItem(enemyItem);
		// -- Add allies to each side
		WarriorCard ally = new WarriorCard(21, 0);
		GameModel.AddAlly(ally);
		WarriorCard ally2 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally2);
		Assert.True(captain.CanAttack());
		// Add the cards to the hand and cast it
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		// Card 9 as hero can attack before the cast and cannot after it.
		Assert.False(captain.CanAttack());
	}
}

public class se109_Test : TestCase {

	private static int CARD_NUMBER = 109;

	private WarriorCard testCard;

	public se109_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void EnenmyHeroIsDamaged() {
		WarriorCard captain = new WarriorCard(1, 0);
		GameModel.SetHero(captain);
		captain.curHealth = 20;
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		enemyCaptain.curHealth = 30;
		// -- Cast the tested card
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);
		captain.Update(1);
		enemyCaptain.Update(1);
		// Captain goes from 20 to 23 and the enemy hero from 30 to 28 after one Update each.
		Assert.AreEqual(23, captain.curHealth);
		Assert.AreEqual(28, enemyCaptain.curHealth);
	}
}

public class se110_Test : TestCase {

	private static int CARD_NUMBER = 110;

	private WarriorCard testCard;

	public se110_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void Nightshade() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Set up enemy ally as target
		WarriorCard ally = new WarriorCard(21, 1);
		GameModel.AddAlly(ally);
		// Clear exhaustion on the enemy ally before the tested card enters.
		ally.SetExhausted(false);
		// Add tested card to ally
		GameModel.AddAlly(testCard);
		// -- The ally status changed
		Assert.True(testCard.CanBeTargeted());
		// Neither the enemy ally nor the enemy hero can defend against the tested card.
		Assert.False(testCard.CanOpponentDefend(ally));
		Assert.False(testCard.CanOpponentDefend(enemyCaptain));
		GameModel.Attack(testCard, ally);
		// After attacking, the tested card is left at 1 health.
		Assert.AreEqual(1, testCard.curHealth);
	}
}

public class se111_Test : TestCase {

	private static int CARD_NUMBER = 111;

	private WarriorCard testCard;

	public se111_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TargetIsValid() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captain.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Set up the target allies
		WarriorCard ally1 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally1);
		ally1.SetExhausted(false);
		WarriorCard ally2 = new WarriorCard(21, 1);
		GameModel.AddAlly(ally2);
		ally2.SetExhausted(false);
		List<WarriorCard> targets = testCard.GetTargets();
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == ally1);
		Assert.True(targets[1] == ally2);
	}

	[Test]
	public void TargetIsDisabled() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captain.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		// -- Add ally as targets
		WarriorCard ally1 = new WarriorCard(21, 0);
		GameModel.AddAlly(ally1);
		WarriorCard ally2 = new WarriorCard(21, 1);
		// ally2 is unexhausted before the cast, so the false results below come from the cast.
		GameModel.AddAlly(ally2); ally2.SetExhausted(false);
		GameModel.AddItem(testCard);
		// Do the casting
		testCard.SetTarget(ally2); testCard.OnCast();
		Assert.False(ally2.CanAttack());
		Assert.False(ally2.CanDefend());
		// Disabled allies can't attack or defend
		GameModel.Attack(ally1, ally2);
		// Attacking the disabled ally leaves it at 1 and ally1 at 4.
		Assert.AreEqual(1, ally2.curHealth);
		Assert.AreEqual(4, ally1.curHealth);
	}
}

public class se112_Test : TestCase {

	private static int CARD_NUMBER = 112;

	private WarriorCard testCard;

	public se112_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void PackWolf() {
		WarriorCard captain = new WarriorCard(1, 0);
		// -- Set up each player with captains.
		GameModel.SetHero(captain);
		WarriorCard enemyCaptain = new WarriorCard(1, 1);
		GameModel.SetHero(enemyCaptain);
		enemyCaptain.attack = 5;
		// -- Add allies to tested side.
		WarriorCard ally = new WarriorCard(21, 0);
		GameModel.AddAlly(ally);
		// Need tested cards added to the ally to test buffing
		WarriorCard ally1 = new WarriorCard(CARD_NUMBER, 0);
		WarriorCard ally2 = new WarriorCard(CARD_NUMBER, 0);
		WarriorCard ally3 = new WarriorCard(CARD_NUMBER, 0);
		WarriorCard ally4 = new WarriorCard(CARD_NUMBER, 0);
		GameModel.AddAlly(ally1);
		// Each copy's attack is 1 plus the number of copies on the board: 2, 3, 4, 5.
		Assert.AreEqual(2, ally1.attack);
		GameModel.AddAlly(ally2);
		Assert.AreEqual(3, ally1.attack);
		Assert.AreEqual(3, ally2.attack);
		GameModel.AddAlly(ally3);
		Assert.AreEqual(4, ally1.attack);
		Assert.AreEqual(4, ally3.attack);
		GameModel.AddAlly(ally4);
		Assert.AreEqual(5, ally1.attack);
		Assert.AreEqual(5, ally4.attack);
		// Other ally not buffed
		Assert.AreEqual(3, ally.attack);
		// Reduction
		ally1.Damage(10);
		// Each death needs Update to remove the copy. Attack falls back to 4, 3, then 2 with the
		// count.
		ally1.Update(5);
		Assert.AreEqual(4, GameModel.AlliesCount());
		Assert.AreEqual(4, ally2.attack);
		ally2.Damage(10);
		ally2.Update(5);
		Assert.AreEqual(3, GameModel.AlliesCount());
		Assert.AreEqual(3, ally3.attack);
		ally3.Damage(10);
		ally3.Update(5);
		Assert.AreEqual(2, GameModel.AlliesCount());
		Assert.AreEqual(2, ally4.attack);
	}
}

public class se113_Test : TestCase {

	private static int CARD_NUMBER = 113;

	private WarriorCard testCard;

	public se113_Test() {}

	public override void SetUp() {
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown() {
	}

    [Test]
    public void TestSetup() {
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

	[Test]
	public void TargetIsValid() {
	    WarriorCard captain = new WarriorCard(1, 0);
	    GameModel.SetHero(captain);
	    WarriorCard enemyCaptain = new WarriorCard(1, 1);
	    GameModel.SetHero(enemyCaptain);
	    // An ally with castCost 4 is added first. It is left out while costs 3 and 2 are kept.
	    GameModel.AddAlly(new WarriorCard(21, 1) { castCost = 4 });
		WarriorCard ally1 = new WarriorCard(21, 1);
		ally1.castCost = 3;
		GameModel.AddAlly(ally1);
		WarriorCard ally2 = new WarriorCard(21, 1);
		ally2.castCost = 2;
		GameModel.AddAlly(ally2);
		List<WarriorCard> targets = testCard.GetTargets();
		// -- Expensive cost is not a valid target.
		Assert.AreEqual(2, targets.Count);
		Assert.True(targets[0] == ally1);
		Assert.True(targets[1] == ally2);
	}

	[Test]
	public void TargetIsKilled() {
	    WarriorCard captain = new WarriorCard(1, 0);
	    // -- Set up each player with captains.
	    GameModel.SetHero(captain);
	    WarriorCard enemyCaptain = new WarriorCard(1, 1);
	    GameModel.SetHero(enemyCaptain);
		WarriorCard ally = new WarriorCard(21, 1);
		ally.castCost = 3;
		GameModel.AddAlly(ally);
		GameModel.AddItem(testCard);
		// -- Perform the targeted removal.
		testCard.SetTarget(ally); testCard.OnCast();
		// Update(10) resolves the removal, leaving side 1 with no allies.
		ally.Update(10);
		Assert.AreEqual(0, GameModel.EnemyAlliesCount());
	}

	[Test]
	public void TestTargetsWithProtector() {
		// Has no target
		Assert.AreEqual(0, testCard.GetTargets().Count);
		Assert.False(testCard.CanCast());
	    // -- Can cast the card.
	    GameModel.AddAlly(new WarriorCard(21, 1) { castCost = 2 });
		Assert.AreEqual(1, testCard.GetTargets().Count);
		Assert.True(testCard.CanCast());
		// -- The protector is not a valid target.
		WarriorCard ward = new WarriorCard(40, 1);
		// Adding card 40 to side 1 leaves no valid targets, even the cost-2 ally, so CanCast turns
		// false.
		GameModel.AddAlly(ward);
		Assert.AreEqual(0, testCard.GetTargets().Count);
		Assert.False(testCard.CanCast());
	}
}
