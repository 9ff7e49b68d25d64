/*
 * Tests card 50's ability, which is expected to stop a side-1 card from defending until the turn
 * ends. The ability is expected to be unusable at first, and usable after two EndTurn calls with a
 * side-1 ally added between them.
 */
using SharpUnit;

public class se050_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 50;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
        WarriorCard hero = new WarriorCard (1, 0);
        GameModel.SetHero (hero);
        WarriorCard enemyHero = new WarriorCard (1, 1);
        GameModel.SetHero (enemyHero);
        WarriorCard resource = new WarriorCard (26, 0);
        GameModel.AddResource (resource);
        GameModel.UpdateAvailableMana ();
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
    public void TestCanUseAbility ()
    {
        Assert.False (testCard.CanUseAbility ());
        GameModel.EndTurn ();
        // The enemy ally is added while side 1 is current, and the second EndTurn returns the turn
        // to side 0.
        WarriorCard enemyAlly = new WarriorCard (26, 1);
        GameModel.AddAlly (enemyAlly);
        GameModel.EndTurn ();
        Assert.True (testCard.CanUseAbility ());
    }
    [Test]
    public void TestUseAbility ()
    {
        WarriorCard target = new WarriorCard (26, 1);
        GameModel.AddAlly (target);
        Assert.True (target.CanDefend ());
        testCard.SetTarget (target);
        testCard.OnUseAbility (null);
        // The target comes from SetTarget, so OnUseAbility gets null; CanDefend is read only after
        // target.Update(1f).
        target.Update (1f);
        Assert.False (target.CanDefend ());
        // Ending the turn is expected to let the target defend again.
        GameModel.EndTurn ();
        Assert.True (target.CanDefend ());
    }
    #endregion
}
