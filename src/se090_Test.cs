/*
 * Checks that casting card 90 from the self hand turns CanViewEnemyHand from false to true, and
 * that OnKilled turns it back to false.
 */
using SharpUnit;

public class se090_Test : TestCase
{
    static private int CARD_NUMBER = 90;

    // setup
    private WarriorCard testCard;
    public se090_Test() { }
    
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

        Assert.AreEqual(false, GameModel.CanViewEnemyHand());
        GameModel.AddHand(testCard);
        // This test never calls SetCurSide, so the cast runs on the side a fresh GameModel starts
        // with.
        GameModel.Cast(testCard);
        Assert.AreEqual(true, GameModel.CanViewEnemyHand());
        testCard.OnKilled();
        Assert.AreEqual(false, GameModel.CanViewEnemyHand());
    }
}
