/*
 * Tests card 192 as an item: casting it is expected to take one point of shadow energy from the
 * hero.
 */
using UnityEngine;
using SharpUnit;

public class se192_Test : TestCase
{
    private static int CARD_NUMBER = 192;

    private WarriorCard testCard;

    public se192_Test() { }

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
    public void OurHeroLoseSE()
    {
        WarriorCard heroCard1 = new WarriorCard(2, 0);

        GameModel.SetHero(heroCard1);
        // Shadow energy is set to 10 by hand so the drop to 9 after OnCast can be checked exactly.
        GameModel.GetHero().SetShadowEnergy(10);
        Assert.AreEqual(10, GameModel.GetHero().shadowEnergy);

        GameModel.AddItem(testCard);
        testCard.OnCast();
        Assert.AreEqual(9, GameModel.GetHero().shadowEnergy);
    }

}
