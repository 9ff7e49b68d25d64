/*
 * Tests that hero card 8 heals itself. With 4 shadow energy and health 10 below maximum, using the
 * ability with no target and then calling Update(3.0f) must leave it at 19 health.
 */
using SharpUnit;
using SharpUnit.Decorators;


public class se008_Test : TestCase
{
    private static int CARD_NUMBER = 8;
    private WarriorCard testCard;

    public se008_Test() {}

    public override void SetUp ()
    {
        GameModel.model = new GameModel ();

        testCard = new WarriorCard (8, 0);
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
    public void HeroIsHealed ()
    {
        testCard.shadowEnergy = 4;
        testCard.curHealth = testCard.maxHealth - 10;

        Assert.AreEqual (true, testCard.CanUseAbility());

        testCard.OnUseAbility (null); // drop 4

        testCard.Update (3.0f);
        // 19 is an absolute value, so it depends on card 8's maxHealth as well as on the healing.
        Assert.AreEqual (19, testCard.curHealth);
    }
}
