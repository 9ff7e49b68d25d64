/*
 * Tests card 48's summon effect. With three cards in hand and one in the deck, adding card 48 as
 * an ally is expected to raise the hand count from 3 to 4.
 */
using SharpUnit;

public class se048_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 48;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
        WarriorCard handCard0 = new WarriorCard (26, 0);
        WarriorCard handCard1 = new WarriorCard (26, 0);
        WarriorCard handCard2 = new WarriorCard (26, 0);
        GameModel.AddHand (handCard0);
        GameModel.AddHand (handCard1);
        GameModel.AddHand (handCard2);
        WarriorCard deckCard = new WarriorCard (26, 0);
        GameModel.AddDeck (deckCard);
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
    public void TestSummon ()
    {
        Assert.AreEqual (3, GameModel.HandCount ());
        // AddAlly alone, with no separate cast call, is what the test expects to grow the hand.
        GameModel.AddAlly (testCard);
        Assert.AreEqual (4, GameModel.HandCount ());
    }
    #endregion
}
