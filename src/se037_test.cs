using SharpUnit;

public class se037_Test : TestCase
{
	static int CARD_NUMBER = 37;
	WarriorCard testCard;

	public se037_Test()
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
	public void TestReduceHeroSE()
	{
		WarriorCard hero = new WarriorCard(2);
		WarriorCard enemyHero = new WarriorCard(3, 1);
		WarriorCard enemyAlly = new WarriorCard(21,1);
		WarriorCard enemyAlly2 = new WarriorCard(22,1);
		GameModel.AddAlly(enemyAlly);
		GameModel.AddAlly(enemyAlly2);
		GameModel.availableMana = 100;

		GameModel.SetHero(hero);
		GameModel.SetHero(enemyHero);
		// The hero is looked up through testCard and given 10 energy before the ability is
		// checked.
		GameModel.GetHero(testCard).SetShadowEnergy(10);
		Assert.AreEqual(10, GameModel.GetHero(testCard).shadowEnergy);
		Assert.AreEqual(3, enemyAlly.attack);
		Assert.True(testCard.CanUseAbility());
		GameModel.Cast(testCard); //Use the card so the "X" damage is applied to target.
		testCard.SetTarget(enemyAlly);
		testCard.OnUseAbility(enemyAlly);
		// One use costs exactly 1 energy (10 to 9) and leaves the target with 0 attack.
		Assert.AreEqual(9, GameModel.GetHero(testCard).shadowEnergy);
		Assert.AreEqual(0, enemyAlly.attack);
	}

	[Test]
	public void AbilityWithNoResources()
	{
		GameModel.AddAlly(testCard);
		// The card is readied and its attack is zeroed. After that, only the hero's energy changes
		// between the two highlight checks.
		testCard.SetExhausted(false);
		testCard.attack = 0;
		WarriorCard hero = new WarriorCard(2);
		GameModel.SetHero(hero);
		WarriorCard enemyCard = new WarriorCard(21,1);
		GameModel.AddAlly(enemyCard);

		GameModel.GetActionReadyCards();
		// While the hero has no shadow energy, no card is highlighted.
		Assert.AreEqual(0, GameModel.highlightedCards.Count);

		hero.shadowEnergy = 10;
		
		GameModel.GetActionReadyCards();
		// Once energy is set straight to 10, exactly one card is highlighted, and it is testCard.
		Assert.AreEqual(1, GameModel.highlightedCards.Count);
		Assert.True(GameModel.highlightedCards.Contains(testCard));
	}
}
