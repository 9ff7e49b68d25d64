/*
 * Checks card 95 placed as a self item and cast on an enemy item. After the target runs
 * Update(3f), the enemy must have no items left, and the self graveyard as well as the enemy
 * graveyard must hold exactly one card each.
 */
using SharpUnit;

public class se095_Test : TestCase
{
    static private int CARD_NUMBER = 95;

    // setup
    private WarriorCard testCard;
    public se095_Test() { }
    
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

    public void TargetItemIsDestroyed() {

        WarriorCard hero = new WarriorCard(1, Side.SELF);
        GameModel.SetHero(hero);
        WarriorCard enemydummyhero = new WarriorCard(1, Side.ENEMY);
        GameModel.SetHero(enemydummyhero);

        WarriorCard target = new WarriorCard(161, Side.ENEMY);
        GameModel.AddItem(target);
        GameModel.AddItem(testCard);
        // Only the target's Update is called; the enemy item count and both graveyards are read
        // right after it.
        testCard.SetTarget(target);
        testCard.OnCast();
        target.Update(3f);

        Assert.AreEqual(0, GameModel.EnemyItemsCount());
        Assert.AreEqual(1, GameModel.GraveyardCount());
        Assert.AreEqual(1, GameModel.EnemyGraveyardCount());
    }
}
