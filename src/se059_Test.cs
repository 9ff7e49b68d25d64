/*
 * Tests card 59 drawing on attack. With it as the only side-0 ally, a card-20 defender on side 1
 * and two cards in side 0's deck, attacking is expected to raise the hand count by 1.
 */
using SharpUnit;

public class se059_Test : TestCase
{
    private WarriorCard testCard;
    private WarriorCard enemyCard;
    private WarriorCard testCard0;
    private WarriorCard testCard1;
    private static int CARD_NUMBER = 59;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
        GameModel.AddAlly (testCard);
        enemyCard = new WarriorCard (20, 1);
        GameModel.AddAlly (enemyCard);
        testCard0 = new WarriorCard (21, 0);
        GameModel.AddDeck (testCard0);
        testCard1 = new WarriorCard (22, 0);
        GameModel.AddDeck (testCard1);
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
    public void TestOnAttackDamage ()
    {
        Assert.AreEqual (1, GameModel.AlliesCount (0));
        // The hand count is read before the attack, so the check is relative and does not depend
        // on the starting hand size.
        int handCount = GameModel.HandCount ();
        GameModel.Attack (testCard, enemyCard);
        Assert.AreEqual (handCount + 1, GameModel.HandCount ());
    }
    #endregion
}
