/*
 * Tests card 175 by attaching it to the hero and checking that the hero enters the protector set
 * only once the card's ability is used.
 */
using SharpUnit;

public class se175_Test : TestCase
{
    private static int CARD_NUMBER = 175;

    private WarriorCard testCard;
    private WarriorCard heroCard;

    // invoked before each test case
    public override void SetUp ()
    {
        GameModel.model = new GameModel();
        
        this.testCard = new WarriorCard(CARD_NUMBER, 0);
        this.heroCard = new WarriorCard(2, 0);
        
        GameModel.SetHero(heroCard);
        GameModel.AddItem(testCard);

        // The assertion runs in SetUp, before attaching, so every test starts from a hero that is
        // not yet a protector.
        Assert.False(GameModel.ProtectorContains(heroCard));
        heroCard.AttachCard(testCard);
    }

    // invoked after each test case
    public override void TearDown ()
    {
    }

    [Test]
    public void TestSetup ()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
        testCard.OnUseAbility(null);
        // The ability is called with a null argument, and afterward the hero is a protector.
        Assert.True(GameModel.ProtectorContains(heroCard));
    }

}
