/*
 * Tests card 55's summon effect. With two cards in side 0's graveyard and an empty hand, adding a
 * card-55 ally is expected to move one graveyard card into the hand, leaving both counts at 1.
 */
using SharpUnit;

public class se055_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 55;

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
    public void TestMoveDiscardCardToHand ()
    {
        Assert.AreEqual (0, GameModel.GraveyardCount ());
        Assert.AreEqual (0, GameModel.HandCount ());
        WarriorCard graveCard0 = new WarriorCard (23, 0);
        GameModel.AddGraveyard (graveCard0);
        WarriorCard graveCard1 = new WarriorCard (24, 0);
        GameModel.AddGraveyard (graveCard1);
        Assert.AreEqual (2, GameModel.GraveyardCount ());
        // A new card 55 is summoned here instead of testCard; only its card number matters.
        WarriorCard summoned = new WarriorCard (55, 0);
        GameModel.AddAlly (summoned);
        // The graveyard count going from 2 to 1 while the hand goes from 0 to 1 shows one card was
        // moved, not drawn.
        Assert.AreEqual (1, GameModel.GraveyardCount ());
        Assert.AreEqual (1, GameModel.HandCount ());
        object.Equals (false, GameModel.GraveyardContains (graveCard0));
        object.Equals (true, GameModel.HandContains (graveCard0));
    }
    #endregion
}
