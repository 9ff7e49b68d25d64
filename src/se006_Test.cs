/*
 * Tests hero card 6's targeted ability. With 4 shadow energy it can be used, it reduces enemy ally
 * 21 to 0 health, and afterwards CanUseAbility returns false.
 */
using SharpUnit;
using SharpUnit.Decorators;


public class se006_Test : TestCase
{
    private static int CARD_NUMBER = 6;
    private WarriorCard testCard;

    public se006_Test() {}

    public override void SetUp ()
    {
        GameModel.model = new GameModel ();

        testCard = new WarriorCard (6, 0);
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
    public void TargetEnemyIsDamage ()
    {
        WarriorCard enemy = new WarriorCard (2, 1);
        GameModel.SetHero (enemy);

        WarriorCard ally1 = new WarriorCard (21, 1); // cost 1
        GameModel.AddAlly (ally1);

        WarriorCard ally2 = new WarriorCard (22, 1); // cost 3
        GameModel.AddAlly (ally2);

        testCard.shadowEnergy = 4;
        Assert.AreEqual (true, testCard.CanUseAbility());
        // The target is set first and then passed to OnUseAbility as well.
        testCard.SetTarget (ally1);
        testCard.OnUseAbility (ally1);

        Assert.AreEqual (0, ally1.curHealth);

        // After one use, the hero must no longer be able to use the ability.
        Assert.AreEqual (false, testCard.CanUseAbility());
    }
}
