/*
 * Tests card 58 against a card-57 attacker with 4 attack. One hit takes card 58 from 5 to 1 health
 * without touching side 0's hero. A second hit is expected to leave no side-0 allies and cost the
 * hero 2 health. Casting card 132 on it is expected to leave the hero at 30.
 */
using SharpUnit;

public class se058_Test : TestCase
{
    private WarriorCard heroCard;
    private WarriorCard testCard;
    private WarriorCard enemyCard;
    private static int CARD_NUMBER = 58;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
        heroCard = new WarriorCard (1, 0);
        enemyCard = new WarriorCard (57, 1);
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
    public void TestOnDamageButNotDie ()
    {
        GameModel.AddAlly (testCard);
        GameModel.AddAlly (enemyCard);
        GameModel.SetHero (heroCard);
        Assert.AreEqual (4, enemyCard.attack);
        Assert.AreEqual (5, testCard.curHealth);
        int heroHealth = heroCard.curHealth;
        // With both attack fields at 0, card 58 does no damage back, so only the attacker's 4
        // shapes the numbers.
        testCard.baseAttack = 0;
        testCard.attack = 0;
        GameModel.Attack (enemyCard, testCard);
        // 5 health minus 4 attack leaves 1, and the hero's health is expected to be unchanged.
        Assert.AreEqual (1, testCard.curHealth);
        Assert.AreEqual (heroHealth, heroCard.curHealth);
    }
    [Test]
    public void TestOnDamageAndDie ()
    {
        GameModel.AddAlly (testCard);
        GameModel.AddAlly (enemyCard);
        GameModel.SetHero (heroCard);
        int heroHealth = heroCard.curHealth;
        testCard.attack = 0;
        testCard.baseAttack = 0;
        GameModel.Attack (enemyCard, testCard);
        Assert.AreEqual (1, testCard.curHealth);
        GameModel.Attack (enemyCard, testCard);
        // AlliesCount(0) and the hero's health are read only after testCard.Update(3f) runs.
        testCard.Update (3f);
        Assert.AreEqual (0, GameModel.AlliesCount (0));
        Assert.AreEqual (heroHealth - 2, heroCard.curHealth);
    }
    [Test]
    public void TestWithRetreat ()
    {
        GameModel.AddAlly (testCard);
        GameModel.SetHero (heroCard);
        WarriorCard retreat = new WarriorCard (132, 0);
        GameModel.AddHand (retreat);
        retreat.SetTarget (testCard);
        // OnCast is called straight on the hand card after SetTarget, without GameModel.Cast.
        retreat.OnCast ();
        Assert.AreEqual (30, heroCard.curHealth);
    }
    #endregion
}
