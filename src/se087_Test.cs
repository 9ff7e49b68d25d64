/*
 * Checks that card 87, cast from the self hand, makes CanViewTopCard true only while the self side
 * is current, and that OnKilled turns it off again.
 */
using SharpUnit;

public class se087_Test : TestCase
{
    static private int CARD_NUMBER = 87;

    // setup
    private WarriorCard testCard;
    public se087_Test() { }
    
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

        GameModel.SetCurSide(Side.SELF);

        Assert.AreEqual(false, GameModel.CanViewTopCard());
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.AreEqual(true, GameModel.CanViewTopCard());

        GameModel.SetCurSide(Side.ENEMY);
        
        Assert.AreEqual(false, GameModel.CanViewTopCard());

        // The side is switched back before OnKilled so that the final false comes from the kill
        // and not from the enemy side being current.
        GameModel.SetCurSide(Side.SELF);

        testCard.OnKilled();
        Assert.AreEqual(false, GameModel.CanViewTopCard());

    }
}
