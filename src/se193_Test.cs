/*
 * Tests card 193 as an item: each use of its ability is expected to draw one card for the current
 * side.
 */
using UnityEngine;
using SharpUnit;

public class se193_Test : TestCase
{
    private static int CARD_NUMBER = 193;

    private WarriorCard testCard;

    public se193_Test() { }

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
    public void TestUseAbility()
    {
        WarriorCard a = new WarriorCard(1, 0);
        GameModel.SetHero(a);

        WarriorCard b = new WarriorCard(1, 1);
        GameModel.SetHero(b);
        // The deck holds nine cards, and five draws for the current side leave five in hand before
        // the ability is used.
        GameModel.AddDeck(new WarriorCard(76, 0));
        GameModel.AddDeck(new WarriorCard(76, 0));
        GameModel.AddDeck(new WarriorCard(76, 0));
        GameModel.AddDeck(new WarriorCard(76, 0));
        GameModel.AddDeck(new WarriorCard(76, 0));
        GameModel.AddDeck(new WarriorCard(76, 0));
        GameModel.AddDeck(new WarriorCard(76, 0));
        GameModel.AddDeck(new WarriorCard(76, 0));
        GameModel.AddDeck(new WarriorCard(76, 0));
        GameModel.Draw(GameModel.CurSide());
        GameModel.Draw(GameModel.CurSide());
        GameModel.Draw(GameModel.CurSide());
        GameModel.Draw(GameModel.CurSide());
        GameModel.Draw(GameModel.CurSide());

        GameModel.AddItem(testCard);
        // Shadow energy is written straight onto the hero before CanUseAbility is checked.
        a.shadowEnergy = 15;
        Assert.True(testCard.CanUseAbility());
        testCard.OnUseAbility(testCard);
        // Traced through the asserts, the hand goes 5 → 6 after the first use and 6 → 7 after the
        // second.
        Assert.AreEqual(6, GameModel.HandCount());
        // The ability is un-exhausted by hand between uses. After the second use it is not reset,
        // and CanUseAbility is expected to be false.
        testCard.SetAbilityExhausted(false);
        Assert.True(testCard.CanUseAbility());
        testCard.OnUseAbility(testCard);
        Assert.AreEqual(7, GameModel.HandCount());
        Assert.False(testCard.CanUseAbility());
    }
}
