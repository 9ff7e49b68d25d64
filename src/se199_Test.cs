/*
 * Resets the shared game model before each test and checks that a card built with number 199
 * reports that card number. The second test method has an empty body.
 */
using UnityEngine;
using SharpUnit;

public class se199_Test : TestCase
{
    private static int CARD_NUMBER = 199;

    private WarriorCard testCard;

    public se199_Test() { }

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }

    public override void TearDown()
    { }

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestIncreaseAttack()
    {
    }
}
