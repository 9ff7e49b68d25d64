/*
 * Checks how card 43 takes damage. It starts at 4 health: a 1-point hit is expected to leave it at
 * 4, a 4-point hit at 1, and a 5-point hit at 0.
 */
using SharpUnit;

public class se043_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 43;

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
    public void TestReceiveDamage ()
    {
        Assert.AreEqual (4, testCard.curHealth);
        testCard.Damage (1);
        Assert.AreEqual (4, testCard.curHealth);
        // Losing 3 from a 4-point hit and nothing from a 1-point hit both fit one point being
        // absorbed per hit.
        testCard.Damage (4);
        Assert.AreEqual (1, testCard.curHealth);
    }
    [Test]
    public void TestReceiveALotOfDamage ()
    {
        Assert.AreEqual (4, testCard.curHealth);
        testCard.Damage (5);
        Assert.AreEqual (0, testCard.curHealth);
    }
    #endregion
}
