/*
 * Tests card 45's ability against side-1 targets. SetUp gives side 0 six resource cards. One test
 * expects paying the ability cost to drop available mana from 6 to 3, and two tests check the
 * damage dealt to targets that start at 3 and at 8 health.
 */
using SharpUnit;

public class se045_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 45;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
        WarriorCard resource0 = new WarriorCard (26, 0);
        WarriorCard resource1 = new WarriorCard (26, 0);
        WarriorCard resource2 = new WarriorCard (26, 0);
        WarriorCard resource3 = new WarriorCard (26, 0);
        WarriorCard resource4 = new WarriorCard (26, 0);
        WarriorCard resource5 = new WarriorCard (26, 0);
        // The six resources are what the first UpdateAvailableMana in TestCostResource counts as 6
        // mana.
        GameModel.AddResource (resource0);
        GameModel.AddResource (resource1);
        GameModel.AddResource (resource2);
        GameModel.AddResource (resource3);
        GameModel.AddResource (resource4);
        GameModel.AddResource (resource5);
    }
    public override void TearDown ()
    {
    }
    [Test]
    public void TestCostResource ()
    {
        Assert.AreEqual (6, GameModel.ResourcesCount ());
        GameModel.UpdateAvailableMana ();
        Assert.AreEqual (6, GameModel.availableMana);
        WarriorCard target = new WarriorCard (26, 1);
        GameModel.AddAlly (target);
        GameModel.AddAlly (testCard);
        testCard.SetTarget (target);
        testCard.OnUseAbility (target);
        // The loop below pays the cost by hand: each resource whose cardNumber reads 0 is reset
        // with SetCard(-1, 0) and counted in act0, and the break stops it once act0 reaches
        // AttackCost. If AttackCost were 0, act0 would already be 1 at the first check, so every
        // matching resource would be reset.
        int act0 = 0;
        int AttackCost = testCard.AbilityCost ();
        int cost = 0;
        for (int i = 0; i < GameModel.ResourcesCount (); i ++) {
            if (GameModel.GetResource (i).cardNumber == 0) {
                GameModel.GetResource (i).SetCard (-1, cost);
                act0 ++;
                if (act0 == AttackCost)
                    break;
            }
        }
        GameModel.UpdateAvailableMana ();
        // The expected fall from 6 to 3 needs three resources to be spent.
        Assert.AreEqual (3, GameModel.availableMana);
    }
    [Test]
    public void TestUseAbilityLowHP ()
    {
        WarriorCard target = new WarriorCard (26, 1);
        GameModel.AddAlly (target);
        Assert.AreEqual (3, target.curHealth);
        GameModel.AddAlly (testCard);
        testCard.SetTarget (target);
        // The 3-health target is expected at 0 straight after OnUseAbility, with no Update call.
        testCard.OnUseAbility (target);
        Assert.AreEqual (0, target.curHealth);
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
        // The 8-health target is checked only after target.Update(2f), and is then expected at 4.
        target.Update (2f);
        Assert.AreEqual (4, target.curHealth);
    }
    #endregion
}
