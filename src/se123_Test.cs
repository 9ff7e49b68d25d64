/*
 * Tests card 123. Side 0 has two cards in its graveyard and hero1 is at 27 of 30. Casting the card
 * and updating hero1 restores hero1 to 30. The graveyard is then left holding only the cast card.
 */
using SharpUnit;

public class se123_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 123; // Don't repeat this.

    public se123_Test() {}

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
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);
        Assert.AreEqual(30, hero1.curHealth);
        hero1.Damage(3);
        Assert.AreEqual(27, hero1.curHealth);

        GameModel.SetCurSide(0);
        WarriorCard mouse = new WarriorCard(21, 0);
        WarriorCard mouse2 = new WarriorCard(26, 0);
        GameModel.AddGraveyard(mouse);
        GameModel.AddGraveyard(mouse2);
        // Both graveyard cards are side 0's, and side 0 is made current again just before the
        // cast.
        Assert.AreEqual(2, GameModel.GraveyardCount());

        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        hero1.Update(7);
        // The two mice leave the graveyard and the cast card ends up there, so the count is 1.
        Assert.AreEqual(30, hero1.curHealth);
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.True(GameModel.GraveyardContains(testCard) == expected);
    }
}
