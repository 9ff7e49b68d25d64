using SharpUnit;

public class se039_Test : TestCase
{
	static int CARD_NUMBER = 39;
	WarriorCard testCard;

	public se039_Test()
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new WarriorCard(CARD_NUMBER);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestAllyKilled()
	{
		GameModel.AddAlly(testCard);
		WarriorCard testcard2 = new WarriorCard(21);
		GameModel.AddAlly(testcard2);
		// Attack and health are saved before death, and the bonus is measured from these values.
		int testcard2Attack = testcard2.attack;
		int testcard2Hp = testcard2.curHealth;

		// 99 damage is far more than the ally's health, so it is dead before the updates.
		testcard2.Damage(99); 

		testcard2.Update(3.0f);
		
		testCard.Update(3.0f);

		// Only the returned ally is left on the board, and card 39 is in the graveyard.
		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(testcard2));
		Assert.False(GameModel.AlliesContains(testCard));
		Assert.True(GameModel.GraveyardContains(testCard));
		// The bonus is exactly 2 on attack and 2 on current health.
		Assert.AreEqual(testcard2Attack + 2,  testcard2.attack);
		Assert.AreEqual(testcard2Hp + 2,  testcard2.curHealth);
	}

	[Test]
	public void AllyBroughtBackOnTheOpponentsTurnIsReady()
	{
		GameModel.AddAlly(testCard);
		WarriorCard ally = new WarriorCard(21);
		GameModel.AddAlly(ally);
		// Side 1 is current, so the ally dies and returns during the opponent's turn.
		GameModel.SetCurSide(1);
		ally.Damage(99);
		ally.Update(3.0f);
		testCard.Update(3.0f);

		Assert.True(GameModel.AlliesContains(ally));
		// The returned ally is not exhausted, so it can act at once.
		Assert.False(ally.isExhausted);
	}

	[Test]
	public void TestMultipleCopies()
	{
		GameModel.AddAlly(testCard);
		// Two copies of card 39 are on the board together with the ally.
		WarriorCard testCard2 = new WarriorCard(39);
		GameModel.AddAlly(testCard2);
		WarriorCard testcard2 = new WarriorCard(21);
		GameModel.AddAlly(testcard2);

		int testcard2Attack = testcard2.attack;
		int testcard2Hp = testcard2.curHealth;

		testcard2.Damage(99); 

		testcard2.Update(3.0f);
		
		testCard.Update(3.0f);
		testCard2.Update(3.0f);

		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(testcard2));
		Assert.False(GameModel.AlliesContains(testCard));
		Assert.False(GameModel.AlliesContains(testCard2));
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.True(GameModel.GraveyardContains(testCard2));
		// Both copies resolve and both go to the graveyard. Each adds 2, for a total of 4 on
		// attack and 4 on health.
		Assert.AreEqual(testcard2Attack + 4,  testcard2.attack);
		Assert.AreEqual(testcard2Hp + 4,  testcard2.curHealth);
	}

	[Test]
	public void TestTidalWave()
	{
		GameModel.AddAlly(testCard);
		WarriorCard testcard2 = new WarriorCard(21);
		GameModel.AddAlly(testcard2);
		WarriorCard tideCard = new WarriorCard(93);//tide of blood
		GameModel.AddHand(tideCard);

		// One cast of card 93 kills both cards, and then each is updated for 8 seconds.
		GameModel.Cast(tideCard);
		testcard2.Update(8.0f);
		testCard.Update(8.0f);

		//cannot verify attack and health buff here. it's because that effect must happen in Cast() function
		//can only use Cast() here to trigger two dead cards function, since they are appended to a dead card list.
		Assert.AreEqual(0, GameModel.AlliesCount());
		// Both cards died in the same cast, and nothing came back: the board is empty and both
		// cards are in the graveyard.
		Assert.True(GameModel.GraveyardContains(testcard2));
		Assert.True(GameModel.GraveyardContains(testCard));
	}

	[Test]
	public void TestTwoEPs()
	{
		GameModel.AddAlly(testCard);
		// The ally here is another card 39. When it dies, testCard returns it and then leaves
		// play, the same as with an ordinary ally.
		WarriorCard ally = new WarriorCard(39);
		GameModel.AddAlly(ally);
		int testcard2Attack = ally.attack;
		int testcard2Hp = ally.curHealth;

		ally.Damage(99); 

		ally.Update(3.0f);
		
		testCard.Update(3.0f);

		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(ally));
		Assert.False(GameModel.AlliesContains(testCard));
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(testcard2Attack + 2,  ally.attack);
		Assert.AreEqual(testcard2Hp + 2,  ally.curHealth);
	}

	[Test]
	public void BringBackTwice()
	{
		GameModel.AddAlly(testCard);
	
		WarriorCard ally = new WarriorCard(21);
		GameModel.AddAlly(ally);
		int testcard2Attack = ally.attack;
		int testcard2Hp = ally.curHealth;
		ally.Damage(99); 

		ally.Update(3.0f);
		
		testCard.Update(3.0f);

		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(ally));
		Assert.False(GameModel.AlliesContains(testCard));
		Assert.True(GameModel.GraveyardContains(testCard));
		Assert.AreEqual(testcard2Attack + 2,  ally.attack);
		Assert.AreEqual(testcard2Hp + 2,  ally.curHealth);

		// testCard is put back on the board from the graveyard for a second round.
		GameModel.AddAlly(testCard);
		ally.Damage(99);
		ally.Update(3.0f);
		testCard.Update(3.0f);

		Assert.AreEqual(1, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(ally));
		Assert.False(GameModel.AlliesContains(testCard));
		Assert.True(GameModel.GraveyardContains(testCard));
		// The bonus stacks across returns: +4 on each value after two deaths.
		Assert.AreEqual(testcard2Attack + 4,  ally.attack);
		Assert.AreEqual(testcard2Hp + 4,  ally.curHealth);
	}

	[Test]
	public void TestWithAldon()
	{
		GameModel.AddAlly(testCard);
		WarriorCard ally = new WarriorCard(30);
		GameModel.AddAlly(ally);
		int testcard2Attack = ally.attack;
		int testcard2Hp = ally.curHealth;
		// Card 32 is added after card 30's values are saved, so its +1 attack shows at once.
		WarriorCard aldon = new WarriorCard(32);
		GameModel.AddAlly(aldon);

		Assert.AreEqual(testcard2Attack + 1, ally.attack);
		

		ally.Damage(99); 

		ally.Update(3.0f);
		
		testCard.Update(3.0f);

		// Card 32 stays in play, so two allies remain.
		Assert.AreEqual(2, GameModel.AlliesCount());
		Assert.True(GameModel.AlliesContains(ally));
		Assert.False(GameModel.AlliesContains(testCard));
		Assert.True(GameModel.GraveyardContains(testCard));
		// The returned card 30 has its base attack +2 from card 39 plus the +1 still given by card
		// 32, while health gains only the 2.
		Assert.AreEqual(testcard2Attack + 2 + 1,  ally.attack);
		Assert.AreEqual(testcard2Hp + 2,  ally.curHealth);
	}
}
