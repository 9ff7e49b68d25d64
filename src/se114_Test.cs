/*
 * Checks card 114 for the side-0 hero. Without it, one attack exhausts the hero. After two EndTurn
 * calls and the cast, the hero can attack twice in the same turn, and each hit takes 1 health from
 * team2Hero.
 */
using SharpUnit;

public class se114_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 114; // Don't repeat this.

    public se114_Test() {}

    public override void SetUp()
    {
        // GameModel.model is static, so it is replaced before every test; each test then starts
        // from an empty game.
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
    public void HeroAttackTwice() {
        WarriorCard team1Hero = new WarriorCard(1, 0);
        GameModel.SetHero(team1Hero);
        WarriorCard team2Hero = new WarriorCard(1, 1);
        GameModel.SetHero(team2Hero);
        WarriorCard tool = new WarriorCard(184, 0);
        GameModel.AddItem(tool);
        GameModel.Attack(team1Hero, team2Hero);
        Assert.AreEqual(29, team2Hero.curHealth);
        Assert.False(team1Hero.CanAttack());
        // Each side gets a deck card before the two EndTurn calls, which hand the turn over and
        // back so the hero may attack again.
        GameModel.AddDeck(new WarriorCard(1,0));
        GameModel.AddDeck(new WarriorCard(1,1));
        GameModel.EndTurn();
        GameModel.EndTurn();
        GameModel.AddHand(testCard);
        GameModel.Cast(testCard);
        GameModel.Attack(team1Hero, team2Hero);
        Assert.AreEqual(28, team2Hero.curHealth);
        // After the cast, the first attack (29 to 28) no longer exhausts the hero. The second (28
        // to 27) does.
        Assert.False(team1Hero.isExhausted);
        GameModel.Attack(team1Hero, team2Hero);
        Assert.AreEqual(27, team2Hero.curHealth);
        Assert.True(team1Hero.isExhausted);
    }
}
