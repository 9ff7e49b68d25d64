/*
 * Checks specific rule interactions on small boards, each built on a fresh GameModel. The boards
 * are driven through Attack, Cast, EndTurn, Update or a card's own methods. Each test then asserts
 * health, attack, attachments, hand counts or graveyard contents. Several tests take the expected
 * damage from a card's own attack field instead of a fixed number.
 */
using System;
using SharpUnit.Decorators;
using SharpUnit;
using System.Collections.Generic;


public class Bugs_Test : TestCase
{
    public Bugs_Test() {}

    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
    }

    [Test]
    public void TestName()
    {
    }

    [Test]
    public void TestBugSE167()
    {
        WarriorCard card1 = new WarriorCard (1, 0);
        GameModel.SetHero (card1);

        WarriorCard stand = new WarriorCard (106, 0);
        GameModel.AddHand (stand);
        // Cast puts card 106 into play for side 0 before the hero attacks.
        GameModel.Cast (stand);

        WarriorCard enemyAlly = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyAlly);

        GameModel.Attack (card1, enemyAlly);
        // Card 106 on side 0 makes side 0's hero attacks undefendable, so the hero takes no
        // retaliation damage.
        Assert.AreEqual (card1.maxHealth, card1.curHealth);
    }

    [Test]
    public void TestBugSE148()
    {
        WarriorCard hero = new WarriorCard (10, 0);
        GameModel.SetHero (hero);

        WarriorCard item = new WarriorCard (103, 0);
        GameModel.AddItem (item);

        WarriorCard card1 = new WarriorCard (21, 0);
        GameModel.AddDeck (card1);

        GameModel.SetCurSide (1);
        WarriorCard enemyHero = new WarriorCard (1, 1);
        GameModel.SetHero (enemyHero);

        WarriorCard card2 = new WarriorCard (21, 1);
        GameModel.AddDeck (card2);

        // Side 1's hero attacks side 0's hero, and each side has one deck card. The enemy's health
        // loss must equal the side-0 item's attack value.
        GameModel.Attack (enemyHero, hero);
        Assert.AreEqual (enemyHero.maxHealth - item.attack, enemyHero.curHealth);


        GameModel.SetCurSide (0);

        // Both hands started empty, and side 0 must now hold one card while side 1 holds none.
        Assert.AreEqual (1, GameModel.HandCount());
        Assert.AreEqual (0, GameModel.EnemyHandCount());
    }

    [Test]
    public void TestBugSE97()
    {
        WarriorCard thisCard = new WarriorCard (7, 0);
        GameModel.SetHero (thisCard);

        WarriorCard enemyHero = new WarriorCard (3, 1);
        GameModel.SetHero (enemyHero);

        GameModel.SetCurSide (1);
        WarriorCard jade = new WarriorCard (86, 1);
        GameModel.AddHand (jade);

        // Side 1 casts card 86 on its own hero, and it stays attached.
        jade.SetTarget (enemyHero);
        GameModel.Cast (jade);

        Assert.AreEqual (1, enemyHero.attachedCards.Count);

        GameModel.SetCurSide (0);

        // Side 0's hero 7 must then find no ability targets.
        List<WarriorCard> targets = thisCard.GetAbilityTargets();

        Assert.AreEqual(0, targets.Count);
    }

    [Test]
    public void TestBugSE151()
    {
        WarriorCard card1 = new WarriorCard (1, 0);
        GameModel.SetHero (card1);

        WarriorCard item = new WarriorCard (186, 0);
        GameModel.AddItem (item);

        WarriorCard enemyAlly = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyAlly);

        GameModel.Attack (card1, enemyAlly);
        // The enemy ally loses exactly the item's attack, and the hero loses exactly the ally's
        // attack.
        Assert.AreEqual (enemyAlly.maxHealth - item.attack, enemyAlly.curHealth);
        Assert.AreEqual (card1.maxHealth - enemyAlly.attack, card1.curHealth);
    }

    [Test]
    public void TestBugSE197()
    {
        WarriorCard card1 = new WarriorCard (10, 0);
        GameModel.SetHero (card1);

        WarriorCard item = new WarriorCard (103, 0);
        GameModel.AddItem (item);

        WarriorCard card2 = new WarriorCard (104, 0);
        card2.SetTarget (item);
        // OnCast is called directly instead of GameModel.Cast to attach card 104 to the item, and
        // durability is then set to 1.
        card2.OnCast();

        Assert.AreEqual (1, item.attachedCards.Count);
        item.durability = 1;


        WarriorCard enemyAlly = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyAlly);

        // No assertion follows, so the test passes if the attack completes without an exception.
        GameModel.Attack (card1, enemyAlly);
    }

    [Test]
    public void TestBugSE137()
    {
        WarriorCard bottomloader = new WarriorCard (85, 0);
        GameModel.AddItem (bottomloader);

        GameModel.SetCurSide (1);
        WarriorCard turncoat = new WarriorCard (128, 1);
        GameModel.AddItem (turncoat);

        WarriorCard ally = new WarriorCard (21, 1);
        GameModel.AddAlly (ally);

        // After one Update(5.0f) on the side-1 ally, both that ally and the side-0 item 85 are
        // expected in the graveyard.
        ally.Update(5.0f);

        Assert.True (GameModel.GraveyardContains (ally));
        Assert.True (GameModel.GraveyardContains (bottomloader));
    }

    [Test]
    public void TestBugSE129()
    {
        WarriorCard pyromancer = new WarriorCard (32, 0);
        GameModel.AddAlly (pyromancer);

        // Traced attack: 3 at start, 2 after EndTurn, 1 after side-1 card 100 is cast, 2 after the
        // next EndTurn, 3 once card 100 takes 99 damage, and 2 again after the last EndTurn.
        Assert.AreEqual (3, pyromancer.attack);
        GameModel.EndTurn();
        Assert.AreEqual (2, pyromancer.attack);

        WarriorCard card1 = new WarriorCard (100, 1);
        GameModel.AddHand (card1);
        GameModel.Cast (card1);
        Assert.AreEqual (1, pyromancer.attack);

        GameModel.EndTurn();
        Assert.AreEqual (2, pyromancer.attack);

        card1.Damage (99);
        Assert.AreEqual (3, pyromancer.attack);

        GameModel.EndTurn();
        Assert.AreEqual (2, pyromancer.attack);
    }

}
