/*
 * Checks that card 94, cast with no target, takes 2 health from every enemy ally. Starting at 4
 * and 3, the two allies must end at 2 and 1 once each has run Update(7f).
 */
using SharpUnit;

public class se094_Test : TestCase
{
    static private int CARD_NUMBER = 94;

    // setup
    private WarriorCard testCard;
    public se094_Test() { }
    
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
    public void TestDamageEnemy() {

        WarriorCard enemy_ally1 = new WarriorCard(21, Side.ENEMY);
        GameModel.AddAlly(enemy_ally1);
        WarriorCard enemy_ally2 = new WarriorCard(26, Side.ENEMY);
        GameModel.AddAlly(enemy_ally2);

        Assert.AreEqual(4, enemy_ally1.curHealth);
        Assert.AreEqual(3, enemy_ally2.curHealth);

        // No hero or self unit is on the board, so only the enemy allies can show the effect.
        testCard.OnCast();

        enemy_ally1.Update(7f);
        enemy_ally2.Update(7f);

        Assert.AreEqual(2, enemy_ally1.curHealth);
        Assert.AreEqual(1, enemy_ally2.curHealth);
    }
}
