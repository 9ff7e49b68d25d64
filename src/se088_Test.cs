/*
 * Checks card 88 on a fresh GameModel. TestUse casts it as the only card in the self hand, with
 * two cards in the self deck, and expects both deck cards to arrive in the hand.
 * TestAI_ActionScore expects AI_ActionScore to be -100 on an empty board and with one enemy ally,
 * 100 once there are two enemy allies, and -100 again after six cards are added to the self hand.
 */
using SharpUnit;

public class se088_Test : TestCase
{
    static private int CARD_NUMBER = 88;

    // setup
    private WarriorCard testCard;
    public se088_Test() { }
    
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

        WarriorCard hero = new WarriorCard(3, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard dummyhero = new WarriorCard(3, Side.ENEMY);
        GameModel.SetHero(dummyhero);

        WarriorCard enemy_ally1 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(enemy_ally1);
        WarriorCard enemy_ally2 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(enemy_ally2);

        WarriorCard dealingcard = new WarriorCard(21, Side.SELF);
        GameModel.AddDeck(dealingcard);

        WarriorCard med_book = new WarriorCard(26, Side.SELF);
        GameModel.AddDeck(med_book);

        GameModel.SetCurSide(Side.SELF);

        GameModel.AddHand(testCard); // simulate drawing til hand overflows
        
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.GetHand(0) == testCard);
        // After the cast the hand holds two cards and no longer holds testCard. med_book, added to
        // the deck last, is at index 0, and dealingcard, added first, is at index 1.
        GameModel.Cast(testCard);
        Assert.AreEqual(2, GameModel.HandCount());
        Assert.True(GameModel.GetHand(0) == med_book);
        Assert.True(GameModel.GetHand(1) == dealingcard);
    }

    [Test]
    public void TestAI_ActionScore() {

        Assert.AreEqual(-100f, testCard.AI_ActionScore());

        WarriorCard ally1 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(ally1);

        Assert.AreEqual(-100f, testCard.AI_ActionScore());

        WarriorCard ally2 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(ally2);

        Assert.AreEqual(100f, testCard.AI_ActionScore());

        // The six hand cards are Side.SELF. With them in hand the score returns to -100 even
        // though both enemy allies are still on the board.
        WarriorCard enemycard1 = new WarriorCard(21, Side.SELF);
        GameModel.AddHand(enemycard1);
        WarriorCard enemycard2 = new WarriorCard(26, Side.SELF);
        GameModel.AddHand(enemycard2);
        WarriorCard enemycard3 = new WarriorCard(26, Side.SELF);
        GameModel.AddHand(enemycard3);
        WarriorCard enemycard4 = new WarriorCard(26, Side.SELF);
        GameModel.AddHand(enemycard4);
        WarriorCard enemycard5 = new WarriorCard(26, Side.SELF);
        GameModel.AddHand(enemycard5);
        WarriorCard enemycard6 = new WarriorCard(26, Side.SELF);
        GameModel.AddHand(enemycard6);

        Assert.AreEqual(-100f, testCard.AI_ActionScore());

    }
}
