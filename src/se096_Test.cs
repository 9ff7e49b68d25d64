/*
 * Checks card 96 cast from the self hand, with two allies and two other cards in the self
 * graveyard and two cards in the deck. After the cast and a GameModel.Update(5f), the deck must
 * grow from 2 to 4 with the two allies at its end. The graveyard drops only from 4 to 3, although
 * two cards leave it.
 */
using SharpUnit;

public class se096_Test : TestCase
{
    static private int CARD_NUMBER = 96;

    // setup
    private WarriorCard testCard;
    public se096_Test() { }
    
    // called before every test method is called
    public override void SetUp() {
        GameModel.model = new GameModel();
        testCard = new WarriorCard(CARD_NUMBER, 0);
    }

    // called after every test method is called
    public override void TearDown() {
    }
    
    
    
    [Test]
	public void TestSetup() {
        Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
    }

    [Test]
    public void ReturnDeadAlliesToDeck() {

        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);

        GameModel.AddHand(testCard);

        WarriorCard a = new WarriorCard(21, Side.SELF);
        WarriorCard b = new WarriorCard(22, Side.SELF);
        WarriorCard c = new WarriorCard(23, Side.SELF);
        WarriorCard d = new WarriorCard(24, Side.SELF);
        
        WarriorCard enemy_item_a = new WarriorCard(61, Side.SELF);
        WarriorCard enemy_item_b = new WarriorCard(62, Side.SELF);

        GameModel.AddGraveyard(a);
        GameModel.AddGraveyard(b);
        GameModel.AddGraveyard(enemy_item_a);
        GameModel.AddGraveyard(enemy_item_b);

        Assert.AreEqual(4, GameModel.GraveyardCount());

        GameModel.AddDeck(c);
        GameModel.AddDeck(d);

        Assert.AreEqual(2, GameModel.DeckCount());

        GameModel.Cast(testCard);
        GameModel.Update(5f);

        Assert.AreEqual(4, GameModel.DeckCount());
        Assert.AreEqual(3, GameModel.GraveyardCount());

        // The last deck slot must hold a, which entered the graveyard before b, and the slot
        // before it must hold b.
        Assert.AreEqual(a.cardNumber, GameModel.GetDeck(GameModel.DeckCount() - 1).cardNumber);
        Assert.AreEqual(b.cardNumber, GameModel.GetDeck(GameModel.DeckCount() - 2).cardNumber);
    }
}
