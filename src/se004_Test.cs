/*
 * Checks that hero card 4 keeps its number, and that its attack with side-0 item 187 leaves enemy
 * ally 21 at 1 health.
 */
using SharpUnit;
using SharpUnit.Decorators;


public class se004_Test : TestCase
{
    private static int CARD_NUMBER = 4;
    private WarriorCard testCard;

    public se004_Test() {}

    public override void SetUp ()
    {
        GameModel.model = new GameModel ();

        testCard = new WarriorCard (4, 0);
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
    public void TestTargetIsDamage ()
    {
        WarriorCard enemy = new WarriorCard (2, 1);
        GameModel.SetHero (enemy);

        WarriorCard ally = new WarriorCard (21, 1); // cost 1
        GameModel.AddAlly (ally);

        WarriorCard item = new WarriorCard (187, 0);
        GameModel.AddItem (item);

        GameModel.Attack (testCard, ally);
        // The same setup with hero 3 is expected to leave 2 health, so the difference comes from
        // the hero.
        Assert.AreEqual (1, ally.curHealth);
    }
}
