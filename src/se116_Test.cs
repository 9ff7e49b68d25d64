/*
 * Tests card 116, which heals a hero by 4 and strips attachments. In TestUse the side-1 attachment
 * is removed and the side-0 one is kept. The two stolen-card tests move a side-1 deck card into
 * side 0's hand through an attack. They expect an attachment whose ownerSide is 0 to stay even
 * when its originalOwner is 1, and the heal of 4 to happen whether one attachment is removed or
 * none.
 */
using System;
using SharpUnit;

public class se116_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 116; // Don't repeat this.

    public se116_Test() {}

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
    public void TestUse() {
        WarriorCard team2Hero = new WarriorCard(17, 0);
        GameModel.SetHero(team2Hero);
        // Hero 17 starts at 28, so Damage(5) leaves 23 and the heal has room to show.
        Assert.AreEqual(28, team2Hero.curHealth);
        team2Hero.Damage(5);
        Assert.AreEqual(23, team2Hero.curHealth);
        // bolt is a side-1 card and hands a side-0 card; both go on the same hero, so the cast can
        // be seen to tell them apart.
        WarriorCard bolt = new WarriorCard(73, 1);
        team2Hero.AttachCard(bolt);
        bolt.SetTarget(testCard);
        WarriorCard hands = new WarriorCard(114, 0);
        team2Hero.AttachCard(hands);
        hands.SetTarget(team2Hero);
        Assert.AreEqual(2, team2Hero.attachedCards.Count);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        // 23 + 4 = 27; bolt is gone and hands is the only attachment left.
        Assert.AreEqual(27, team2Hero.curHealth);
        Assert.AreEqual(1, team2Hero.attachedCards.Count);
        Assert.True(hands == team2Hero.attachedCards[0]);
    }

    [Test]
    public void TestWithStolenCards() {
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);
        Assert.AreEqual(30, hero1.curHealth);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);
        WarriorCard fireball = new WarriorCard(65, 0);
        GameModel.AddHand(fireball);
        GameModel.Cast(fireball);
        // Casting fireball on side 0 lifts hero1 from 30 to 40 and leaves it attached to hero1.
        Assert.AreEqual(40, hero1.curHealth);
        WarriorCard lightning = new WarriorCard(182, 0);
        GameModel.AddItem(lightning);
        GameModel.AddDeck(new WarriorCard(21, 0){originalOwner=0});
        WarriorCard reflect = new WarriorCard(116, 1){originalOwner = 1};
        GameModel.AddDeck(reflect);
        // After the attack, reflect is the only card in side 0's hand, with ownerSide 0 while
        // originalOwner stays 1.
        GameModel.Attack(hero1, hero2);
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(reflect));
        Assert.AreEqual(0, reflect.ownerSide);
        Assert.AreEqual(1, reflect.originalOwner);
        hero1.Damage(10);
        Assert.AreEqual(30, hero1.curHealth);
        // hero1 went from 40 to 30 after the 10 damage; the cast brings it to 34, and fireball
        // stays as the one attachment.
        GameModel.Cast(reflect);
        Assert.AreEqual(34, hero1.curHealth);
        Assert.AreEqual(1, hero1.attachedCards.Count);
    }

    [Test]
    public void TestWithStolenAttachment() {
        WarriorCard hero1 = new WarriorCard(1, 0);
        GameModel.SetHero(hero1);
        Assert.AreEqual(30, hero1.curHealth);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);
        WarriorCard lightning = new WarriorCard(182, 0);
        GameModel.AddItem(lightning);
        GameModel.AddDeck(new WarriorCard(21, 0){originalOwner=0});
        WarriorCard fireball = new WarriorCard(65, 1){originalOwner = 1};
        GameModel.AddDeck(fireball);
        // Here the card taken from side 1's deck is fireball itself; in hand its ownerSide becomes
        // 0.
        GameModel.Attack(hero1, hero2);
        Assert.AreEqual(1, GameModel.HandCount());
        Assert.True(GameModel.HandContains(fireball));
        Assert.AreEqual(0, fireball.ownerSide);
        Assert.AreEqual(1, fireball.originalOwner);
        GameModel.Cast(fireball);
        Assert.AreEqual(40, hero1.curHealth);
        hero1.Damage(10);
        WarriorCard hands = new WarriorCard(116, 0);
        GameModel.AddHand(hands);
        // hero1 is at 30 after losing 10 of 40; the cast heals it to 34 and keeps the stolen
        // fireball attached despite its originalOwner of 1.
        GameModel.Cast(hands);
        Assert.AreEqual(34, hero1.curHealth);
        Assert.AreEqual(1, hero1.attachedCards.Count);
    }

}
