using SharpUnit;

public class se038_Test : TestCase
{
	static int CARD_NUMBER = 38;
	WarriorCard testCard;

	public se038_Test()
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
	public void TestOnKillWithAlotCardInDeck()
	{
		WarriorCard hero = new WarriorCard(2);
		WarriorCard ddasdas = new WarriorCard(21);
		WarriorCard ddasddas = new WarriorCard(22);
		WarriorCard ddddd = new WarriorCard(23);
		WarriorCard enemyAlly = new WarriorCard(29,1);
		GameModel.AddDeck(ddasdas);
		GameModel.AddDeck(ddasddas);
		GameModel.AddDeck(ddddd);
		GameModel.SetHero(hero);
		GameModel.AddAlly(enemyAlly);
		GameModel.AddAlly(testCard);
		Assert.AreEqual(3, GameModel.DeckCount());
		Assert.AreEqual(30, hero.curHealth);
		// The attack is expected to kill testCard, and the effect is only seen after Update(3f)
		// moves time forward.
		GameModel.Attack(enemyAlly, testCard);
		testCard.Update(3f);
		// With three cards in the deck, two move to the hand and one stays.
		Assert.AreEqual(2, GameModel.HandCount());
		Assert.AreEqual(1, GameModel.DeckCount());
	}

	[Test]
	public void TestOnKillWithOneCardInDeck()
	{
		WarriorCard hero = new WarriorCard(2);
		WarriorCard ddasdas = new WarriorCard(21);
		WarriorCard enemyAlly = new WarriorCard(29,1);
		GameModel.AddDeck(ddasdas);
		GameModel.AddAlly(enemyAlly);
		GameModel.AddAlly(testCard);
		GameModel.SetHero(hero);
		Assert.AreEqual(1, GameModel.DeckCount());
		Assert.AreEqual(30, hero.curHealth);
		GameModel.Attack(enemyAlly, testCard);
		testCard.Update(3f);
		// With a single card available, one is drawn and the deck ends empty.
		Assert.AreEqual(1, GameModel.HandCount());
		Assert.AreEqual(0, GameModel.DeckCount());
	}

	[Test]
	public void TestOnKillWithNoCardInDeck()
	{
		WarriorCard hero = new WarriorCard(2);
		WarriorCard enemyAlly = new WarriorCard(29,1);
		GameModel.AddAlly(enemyAlly);
		GameModel.AddAlly(testCard);
		GameModel.SetHero(hero);
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(30, hero.curHealth);
		GameModel.Attack(enemyAlly, testCard);
		testCard.Update(3f);
		// With nothing to draw, the hero drops from 30 to 28. The check comes after hero.Update
		// has also run.
		hero.Update(3f);
		Assert.AreEqual(0, GameModel.DeckCount());
		Assert.AreEqual(28, hero.curHealth);
	}

	[Test]
	public void TestWithRetreat()
	{
		GameModel.AddAlly(testCard);
		WarriorCard retreat = new WarriorCard(132);
		GameModel.AddHand(retreat);
		GameModel.AddDeck(new WarriorCard(21));
		GameModel.AddDeck(new WarriorCard(21));
		retreat.SetTarget(testCard);
		// Card 132 is resolved on testCard without Cast. testCard leaves the board and the deck
		// still holds its 2 cards, so this removal draws nothing.
		retreat.OnCast();
		Assert.AreEqual(0, GameModel.AlliesCount());
		Assert.AreEqual(2, GameModel.DeckCount());
	}
}
