/*
 * Checks card 93 on a fresh GameModel. Casting it with a self ally and an enemy ally on the board
 * must drop both allies to curHealth 0 at once. Only after each ally gets an Update(5f) call are
 * the two ally counts checked, and both must be 0.
 */
using SharpUnit;

public class se093_Test : TestCase
{
    static private int CARD_NUMBER = 93;

    // setup
    private WarriorCard testCard;
    public se093_Test() { }
    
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

        WarriorCard hero = new WarriorCard(8, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard enemydummyhero = new WarriorCard(8, Side.ENEMY);
        GameModel.SetHero(enemydummyhero);
        WarriorCard ally = new WarriorCard(21, Side.SELF);
        GameModel.AddAlly(ally);
        WarriorCard enemy_ally = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(enemy_ally);

        GameModel.AddHand(testCard); // simulate drawing

        // OnCast is called directly on the card in hand rather than through GameModel.Cast.
        testCard.OnCast();

        Assert.AreEqual(0, ally.curHealth);
        Assert.AreEqual(0, enemy_ally.curHealth);

        ally.Update(5f);
        enemy_ally.Update(5f);

        Assert.AreEqual(0, GameModel.AlliesCount());
        Assert.AreEqual(0, GameModel.EnemyAlliesCount());
    }
}
