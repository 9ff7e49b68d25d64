/*
 * Checks only that a side-0 card built with number 44 reports that number through cardNumber, on a
 * freshly replaced GameModel.model.
 */
using SharpUnit;

public class se044_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 44;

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
    #endregion
}
