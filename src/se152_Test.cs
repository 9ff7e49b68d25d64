using SharpUnit;
using UnityEngine;

public class se152_Test : TestCase
{
    private static int CARD_NUMBER = 152;
    private WarriorCard testCard;

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        // Only the card number is checked; the card's effect is not tested here.
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }
    public override void TearDown()
    {
    }
    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }
}
