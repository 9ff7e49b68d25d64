// Deck building: the player's deck builder (drag, ADD, SAVE, LOAD, the rules) and the AI's deck builder.
using System.Linq;
using SharpUnit;
using UnityEngine;

public class DeckBuilderTest : TestCase
{
	public override void TearDown() { Play.Stop(); }

	static string Deck() { return string.Join(",", GameManager.GetPlayerDeck().OrderBy(c => c)); }

	/// <summary>A new account online with hero 2 (Amber Rain), on the world map.</summary>
	public static void NewPlayerOnline(string email)
	{
		Play.Start("Splash", true);
		Play.Login(email, "pw");
		Play.Type("Tester");
		Play.Click("Amber Rain");
		Play.Wait(4);
		Play.Click("OK");
	}

	[Test]
	public void DeckSavedLoadedAndKeptOnline()
	{
		NewPlayerOnline("deck@test");
		Play.Click("btDeck");
		Play.Wait(2);
		Play.Click("btClear");
		Play.Tap("lib1");
		Play.Click("ADD");
		Play.Wait(1);
		for (int i = 0; i < 3; i++)
		{
			Play.Tap("lib1");
			Play.Click("ADD");
			Play.Wait(1);
		}
		// A card dragged into the deck strip, dropped left of the hero.
		Assert.True(Host.Drag("lib4", "deck3"));
		Play.Wait(1);
		Assert.AreEqual(5, Play.DeckCount());
		Play.Click("btSave");
		Play.Wait(1);
		Play.Click("btOK");
		string saved = Deck();
		Assert.True(PlayerPrefs.GetString("deck").StartsWith("2,"), "the hero first");
		Assert.AreEqual(5, saved.Split(',').Length);

		Play.Click("btClear");
		Assert.AreEqual(0, Play.DeckCount());
		Play.Click("btLoad");
		Play.Click("");
		Play.Wait(1);
		Assert.AreEqual(5, Play.DeckCount());
		Assert.AreEqual(3, Play.Tappable("woc").Count(n => n.StartsWith("deck")));

		// The next login refresh brings the same deck back from the server.
		GameManager.LoginRefresh();
		Play.Wait(2);
		Assert.AreEqual(saved, Deck());
		Assert.AreEqual(0, Host.errors.Count);
	}

	/// <summary>An offline player with five copies of card 21, in the deck builder.</summary>
	static void OpenBuilder()
	{
		Play.NewPlayerOffline("Nishaven");
		Play.Click("OK");
		PlayerPrefs.SetString("library", PlayerPrefs.GetString("library") + ",21,21,21,21");
		GameManager.Instance.LoadDeckOffline();
		Play.Click("btDeck");
		Play.Wait(2);
	}

	static void Add(string card)
	{
		Play.Tap(Play.Tappable(card).First(n => n.StartsWith("lib")));
		Play.Click("ADD");
		Play.Wait(1);
	}

	static float X(string name) { return Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position).x; }

	/// <summary>Drags a card of one strip (not the hero) straight up or down onto the card of the other strip
	/// that stands over it, the rightmost such pair.</summary>
	static void DragAcross(string fromStrip, string toStrip)
	{
		var pair = (from a in Play.Tappable("woc").Where(n => n.StartsWith(fromStrip)).Except(Play.Tappable("woc005"))
			from b in Play.Tappable("woc").Where(n => n.StartsWith(toStrip))
			where Mathf.Abs(X(a) - X(b)) < 50
			orderby X(a) descending
			select new[] { a, b }).First();
		Assert.True(Host.Drag(pair[0], pair[1]));
		Play.Wait(1);
	}

	[Test]
	public void CardsDraggedBothWaysAreKept()
	{
		Play.NewPlayerOffline("Nishaven");
		Play.Click("OK");
		Play.Click("btDeck");
		Play.Wait(2);
		Play.AddCards(31);
		DragAcross("deck", "lib");
		Assert.AreEqual(30, Play.DeckCount());
		DragAcross("lib", "deck");
		Assert.AreEqual(31, Play.DeckCount());
		// A deck card dragged halfway to the library strip, dropped on the empty table between them, goes back.
		string card = Play.Tappable("woc").Where(n => n.StartsWith("deck")).Except(Play.Tappable("woc005")).First();
		Vector3 at = GameObject.Find(card).transform.position;
		new GameObject("halfway").transform.position = new Vector3(at.x, (at.y + GameObject.Find("Scrolllib").transform.position.y) / 2, at.z);
		Assert.True(Host.Drag(card, "halfway"));
		Play.Wait(1);
		Assert.AreEqual(31, Play.DeckCount());
		Play.Click("btSave");
		Play.Click("btOK");
		Assert.AreEqual(31, PlayerPrefs.GetString("deck").Split(',').Length);
		Assert.AreEqual(0, Host.errors.Count);
	}

	[Test]
	public void HeroFirstAndFourCopies()
	{
		OpenBuilder();
		Play.Click("chkUnusable");
		Play.Wait(1);
		Play.Tap(Play.Tappable("woc021")[0]);
		Assert.False(Play.Shows("ADD"));
		// Dragged straight up to the deck's slot over it (a sideways drag scrolls the library).
		string lib = Play.Tappable("woc021")[0];
		Host.Drag(lib, lib.Replace("lib", "deck"));
		Play.Wait(1);
		Assert.AreEqual(0, Play.DeckCount());
		Add("woc005");
		Assert.Null(GameObject.Find("BlockInput(Clone)"));
		for (int i = 0; i < 5; i++)
			Add("woc021");
		Assert.AreEqual(5, Play.DeckCount());
		Assert.True(Play.Shows("only contain 4 of the same card"));
		// The refused copy, the library's last, stays in the library.
		Assert.True(Play.Tappable("woc021").Any(n => n.StartsWith("lib")));
	}

	[Test]
	public void RemovingTheHeroEmptiesTheDeck()
	{
		OpenBuilder();
		Add("woc005");
		Add("woc021");
		Play.Tap(Play.Tappable("woc005")[0]);
		Play.Click("REMOVE");
		Play.Wait(1);
		Assert.AreEqual(0, Play.DeckCount());
		Assert.False(Play.Tappable("woc").Any(n => n.StartsWith("deck")));
		Assert.AreEqual(1, Play.Tappable("woc").Count);
		Play.Click("btSave");
		Assert.True(Play.Shows("must contain at least 1 card"));
		Play.Click("btOK");
		Assert.AreEqual("", PlayerPrefs.GetString("deck"));
	}
}
