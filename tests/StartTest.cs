// The start: a new player offline builds a deck, takes a quest and plays the match
// against the AI to a result, through the example's scenes.
using System.Linq;
using SharpUnit;
using UnityEngine;

public class StartTest : TestCase
{
	public override void TearDown() { Play.Stop(); }

	[Test]
	public void OfflineQuestRunsToAResult()
	{
		Play.NewPlayerOffline("Nishaven");
		// The chosen name is the player's from the first session on.
		Assert.AreEqual("Tester", GameManager.Instance.player.name);
		Play.Click("OK");
		Play.Click("btDeck");
		Play.Wait(2);
		Play.AddCards(31);
		Play.Click("btSave");
		Play.Click("btOK");
		Assert.AreEqual(31, PlayerPrefs.GetString("deck").Split(',').Length);

		Play.Click("btMenu");
		Play.Click("btWorld");
		Play.Wait(2);
		Play.Click("originButton(Clone)");
		Play.Click("ACCEPT");
		Play.Wait(4);
		Assert.AreEqual("Gameplay", Play.Scene());
		Assert.True(Gameplay.Instance.controllers[1] is AIController);

		// The player plays: a lit card is tapped and its first action taken, else the turn goes on.
		string[] results = { "Victory", "Defeat", "Draw" };
		string[] actions = { "SACRIFICE", "TARGET", "CAST", "ATTACK", "ABILITY", "DONE" };
		int taps = 0;
		for (int i = 0; i < 3000 && Play.Scene() == "Gameplay"; i++)
		{
			var screen = Play.Screen();
			string button = screen.Contains("OK") ? "OK" : actions.FirstOrDefault(screen.Contains);
			var lit = Play.Tappable("highlight");
			if (button == null && lit.Count > 0 && taps < 3)
			{
				Play.Tap(lit[i % lit.Count]);
				taps++;
				continue;
			}
			button = button ?? new[] { "SKIP", "END TURN", "CANCEL" }.FirstOrDefault(screen.Contains);
			taps = button != null && actions.Contains(button) ? taps : 0;
			// With no button, the AI is showing the card it played: a tap on the table goes on.
			if (button != null)
				Play.Click(button);
			else
				Play.Tap("Playmat");
		}
		Assert.True(results.Contains(Play.Scene()), "the match ended in " + Play.Scene());
		Assert.AreEqual(0, Host.errors.Count);

		Play.Wait(2);
		Play.Click("btMenu");
		Play.Click("btWorld");
		Play.Wait(3);
		Assert.AreEqual("WorldMap", Play.Scene());
	}

	[Test]
	public void AcceptNeedsThirtyCards()
	{
		Play.NewPlayerOffline("Nishaven");
		Play.Click("OK");
		Play.Click("originButton(Clone)");
		Play.Click("ACCEPT");
		Play.Wait(1);
		Assert.True(Play.Shows("You must have at least 30 cards in the deck"));
		Assert.AreEqual("WorldMap", Play.Scene());
	}
}
