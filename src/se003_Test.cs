/*
 * Checks that hero card 3 keeps its number, and that its attack with side-0 item 187 leaves enemy
 * ally 21 at 2 health.
 */
using SharpUnit;
using SharpUnit.Decorators;


public class se003_Test : TestCase
{
    /// <summary>
    /// Expected cardNumber, matching the constructor argument used in SetUp.
    /// </summary>
    private static int CARD_NUMBER = 3;
    private WarriorCard testCard;

    public se003_Test() {}

    public override void SetUp ()
    {
        GameModel.model = new GameModel ();

        testCard = new WarriorCard (3, 0);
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
        WarriorCard enemy = new WarriorCard (2, 1);
        GameModel.SetHero (enemy);

        WarriorCard ally = new WarriorCard (21, 1); // cost 1
        GameModel.AddAlly (ally);

        WarriorCard item = new WarriorCard (187, 0); // items make us do damage
        GameModel.AddItem (item);

        GameModel.Attack (testCard, ally);
        Assert.AreEqual (2, ally.curHealth);
    }
}
