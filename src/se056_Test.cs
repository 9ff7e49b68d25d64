/*
 * Tests card 56. Its attack is expected to set isPoisoned on the defender, and while it is a
 * side-0 ally it changes which side-0 cards side 1 can attack. GetAttackTargets(true) is read with
 * side 1 current before card 56 is added, while one or two copies are in play, and after removal.
 */
using System.Collections.Generic;
using SharpUnit;

public class se056_Test : TestCase
{
    private WarriorCard testCard;
    private WarriorCard enemyCard0;
    private WarriorCard enemyCard1;
    private WarriorCard hero;
    private WarriorCard enemyHero;
    private WarriorCard ally;
    /// <summary>
    /// Each test builds these cards itself; SetUp only makes testCard.
    /// </summary>
    private WarriorCard enemyAlly;
    private static int CARD_NUMBER = 56;

    #region Methods
    public override void SetUp ()
    {
        GameModel.model = new GameModel ();
        testCard = new WarriorCard (CARD_NUMBER, 0);
    }
    public override void TearDown ()
    {
    }
    [Test]
    public void TestSetup ()
    {
        Assert.AreEqual (CARD_NUMBER, testCard.cardNumber);
    }
    [Test]
    public void TestOnAttackDamage ()
    {
        GameModel.AddAlly (testCard);
        enemyCard0 = new WarriorCard (1, 1);
        GameModel.AddAlly (enemyCard0);
        enemyCard1 = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyCard1);
        // The defender's attack is set to 0 before the fight, and only its isPoisoned flag is then
        // checked.
        enemyCard1.attack = 0;
        GameModel.Attack (testCard, enemyCard1);
        Assert.AreEqual (true, enemyCard1.isPoisoned);
    }
    [Test]
    public void TestOneAeonStormcaller ()
    {
        hero = new WarriorCard (1, 0);
        GameModel.SetHero (hero);
        enemyHero = new WarriorCard (1, 1);
        GameModel.SetHero (enemyHero);
        ally = new WarriorCard (21, 0);
        GameModel.AddAlly (ally);
        enemyAlly = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyAlly);
        GameModel.SetCurSide (1);
        List<WarriorCard> targetsBefore = GameModel.GetAttackTargets (true);
        // Without card 56, the targets are side 0's hero and then its one ally, in that order.
        Assert.AreEqual (2, targetsBefore.Count);
        Assert.True (targetsBefore[0] == hero);
        Assert.True (targetsBefore[1] == ally);
        GameModel.AddAlly (testCard);
        GameModel.SetCurSide (1);
        List<WarriorCard> targetsWith = GameModel.GetAttackTargets (true);
        Assert.AreEqual (2, targetsWith.Count);
        Assert.True (targetsWith[0] == hero);
        // With card 56 in play the list still has two entries, but card 56 has taken the other
        // ally's place beside the hero.
        Assert.True (targetsWith[1] == testCard);
        GameModel.RemoveAlly (testCard);
        // After RemoveAlly, GameModel.Update(1f) runs before the targets are read again, and the
        // list is expected to be hero and ally once more.
        GameModel.Update (1f);
        List<WarriorCard> targetsAfter = GameModel.GetAttackTargets (true);
        Assert.AreEqual (2, targetsAfter.Count);
        Assert.True (targetsAfter[0] == hero);
        Assert.True (targetsAfter[1] == ally);
    }
    [Test]
    public void TestManyAeonStormcaller ()
    {
        hero = new WarriorCard (1, 0);
        GameModel.SetHero (hero);
        enemyHero = new WarriorCard (1, 1);
        GameModel.SetHero (enemyHero);
        ally = new WarriorCard (21, 0);
        GameModel.AddAlly (ally);
        enemyAlly = new WarriorCard (21, 1);
        GameModel.AddAlly (enemyAlly);
        GameModel.SetCurSide (1);
        List<WarriorCard> targetsBefore = GameModel.GetAttackTargets (true);
        Assert.AreEqual (2, targetsBefore.Count);
        Assert.True (targetsBefore[0] == hero);
        Assert.True (targetsBefore[1] == ally);
        GameModel.AddAlly (testCard);
        WarriorCard secondCard = new WarriorCard (CARD_NUMBER, 0);
        GameModel.AddAlly (secondCard);
        GameModel.SetCurSide (1);
        List<WarriorCard> targetsWith = GameModel.GetAttackTargets (true);
        // Two copies give three targets: the hero and both copies, in the order they were added,
        // with the other ally still left out.
        Assert.AreEqual (3, targetsWith.Count);
        Assert.True (targetsWith[0] == hero);
        Assert.True (targetsWith[1] == testCard);
        Assert.True (targetsWith[2] == secondCard);
    }
    #endregion
}
