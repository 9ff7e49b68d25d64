/*
 * Checks card 89 in three tests on a fresh GameModel. In TestUse the self side casts it, and an
 * enemy ally added afterwards enters exhausted but is ready again after two EndTurn calls. The
 * other two tests put an enemy-owned copy into the self hand and cast it from there. The first
 * gets the copy through a self trap that takes it from the enemy deck; the second gets it by
 * casting a gravedigger card while the enemy graveyard holds one card. Over further turns, both
 * check that self allies enter with no attachments while enemy allies get that copy attached.
 */
using System;
using SharpUnit;

public class se089_Test : TestCase
{
    static private int CARD_NUMBER = 89;

    // setup
    private WarriorCard testCard;
    public se089_Test() { }
    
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
    public void TestUse() {

        bool bool1 = true;
        
        WarriorCard hero = new WarriorCard(3, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard enemyhero = new WarriorCard(3, Side.ENEMY);
        GameModel.SetHero(enemyhero);

        GameModel.SetCurSide(Side.SELF);

        GameModel.AddHand(testCard); 

        GameModel.Cast(testCard);

        WarriorCard ally = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(ally);

        Assert.True(ally.isExhausted == bool1);

        GameModel.EndTurn(); // enemy turn
        GameModel.EndTurn(); // back to you, you get to ready it
        Assert.True(!ally.isExhausted); // even though it now belongs to you, the unit is still yours at the time of Exhaust
    }

    [Test]
    public void TestStolenTrap() {

        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard enemyhero = new WarriorCard(1, Side.ENEMY);
        GameModel.SetHero(enemyhero);

        WarriorCard trap = new WarriorCard(182, Side.SELF);
        GameModel.AddItem(trap);

        WarriorCard medicalbook = new WarriorCard(89, Side.ENEMY);
        GameModel.AddDeck(medicalbook);

        GameModel.Attack(hero, enemyhero);

        // Attacking with the self trap in play must leave exactly one card in the self hand: the
        // enemy-owned copy taken from the enemy deck.
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(medicalbook));

        GameModel.Cast(medicalbook); // switch mode

        GameModel.EndTurn();
        GameModel.EndTurn(); // so it becomes yours again

        WarriorCard ally1 = new WarriorCard(21, Side.SELF);
        GameModel.AddAlly(ally1); // shouldn't exhaust

        Assert.AreEqual(0, ally1.attachedCards.Count); // shouldn't exhaust
        // ItemsCount is 2 with the copy among the items, so it is still in play as a self item
        // after both EndTurn calls.
        Assert.AreEqual(2, GameModel.ItemsCount());
        Assert.True(GameModel.ItemsContains(medicalbook));

        GameModel.EndTurn();

        WarriorCard ally2 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(ally2); // should exhaust twice

        // With the enemy side current after the third EndTurn, the new enemy ally must carry
        // exactly one attachment, the copy itself.
        Assert.AreEqual(1, ally2.attachedCards.Count); // should exhaust twice
        Assert.True(ally2.attachedCards.Contains(medicalbook));
    }

    [Test]
    public void TestStolenWithGravedigger() {

        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);
        hero.shadowEnergy = 5;

        WarriorCard gravedigger = new WarriorCard(169, Side.SELF);
        GameModel.AddItem(gravedigger);

        WarriorCard medicalbook = new WarriorCard(89, Side.ENEMY);
        GameModel.AddItem(medicalbook);

        WarriorCard ally1 = new WarriorCard(21, Side.SELF);
        GameModel.AddAlly(ally1);

        // In this test the copy starts as an enemy item already in play, and the self ally added
        // alongside it must get one attachment.
        Assert.AreEqual(1, ally1.attachedCards.Count);

        GameModel.EndTurn();
        GameModel.EndTurn();

        // After two turn ends, the self ally has lost that attachment and the enemy graveyard
        // holds one card.
        Assert.AreEqual(0, ally1.attachedCards.Count);
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());

        GameModel.Cast(gravedigger); // pick card from grave

        Assert.AreEqual(1, GameModel.HandCount());
        
        GameModel.Cast(medicalbook); // switch

        Assert.AreEqual(2, GameModel.ItemsCount());

        GameModel.EndTurn();
        GameModel.EndTurn();

        Assert.AreEqual(2, GameModel.ItemsCount());

        WarriorCard ally2 = new WarriorCard(21, Side.SELF);
        GameModel.AddAlly(ally2); // shouldn't exhaust

        Assert.AreEqual(0, ally2.attachedCards.Count); // shouldn't exhaust
        Assert.AreEqual(2, GameModel.ItemsCount());

        GameModel.EndTurn();

        WarriorCard ally3 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(ally3); // should exhaust twice

        Assert.AreEqual(1, ally3.attachedCards.Count);

    }
}
