/*
 * Tests card 57 dealing 2 extra damage to an attacker. The side-1 attacker is expected to lose
 * only 2 if card 57 died, its attack plus 2 if the attacker survived, and to end at 0 otherwise.
 */
using SharpUnit;

public class se057_Test : TestCase
{
    private WarriorCard testCard;
    private WarriorCard enemyCard;
    private static int CARD_NUMBER = 57;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
        GameModel.AddAlly (testCard);
        enemyCard = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyCard);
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
    public void TestOnDamage ()
    {
        int startHealth = enemyCard.curHealth;
        GameModel.Attack (enemyCard, testCard);
        // Neither card's stats are fixed by the test, so all three outcomes of the fight are
        // handled.
        if (testCard.curHealth == 0) {
            Assert.AreEqual (startHealth - 2, enemyCard.curHealth);
        }
        else if (enemyCard.curHealth > 0) {
            Assert.AreEqual (startHealth - testCard.attack - 2, enemyCard.curHealth);
        }
        else {
            Assert.AreEqual (0, enemyCard.curHealth);
        }
    }
    #endregion
}
