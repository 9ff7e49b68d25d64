/*
 * Tests card 53. Its ability is expected to take a 3-health target to 1, and an 8-health target to
 * 6 after Update(2f). A hand copy is expected to lose CanCast while another card 53 is an ally,
 * and using the ability after Cast is expected to leave available mana at 2.
 */
using SharpUnit;

public class se053_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 53;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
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
    public void TestUseAbilityLowHP ()
    {
        WarriorCard target = new WarriorCard (26, 1);
        GameModel.AddAlly (target);
        Assert.AreEqual (3, target.curHealth);
        GameModel.AddAlly (testCard);
        testCard.SetTarget (target);
        testCard.OnUseAbility (target);
        // Both ability tests show a 2-point loss: 3 to 1 here, and 8 to 6 below.
        Assert.AreEqual (1, target.curHealth);
    }
    [Test]
    public void TestUseAbilityHighHP ()
    {
        WarriorCard target = new WarriorCard (40, 1);
        GameModel.AddAlly (target);
        Assert.AreEqual (8, target.curHealth);
        GameModel.AddAlly (testCard);
        testCard.SetTarget (target);
        testCard.OnUseAbility (target);
        target.Update (2f);
        Assert.AreEqual (6, target.curHealth);
    }
    [Test]
    public void TestUniqueAlly ()
    {
        WarriorCard handCard = new WarriorCard (53, 0);
        GameModel.AddHand (handCard);
        Assert.True (handCard.CanCast ());
        GameModel.AddAlly (testCard);
        // The hand copy is castable while no card 53 is in play, and it is expected not to be once
        // testCard, with the same number, is added as an ally.
        Assert.False (handCard.CanCast ());
    }
    [Test]
    public void TestUseAbility ()
    {
        GameModel.AddAlly (testCard);
        testCard.SetExhausted (false);
        WarriorCard target = new WarriorCard (21, 1);
        GameModel.AddAlly (target);
        GameModel.AddResource (new WarriorCard (21, 0));
        GameModel.AddResource (new WarriorCard (21, 0));
        GameModel.UpdateAvailableMana ();
        Assert.AreEqual (2, GameModel.availableMana);
        GameModel.Cast (testCard);
        testCard.SetTarget (target);
        testCard.OnUseAbility (target);
        // Mana still reads 2 after Cast and OnUseAbility, so neither is expected to spend it here,
        // while the target loses 2 health.
        Assert.AreEqual (2, GameModel.availableMana);
        Assert.AreEqual (target.maxHealth - 2, target.curHealth);
    }
    #endregion
}
