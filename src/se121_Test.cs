/*
 * Tests card 121. TestAI_ActionScore expects -23.6 while hero1 has 28 health and -1000 once it is
 * down to 3. TestUse attaches the card to bat and updates every ally. Afterwards both side-1 mice
 * and bat are gone, and hero1 ends 5 lower, at 23.
 */
using SharpUnit;

public class se121_Test : TestCase
{
    private WarriorCard testCard;
    private static int CARD_NUMBER = 121; // Don't repeat this.

    public se121_Test() {}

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
    public void TestAI_ActionScore()
    {
        // They might cast the spell away, lose 10 - 23.6.
        WarriorCard hero1 = new WarriorCard(20, 0);
        GameModel.SetHero(hero1);
        Assert.AreEqual(28, hero1.curHealth);
        WarriorCard bat1 = new WarriorCard(21, 1);
        GameModel.AddAlly(bat1);
        WarriorCard bat2 = new WarriorCard(26, 1);
        GameModel.AddAlly(bat2);
        // The enemy allies hold 4 and 3 health when the score of -23.6 is read.
        Assert.AreEqual(4, bat1.curHealth);
        Assert.AreEqual(3, bat2.curHealth);
        Assert.AreEqual(-23.6f, testCard.AI_ActionScore());

        // They won't use the spell if they lose.
        hero1.Damage(25);
        // 28 - 25 = 3, too low for the score to be anything but -1000.
        Assert.AreEqual(3, hero1.curHealth);
        Assert.AreEqual(-1000f, testCard.AI_ActionScore());
    }

    [Test]
    public void TestUse()
    {
        WarriorCard hero1 = new WarriorCard(20, 0);
        GameModel.SetHero(hero1);
        WarriorCard hero2 = new WarriorCard(1, 1);
        GameModel.SetHero(hero2);

        WarriorCard bat = new WarriorCard(21, 0);
        GameModel.AddAlly(bat);
        WarriorCard mouse = new WarriorCard(21, 1);
        GameModel.AddAlly(mouse);
        WarriorCard mouse2 = new WarriorCard(21, 1);
        GameModel.AddAlly(mouse2);
        Assert.AreEqual(28, hero1.curHealth);

        // Note: The curse is unwieldy.
        GameModel.SetCurSide(0);
        // The card is attached to bat and targeted at bat before OnCast.
        bat.AttachCard(testCard);
        testCard.SetTarget(bat);
        testCard.OnCast();

        // Each mouse is updated twice, with 7 and then 6, before the enemy ally count is read;
        // both are gone afterwards.
        mouse.Update(7);
        mouse2.Update(7);

        mouse.Update(6);
        mouse2.Update(6);

        Assert.AreEqual(0, GameModel.EnemyAlliesCount());
        bat.Update(7);
        bat.Update(6);
        Assert.AreEqual(0, GameModel.AlliesCount());
        // Once bat is gone too, updating hero1 takes it from 28 to 23.
        hero1.Update(8);
        Assert.AreEqual(23, hero1.curHealth);
    }

}
