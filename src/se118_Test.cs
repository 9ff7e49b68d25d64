using System;
using SharpUnit;

public class se118_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 118; // Don't repeat this.

    public se118_Test() {}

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
    public void TestMoreTwoEnemyAllies()
    {
        WarriorCard hero1 = new WarriorCard(17, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);
        WarriorCard bat = new WarriorCard(21, 1);
        GameModel.AddAlly(bat);
        WarriorCard rat = new WarriorCard(26, 1);
        GameModel.AddAlly(rat);

        // Get into the action state and activate our effect.
        GameModel.GameStateActivate(GameModel.GameStateType.action);
        GameModel.EndTurn();
        GameModel.EndTurn();
        testCard.SetTarget(bat);
        // OnCast is called directly so no hand or mana is needed; the attachment goes on the
        // targeted enemy ally.
        testCard.OnCast();
        Assert.AreEqual(1, bat.attachedCards.Count);

        // End our turn and wait for the action to happen.
        Assert.AreEqual(0, GameModel.CurSide());
        GameModel.EndTurn();
        Assert.AreEqual(1, GameModel.CurSide());
        // The effect fires when the enemy's turn starts in the draw state: the enchanted ally
        // attacks another enemy ally.
        Assert.AreEqual((int)GameModel.GameStateType.draw, (int)GameModel.CurGameState());
        GameModel.Update(5);
        Assert.AreEqual(0, rat.curHealth);
        // The ally's own Update moves a dead card to the graveyard, leaving one ally.
        rat.Update(5);
        Assert.AreEqual(1, GameModel.AlliesCount());
        Assert.True(GameModel.GraveyardContains(rat));

        // Wait for this to be removed after the action.
        GameModel.EndTurn();
        GameModel.EndTurn();
        // The attachment lasts one round and is removed after a further pair of turns.
        Assert.AreEqual(0, bat.attachedCards.Count);
    }

    [Test]
    public void TestStrongAllies() {
        WarriorCard hero1 = new WarriorCard(17, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);
        WarriorCard bat = new WarriorCard(21, 1);
        GameModel.AddAlly(bat);
        WarriorCard bat2 = new WarriorCard(21, 1);
        GameModel.AddAlly(bat2);

        // Get into the action state.
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.SetCurSide(0);
        testCard.SetTarget(bat);
        testCard.OnCast();
        GameModel.EndTurn();
        GameModel.Update(2);
        bat2.Update(5);
        // The enchanted ally's damage equals its attack, so bat2 ends at its max health minus
        // bat's attack.
        Assert.AreEqual(bat2.maxHealth - bat.attack, bat2.curHealth);
    }

    // If there's only one enemy ally, it still does the action.
    [Test]
    public void TestOnlyOneEnemyAlly()
    {
        WarriorCard hero1 = new WarriorCard(17, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);
        WarriorCard bat = new WarriorCard(47, 0);
        GameModel.AddAlly(bat);
        WarriorCard bat2 = new WarriorCard(21, 1);
        GameModel.AddAlly(bat2);

        // Get into the action state.
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.SetCurSide(0);
        testCard.SetTarget(bat2);
        testCard.OnCast();
        GameModel.EndTurn();
        GameModel.Update(5);
        GameModel.SetCurSide(1);
        // With only one enemy ally, the enchanted ally hits our ally instead, so both take damage.
        Assert.AreEqual(4, bat2.curHealth);
        Assert.AreEqual(2, bat.curHealth);

        // Wait for this to be removed after the action.
        GameModel.EndTurn();
        GameModel.EndTurn();
        Assert.AreEqual(0, bat2.attachedCards.Count);
    }

    // Not only the new one but existing attached cards also do an action.
    [Test]
    public void TestTwoRabidBites() {
        WarriorCard rat = new WarriorCard(21, 1);
        GameModel.AddAlly(rat);
        // Health is raised to 100 so repeated hits never kill, which keeps the math linear.
        rat.maxHealth = 100;
        rat.curHealth = 100;
        WarriorCard bat = new WarriorCard(21, 1);
        GameModel.AddAlly(bat);
        bat.maxHealth = 100;
        bat.curHealth = 100;

        // Get into the action state.
        GameModel.EndTurn();
        GameModel.EndTurn();
        WarriorCard testCard1 = new WarriorCard(118, 0);
        testCard1.SetTarget(rat);
        testCard1.OnCast();
        WarriorCard testCard2 = new WarriorCard(118, 0);
        testCard2.SetTarget(bat);
        testCard2.OnCast();

        // End turn and check that our allies attack each other.
        GameModel.EndTurn();
        GameModel.Update(5);
        // Each Update step triggers one exchange per enchanted ally, so damage equals attack times
        // the number of steps: 1, 2, 3, then 4.
        Assert.AreEqual(bat.maxHealth - rat.attack, bat.curHealth);
        Assert.AreEqual(rat.maxHealth - bat.attack, rat.curHealth);

        // Our allies also still have their attach cards.
        GameModel.Update(5);
        Assert.AreEqual(bat.maxHealth - rat.attack * 2, bat.curHealth);
        Assert.AreEqual(rat.maxHealth - bat.attack * 2, rat.curHealth);
        Assert.AreEqual(1, rat.attachedCards.Count);
        Assert.AreEqual(1, bat.attachedCards.Count);

        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.Update(5);

        Assert.AreEqual(bat.maxHealth - rat.attack * 3, bat.curHealth);
        Assert.AreEqual(rat.maxHealth - bat.attack * 3, rat.curHealth);
        GameModel.Update(5);
        Assert.AreEqual(bat.maxHealth - rat.attack * 4, bat.curHealth);
        Assert.AreEqual(rat.maxHealth - bat.attack * 4, rat.curHealth);
        // After two rounds of action both attachments have expired.
        Assert.AreEqual(0, rat.attachedCards.Count);
        Assert.AreEqual(0, bat.attachedCards.Count);
    }

    [Test]
    public void TestWithBloodFrenzy() {
    }
}
