/*
 * Tests card 54 growing when its attack kills an enemy card. Attack and health are each expected
 * to rise by 1 when the killed side-1 card is an ally, and to stay unchanged when that card's type
 * is set to Hero. In both tests a card-1 enemy is added first and is expected to be the one enemy
 * ally left.
 */
using SharpUnit;

public class se054_Test : TestCase
{
    private WarriorCard testCard;
    private WarriorCard enemyCard0;
    private WarriorCard enemyCard1;
    private static int CARD_NUMBER = 54;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
        GameModel.AddAlly (testCard);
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
    public void TestOnAttackDamageAlly ()
    {
        int startAttack = testCard.attack;
        int startHealth = testCard.curHealth;
        enemyCard0 = new WarriorCard (1, 1);
        GameModel.AddAlly (enemyCard0);
        enemyCard1 = new WarriorCard (21, 1);
        // Health 1 makes the attack lethal, so the kill path is what gets checked.
        enemyCard1.curHealth = 1;
        GameModel.AddAlly (enemyCard1);
        GameModel.Attack (testCard, enemyCard1);
        Assert.AreEqual (0, enemyCard1.curHealth);
        Assert.AreEqual (1, GameModel.EnemyAlliesCount ());
        Assert.AreEqual (startAttack + 1, testCard.attack);
        Assert.AreEqual (startHealth + 1, testCard.curHealth);
    }
    [Test]
    public void TestOnAttackDamageHero ()
    {
        int startAttack = testCard.attack;
        int startHealth = testCard.curHealth;
        enemyCard0 = new WarriorCard (1, 1);
        GameModel.AddAlly (enemyCard0);
        enemyCard1 = new WarriorCard (21, 1);
        // This is the only change from the ally test; the card still goes in through AddAlly, and
        // one enemy ally is expected to remain afterwards as before.
        enemyCard1.cardType = CardTypeEnum.Hero;
        enemyCard1.curHealth = 1;
        GameModel.AddAlly (enemyCard1);
        GameModel.Attack (testCard, enemyCard1);
        Assert.AreEqual (0, enemyCard1.curHealth);
        Assert.AreEqual (1, GameModel.EnemyAlliesCount ());
        Assert.AreEqual (startAttack, testCard.attack);
        Assert.AreEqual (startHealth, testCard.curHealth);
    }
    #endregion
}
