/*
 * Checks that card 92, cast on a self ally, attaches to it and raises attack from 3 to 5. It also
 * checks that casting card 91 on the same ally removes that attachment along with card 91's own
 * and returns attack to 3.
 */
using System;
using SharpUnit;

public class se092_Test : TestCase
{
    static private int CARD_NUMBER = 92;

    // setup
    private WarriorCard testCard;
    public se092_Test() { }
    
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

        WarriorCard ally = new WarriorCard(21, Side.SELF);
        GameModel.AddAlly(ally);
        Assert.AreEqual(3, ally.attack);

        testCard.SetTarget(ally);
        testCard.OnCast();
        Assert.AreEqual(1, ally.attachedCards.Count);
        Assert.AreEqual(5, ally.attack);

        WarriorCard weaken = new WarriorCard(91, Side.SELF);
        ally.AttachCard(weaken);
        weaken.SetTarget(ally);
        weaken.OnCast();

        // Both results are checked straight after OnCast, with no Update call in between.
        Assert.AreEqual(0, ally.attachedCards.Count);
        Assert.AreEqual(3, ally.attack);
    }
}
