/*
 * Tests card 46's ability, which trades its own health for attack. From 5 health and 2 attack,
 * using it is expected to leave 2 health and 5 attack, or 1 and 5 if the card first took 1 damage.
 * At 3 health the ability is expected to be unusable, and the traded stats are expected to last
 * past EndTurn.
 */
using SharpUnit;

public class se046_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 46;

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
    public void TestChangeStats ()
    {
        Assert.AreEqual (5, testCard.curHealth);
        Assert.AreEqual (2, testCard.attack);
        Assert.True (testCard.CanUseAbility ());
        // No target is passed; the ability acts on the card itself.
        testCard.OnUseAbility (null);
        Assert.AreEqual (2, testCard.curHealth);
        Assert.AreEqual (5, testCard.attack);
    }
    [Test]
    public void TestChangeStatsDamaged ()
    {
        Assert.AreEqual (5, testCard.curHealth);
        Assert.AreEqual (2, testCard.attack);
        testCard.Damage (1);
        Assert.AreEqual (4, testCard.curHealth);
        Assert.True (testCard.CanUseAbility ());
        testCard.OnUseAbility (null);
        // Health drops by 3 both times (5 to 2, 4 to 1), while attack ends at 5 either way rather
        // than rising by a fixed amount.
        Assert.AreEqual (1, testCard.curHealth);
        Assert.AreEqual (5, testCard.attack);
    }
    [Test]
    public void TestUnableToChangeStats ()
    {
        Assert.AreEqual (5, testCard.curHealth);
        Assert.AreEqual (2, testCard.attack);
        testCard.Damage (2);
        Assert.AreEqual (3, testCard.curHealth);
        // At 4 health CanUseAbility was true; after 2 damage, at 3, it is expected to be false.
        Assert.False (testCard.CanUseAbility ());
    }
    [Test]
    public void TestChangedStatsAfterTurnEnd ()
    {
        testCard.OnUseAbility (null);
        Assert.AreEqual (2, testCard.curHealth);
        Assert.AreEqual (5, testCard.attack);
        // Ending the turn is expected to leave the traded stats as they are.
        GameModel.EndTurn ();
        Assert.AreEqual (2, testCard.curHealth);
        Assert.AreEqual (5, testCard.attack);
    }
    #endregion
}
