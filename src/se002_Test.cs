/*
 * Checks that hero card 2 keeps its number, and that its attack with side-0 item 184 leaves enemy
 * ally 46 at 2 health.
 */
using SharpUnit;
using SharpUnit.Decorators;


public class se002_Test : TestCase
{
    /// <summary>
    /// Expected cardNumber, matching the constructor argument used in SetUp.
    /// </summary>
    private static int CARD_NUMBER = 2;
    private WarriorCard testCard;

    public se002_Test() {}

    public override void SetUp ()
    {
        GameModel.model = new GameModel ();

        testCard = new WarriorCard (2, 0);
        GameModel.SetHero (testCard);
    }

    public override void TearDown ()
    {
    }

    [Test]
    public void TestSetup ()
    {
        Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestTargetIsDamaged ()
    {
        WarriorCard enemy = new WarriorCard (11, 1);
        GameModel.SetHero (enemy);

        WarriorCard ally1 = new WarriorCard (46, 1);
        GameModel.AddAlly (ally1);

        WarriorCard item = new WarriorCard (184, 0); // items make us do damage
        GameModel.AddItem (item);

        GameModel.Attack (testCard, ally1);
        Assert.AreEqual (2, ally1.curHealth);
    }
}
