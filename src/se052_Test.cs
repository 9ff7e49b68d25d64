/*
 * Tests card 52, which reports isDefender and starts at 1 health and 2 attack. A side-1 attacker
 * with 2 attack and 1 health is expected to die while card 52 keeps its health, and attacking it
 * is expected to use up the attacker's action. Once Stone(1) is applied, card 52 is expected to
 * die without hurting the attacker.
 */
using SharpUnit;

public class se052_Test : TestCase
{
    private WarriorCard testCard;
    /// <summary>
    /// Shared by the three attack tests but built inside each of them, not in SetUp.
    /// </summary>
    private WarriorCard enemyAlly;
    private static int CARD_NUMBER = 52;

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
        Assert.AreEqual (true, testCard.isDefender);
    }
    [Test]
    public void TestDefender ()
    {
        enemyAlly = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyAlly);
        enemyAlly.attack = 2;
        enemyAlly.curHealth = 1;
        Assert.AreEqual (1, testCard.curHealth);
        Assert.AreEqual (2, testCard.attack);
        // The attacker's 2 attack would be enough to kill card 52 at 1 health, yet card 52 is
        // expected to keep 1 and the attacker to end at 0.
        GameModel.Attack (enemyAlly, testCard);
        Assert.AreEqual (1, testCard.curHealth);
        Assert.AreEqual (0, enemyAlly.curHealth);
    }
    [Test]
    public void TestAttacker ()
    {
        enemyAlly = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyAlly);
        enemyAlly.attack = 2;
        enemyAlly.curHealth = 50;
        enemyAlly.maxHealth = 50;
        // Clearing exhaustion and making side 1 current leave enemyAlly as the only action-ready
        // card, so highlightedCards holds exactly that card.
        enemyAlly.SetExhausted (false);
        GameModel.SetCurSide (1);
        GameModel.GetActionReadyCards ();
        Assert.AreEqual (1, GameModel.highlightedCards.Count);
        Assert.True (GameModel.highlightedCards.Contains (enemyAlly));
        GameModel.Attack (enemyAlly, testCard);
        // enemyAlly survives with its 50 health, but after attacking it is expected to be gone
        // from the action-ready list.
        GameModel.GetActionReadyCards ();
        Assert.AreEqual (0, GameModel.highlightedCards.Count);
    }
    [Test]
    public void TestDisabled ()
    {
        GameModel.SetCurSide (1);
        // With Stone(1) applied before the attack, card 52 is expected at 0 health and the
        // attacker at full health.
        testCard.Stone (1);
        enemyAlly = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyAlly);
        Assert.AreEqual (1, testCard.curHealth);
        Assert.AreEqual (2, testCard.attack);
        GameModel.Attack (enemyAlly, testCard);
        Assert.AreEqual (0, testCard.curHealth);
        Assert.AreEqual (enemyAlly.maxHealth, enemyAlly.curHealth);
    }
    #endregion
}
