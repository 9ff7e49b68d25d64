// Multiplayer (issue "Multiplayer"): the lobby, an online match between two players, chat and the friends calls.
// The client under test is the game as the example joins it; the second player is played through the server
// protocol, with the requests the client makes (GameManager.aes_encrypt of the same form lines).
using System.Linq;
using SharpUnit;
using UnityEngine;

public class MultiplayerTest : TestCase
{
	public override void TearDown() { Play.Stop(); }

	[Test]
	public void CancelledAbilityRefundsWhatWasPaidOnBothControllers()
	{
		GameController[] controllers = { new PlayerController(), new ReplayController() };
		foreach (GameController c in controllers)
		{
			GameModel.model = new GameModel();
			GameModel.SetHero(new WarriorCard(5, 0));
			for (int i = 0; i < 6; i++) GameModel.AddResource(new WarriorCard(26, 0));
			WarriorCard ally = new WarriorCard(45, 0);
			GameModel.AddAlly(ally);
			GameModel.UpdateAvailableMana();
			GameModel.Cast(ally);
			Assert.AreEqual(6 - ally.AbilityCost(), GameModel.availableMana);
			if (c is PlayerController) c.CancelTargeting();
			else
			{
				GameManager.mp.History = "T-";
				GameManager.mp.TurnIndex = 0;
				c.Update(0.1f);
			}
			GameModel.UpdateAvailableMana();
			Assert.True(GameModel.availableMana == 6, c.GetType().Name + " refunds " + GameModel.availableMana);
		}
	}
}
