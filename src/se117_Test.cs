/*
 * Tests card 117. SetUp also puts two cards in each side's deck before every test, ahead of the
 * EndTurn calls. TestAI_ActionScore expects -100 until side 0 has an ally that has been through a
 * turn, then a score that grows with such allies. TestUse expects the cast to give side-0 allies
 * +2 attack and to stop bird's attack from hurting hero1. A single EndTurn undoes both effects.
 */
using SharpUnit;

public class se117_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 117; // Don't repeat this.

    public se117_Test() {}

    public override void SetUp()
    {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
        GameModel.AddDeck(new WarriorCard(1, 0));
        GameModel.AddDeck(new WarriorCard(1, 0));
        GameModel.AddDeck(new WarriorCard(1, 1));
        GameModel.AddDeck(new WarriorCard(1, 1));
    }

    public override void TearDown() {}

    [Test]
    public void TestSetup()
    {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void TestAI_ActionScore()
    {
        WarriorCard team1Hero = new WarriorCard(1, 0);
        GameModel.SetHero(team1Hero);
        WarriorCard team2Hero = new WarriorCard(1, 1);
        GameModel.SetHero(team2Hero);

        // With no allies on the board the score is -100.
        Assert.AreEqual(-100f, testCard.AI_ActionScore());
        GameModel.SetCurSide(0);
        WarriorCard mouse = new WarriorCard(21, 0);
        GameModel.AddAlly(mouse);
        // A mouse added this turn still leaves the score at -100; it counts only after two EndTurn
        // calls.
        Assert.AreEqual(-100f, testCard.AI_ActionScore());
        GameModel.EndTurn();
        GameModel.EndTurn();
        // One counted mouse gives 0.6666667, and two give 1.3333334, so each adds about two
        // thirds.
        Assert.AreEqual(0.6666667f, testCard.AI_ActionScore());
        GameModel.SetCurSide(0);
        WarriorCard mouse2 = new WarriorCard(21, 0);
        GameModel.AddAlly(mouse2);
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(1.3333334f, testCard.AI_ActionScore());
    }

    [Test]
    public void TestUse()
    {
        WarriorCard hero1 = new WarriorCard(17, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(17, 1);
        GameModel.SetHero(hero2);

        WarriorCard stoat = new WarriorCard(21, 0);
        GameModel.AddAlly(stoat);
        WarriorCard bat = new WarriorCard(26, 0);
        GameModel.AddAlly(bat);
        WarriorCard bird = new WarriorCard(47, 1);
        GameModel.AddAlly(bird);
        Assert.AreEqual(3, stoat.attack);
        Assert.AreEqual(2, bat.attack);
        Assert.AreEqual(1, bird.attack);
        Assert.AreEqual(28, hero1.curHealth);
        GameModel.SetCurSide(1);
        GameModel.Attack(bird, hero1);
        Assert.AreEqual(27, hero1.curHealth);
        GameModel.SetCurSide(0);
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Update(5);
        // After the cast and an update, stoat goes from 3 to 5 and bat from 2 to 4.
        Assert.AreEqual(5, stoat.attack);
        Assert.AreEqual(4, bat.attack);
        GameModel.SetCurSide(1);
        GameModel.Attack(bird, hero1);
        // bird's attack now leaves hero1 at 27.
        Assert.AreEqual(27, hero1.curHealth);
        // One EndTurn brings all three attacks back, and bird's next attack drops hero1 to 26.
        GameModel.EndTurn();
        Assert.AreEqual(3, stoat.attack);
        Assert.AreEqual(2, bat.attack);
        Assert.AreEqual(1, bird.attack);
        GameModel.SetCurSide(1);
        GameModel.Attack(bird, hero1);
        Assert.AreEqual(26, hero1.curHealth);
    }

}
