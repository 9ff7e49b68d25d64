/*
 * Tests card 120, which is attached to a side-0 ally. Only kitty and rock are offered as targets,
 * not mouse. Its target gains 3 attack and 3 health. When that target dies, the remaining ally
 * gains 1 health. TestStolenCard casts a copy taken from side 1's deck. It expects the boost to go
 * to side 0's mouse only, and removing the attachment to leave mouse at 5.
 */
using System;
using System.Collections.Generic;
using SharpUnit;

public class se120_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 120; // Don't repeat this.

    public se120_Test() {}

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
    public void TestGetTargets()
    {
        WarriorCard mouse = new WarriorCard(21, 0);
        GameModel.AddAlly(mouse);
        WarriorCard kitty = new WarriorCard(49, 0);
        GameModel.AddAlly(kitty);
        WarriorCard rock = new WarriorCard(112, 0);
        GameModel.AddAlly(rock);

        // Of the three side-0 allies only kitty and rock come back; mouse is left out.
        List<WarriorCard> targets = testCard.GetTargets();
        Assert.AreEqual(2, targets.Count);
        Assert.True(targets.Contains(kitty));
        Assert.True(targets.Contains(rock));
    }

    [Test]
    public void TestAddAndRemove()
    {
        GameModel.AddHand(testCard);
        WarriorCard kitty = new WarriorCard(49, 0);
        GameModel.AddAlly(kitty);
        // Values are captured before the cast so the checks do not rest on the base stats of kitty
        // or mouse.
        int prevHealth = kitty.curHealth;
        int prevAttack = kitty.attack;
        WarriorCard mouse = new WarriorCard(21, 0);
        GameModel.AddAlly(mouse);
        int prevHealth2 = mouse.curHealth;

        testCard.SetTarget(kitty);
        testCard.OnCast();
        Assert.AreEqual(prevAttack + 3, kitty.attack);
        Assert.AreEqual(prevHealth + 3, kitty.curHealth);
        // kitty.Update(4) follows the lethal damage, and after it mouse has 1 more health than
        // before.
        kitty.Damage(99);
        kitty.Update(4);
        Assert.AreEqual(prevHealth2 + 1, mouse.curHealth);
    }

    [Test]
    public void TestStolenCard() {
        WarriorCard catTreat = new WarriorCard(120, 1);
        GameModel.AddDeck(catTreat);
        WarriorCard mouse = new WarriorCard(21, 0);
        GameModel.AddAlly(mouse);
        WarriorCard mouse2 = new WarriorCard(21, 1);
        GameModel.AddAlly(mouse2);
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);
        WarriorCard lightning = new WarriorCard(182, 0);
        GameModel.AddItem(lightning);
        Assert.AreEqual(4, mouse.curHealth);
        Assert.AreEqual(4, mouse2.curHealth);

        // The attack moves catTreat from side 1's deck into side 0's hand, where it is the only
        // card.
        GameModel.Attack(hero1, hero2);
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(catTreat));
        GameModel.Cast(catTreat);
        catTreat.SetTarget(mouse);
        catTreat.OnCast();
        Assert.AreEqual(1, mouse.attachedCards.Count);
        // Only side 0's mouse gains 3 (4 to 7); side 1's mouse2 stays at 4.
        Assert.AreEqual(7, mouse.curHealth);
        Assert.AreEqual(4, mouse2.curHealth);

        // Removing the attachment leaves mouse at 5, not back at 4, while mouse2 is untouched.
        mouse.RemoveAttachCards();
        Assert.AreEqual(0, mouse.attachedCards.Count);
        Assert.AreEqual(5, mouse.curHealth);
        Assert.AreEqual(4, mouse2.curHealth);
    }

}
