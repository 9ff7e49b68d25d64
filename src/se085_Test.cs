/*
 * Checks card 85 in three scenarios on a fresh GameModel. TestOnSummoned has two self copies on
 * the board and expects each enemy ally summoned during the enemy turn to enter at curHealth 0;
 * after EndTurn, both allies and both copies must be in graveyards. TestWithStolenCard has the
 * enemy cast the card, then lets a self trap take a card from the enemy deck, and expects that
 * card to enter at 0 health when cast from the self hand. TestWithDeathBone expects the enemy hero
 * to lose exactly 2 health.
 */
using SharpUnit;

public class se085_Test : TestCase
{
    static private int CARD_NUMBER = 85;

    // setup
    private WarriorCard testCard;
    public se085_Test() { }
    
    // called before every test method is called
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }

    // called after every test method is called
    public override void TearDown() {
    }
    
    
    
    [Test]
	public void TestSetup() {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestOnSummoned() {

        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard enemydummyhero = new WarriorCard(1, Side.ENEMY);
        GameModel.SetHero(enemydummyhero);

        WarriorCard item1 = new WarriorCard(CARD_NUMBER, Side.SELF);
        GameModel.AddItem(testCard);
        GameModel.AddItem(item1);
        Assert.AreEqual(2, GameModel.ItemsCount());

        GameModel.SetCurSide(Side.ENEMY);

        WarriorCard ally1 = new WarriorCard(21, Side.ENEMY);
        ally1.originalOwner = Side.ENEMY;
        GameModel.AddAlly(ally1);
        Assert.AreEqual(0, ally1.curHealth);

        WarriorCard ally2 = new WarriorCard(21, Side.ENEMY);
        ally2.originalOwner = Side.ENEMY;
        GameModel.AddAlly(ally2);
        Assert.AreEqual(0, ally2.curHealth);

        GameModel.EndTurn();

        Assert.AreEqual(0, GameModel.AlliesCount());
        // GraveyardCount is read here with the enemy side current. It is read again after
        // switching to SELF, where the same count of 2 must be the two copies of card 85.
        Assert.AreEqual(2, GameModel.GraveyardCount());

        GameModel.SetCurSide(Side.SELF);
        
        Assert.AreEqual(0, GameModel.ItemsCount());
        Assert.AreEqual(2, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(testCard));
        Assert.True(GameModel.GraveyardContains(item1));

    }

    [Test]
    public void TestWithStolenCard() {

        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard enemydummyhero = new WarriorCard(1, Side.ENEMY);
        GameModel.SetHero(enemydummyhero);

        GameModel.SetCurSide(Side.ENEMY);
        
        WarriorCard infected_villager = new WarriorCard(85, Side.ENEMY);
        GameModel.AddHand(infected_villager);
        GameModel.Cast(infected_villager);
        
        WarriorCard item1 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddDeck(item1);
        
        GameModel.SetCurSide(Side.SELF);
        
        // steal card
        WarriorCard trap = new WarriorCard(182, Side.SELF);
        GameModel.AddItem(trap);
        
        GameModel.Attack(hero, enemydummyhero); // trigger trap
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(item1));
        
        GameModel.Cast(item1);

        Assert.AreEqual(0, item1.curHealth);

    }

    [Test]
    public void TestWithDeathBone() {

        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard enemydummyhero = new WarriorCard(1, Side.ENEMY);
        GameModel.SetHero(enemydummyhero);

        WarriorCard infected_villager = new WarriorCard(85, Side.ENEMY);
        GameModel.AddHand(infected_villager);
        GameModel.Cast(infected_villager);
        
        WarriorCard deathbone = new WarriorCard(41, Side.SELF);
        GameModel.AddAlly(deathbone);
        
        deathbone.Update(5f); // this kills itself and the card above

        // The check is measured against maxHealth, so it does not depend on the enemy hero's
        // starting health.
        Assert.AreEqual(enemydummyhero.maxHealth-2, enemydummyhero.curHealth);
    }
}
