/*
 * Tests card 51's attack bonus. With card 51 in play, one card-21 ally is expected to deal 1 extra
 * damage to the enemy hero. Card 51 itself and a second card-21 ally are expected to deal only
 * their attack, and a hero holding an item gets no bonus.
 */
using SharpUnit;

public class se051_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 51;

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
    public void TestBonus ()
    {
        WarriorCard enemyHero = new WarriorCard (1, 1);
        GameModel.SetHero (enemyHero);
        GameModel.AddAlly (testCard);
        WarriorCard ally0 = new WarriorCard (21, 0);
        GameModel.AddAlly (ally0);
        WarriorCard ally1 = new WarriorCard (21, 0);
        GameModel.AddAlly (ally1);
        GameModel.Attack (testCard, enemyHero);
        Assert.AreEqual (enemyHero.maxHealth - testCard.attack, enemyHero.curHealth);
        // Health goes back to maxHealth between attacks, so each assertion measures a single
        // attack.
        enemyHero.curHealth = enemyHero.maxHealth;
        GameModel.Attack (ally0, enemyHero);
        // ally0 is expected to deal its attack plus 1, yet ally1, the same card number added after
        // it, is expected to deal only its attack.
        Assert.AreEqual (enemyHero.maxHealth - ally0.attack - 1, enemyHero.curHealth);
        enemyHero.curHealth = enemyHero.maxHealth;
        GameModel.Attack (ally1, enemyHero);
        Assert.AreEqual (enemyHero.maxHealth - ally1.attack, enemyHero.curHealth);
    }
    [Test]
    public void TestNoBonusForHeroes ()
    {
        WarriorCard hero = new WarriorCard (1, 0);
        GameModel.SetHero (hero);
        WarriorCard item = new WarriorCard (189, 0);
        GameModel.AddItem (item);
        GameModel.AddAlly (testCard);
        WarriorCard enemyHero = new WarriorCard (1, 1);
        GameModel.SetHero (enemyHero);
        GameModel.Attack (hero, enemyHero);
        // The expected loss equals item.attack, the value of the card added through AddItem, with
        // no extra point from card 51.
        Assert.AreEqual (enemyHero.maxHealth - item.attack, enemyHero.curHealth);
    }
    #endregion
}
