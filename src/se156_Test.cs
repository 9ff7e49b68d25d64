using SharpUnit;
using UnityEngine;

public class se156_Test : TestCase
{
	private static int CARD_NUMBER = 156;
	private WarriorCard testCard;

	public override void SetUp()
	{
        GameModel.model = new GameModel();
		new WarriorCard(); // in the editor this clears the disabled-card list, which holds 156
		testCard = new WarriorCard(CARD_NUMBER, 0);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestSetup()
	{
		Assert.AreEqual(CARD_NUMBER, testCard.cardNumber);
	}

	[Test]
	public void TestUse()
	{
        GameModel.AddItem(testCard);
        WarriorCard ally1 = new WarriorCard(21, 0);
        WarriorCard ally2 = new WarriorCard(23, 0);

        Assert.AreEqual(4, ally1.curHealth);
        Assert.AreEqual(3, ally2.curHealth);

        GameModel.AddAlly(ally1);
        GameModel.AddAlly(ally2);

        var targets = testCard.GetTargets(); 

        foreach (WarriorCard current in targets)
        {
			testCard.SetTarget(current);
	    }

        // If CanCast returns false, the cast is skipped and the health asserts fail, so the test
        // also depends on the cast being allowed. A successful cast raises each ally by 2: from 4
        // to 6 and from 3 to 5.
        if (testCard.CanCast())
		{
			testCard.OnCast();

	    }

        Assert.AreEqual(6, ally1.curHealth);
        Assert.AreEqual(5, ally2.curHealth);
	}
}
