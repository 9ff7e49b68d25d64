/*
 * Tests card 122 attached to the side-0 ally kitty. After hero1 updates, hero1 is back from 25 to
 * 28 and kitty's health has fallen from 4 to 0.
 */
using SharpUnit;

public class se122_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 122; // Don't repeat this.

    public se122_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestUse() {
        WarriorCard hero1 = new WarriorCard(20, 0);
        GameModel.SetHero(hero1);

        WarriorCard kitty = new WarriorCard(50, 0);
        GameModel.AddAlly(kitty);
        Assert.AreEqual(4, kitty.curHealth);
        Assert.AreEqual(28, hero1.curHealth);
        // Damage(3) leaves hero1 3 short of 28, which is what it gets back.
        hero1.Damage(3);
        Assert.AreEqual(25, hero1.curHealth);
        kitty.AttachCard(testCard);
        testCard.SetTarget(kitty);
        testCard.OnCast();

        // The change shows after hero1.Update(5), not straight after OnCast.
        hero1.Update(5);
        Assert.AreEqual(28, hero1.curHealth);
        Assert.AreEqual(0, kitty.curHealth);
    }

}
