/*
 * Tests hero card 5's untargeted ability. With 5 shadow energy, CanUseAbility is true and
 * OnUseAbility(null) runs. Each ally on both sides is then advanced with Update(6.5f) before the
 * graveyard and the remaining health are checked.
 */
using SharpUnit;
using SharpUnit.Decorators;


public class se005_Test : TestCase
{
    private static int CARD_NUMBER = 5;
    private WarriorCard testCard;

    public se005_Test() {}

    public override void SetUp ()
    {
        GameModel.model = new GameModel ();

        testCard = new WarriorCard (5, 0);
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
    public void TargetIsDamaged ()
    {
        WarriorCard enemy = new WarriorCard (2, 1);
        GameModel.SetHero (enemy);

        WarriorCard ally1 = new WarriorCard (21, 1); // cost 1
        GameModel.AddAlly (ally1);

        WarriorCard ally2 = new WarriorCard (22, 1); // cost 3
        GameModel.AddAlly (ally2);

        // This ally belongs to side 0 but is still expected in the graveyard, so the effect
        // reaches both sides.
        WarriorCard ally3 = new WarriorCard (23, 0); // cost 6
        GameModel.AddAlly (ally3);

        WarriorCard ally4 = new WarriorCard (31, 0); // cost 3, bd 3, wood
        GameModel.AddAlly (ally4);

        testCard.shadowEnergy = 5;
        Assert.AreEqual (true, testCard.CanUseAbility());
        testCard.OnUseAbility (null);

        // Every ally gets the same 6.5 step, and all four updates run before any assertion.
        ally1.Update (6.5f);
        ally2.Update (6.5f);
        ally3.Update (6.5f);
        ally4.Update (6.5f);

        Assert.True (GameModel.GraveyardContains (ally1));
        Assert.True (GameModel.GraveyardContains (ally2));
        Assert.True (GameModel.GraveyardContains (ally3));

        Assert.AreEqual (2, ally4.curHealth); // drop 4 to 2
    }
}
