/*
 * Tests card 115 cast for the side-0 hero. The hero cannot attack before the cast and can
 * afterwards. Once RemoveItem takes the card away, the hero again cannot attack, so the effect
 * lasts only while the card is held as an item.
 */
using SharpUnit;

public class se115_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 115; // Don't repeat this.

    public se115_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }

    public override void TearDown() {}

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestUse()
    {
        bool expected = true;
        WarriorCard team2Hero = new WarriorCard(17, 0);
        GameModel.SetHero(team2Hero);
        WarriorCard team1Hero = new WarriorCard(17, 1);
        GameModel.SetHero(team1Hero);

        // A hero that has just been set cannot attack yet.
        Assert.True(!team2Hero.CanAttack());
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        Assert.True(team2Hero.CanAttack() == expected);
        GameModel.RemoveItem(testCard);
        Assert.True(!team2Hero.CanAttack());
    }

}
