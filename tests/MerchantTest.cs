// The merchant: buy and sell cards, packs bought and opened, card frames and the auction, through the
// Merchant scene as the example joins it, online with the server stand-in in-process.
using System.Linq;
using SharpUnit;
using UnityEngine;

public class MerchantTest : TestCase
{
	public override void TearDown() { Play.Stop(); }

	static GameManager Game { get { return GameManager.Instance; } }

	/// <summary>A player online (login, a new one through Choose) at the Merchant, on the tab named.</summary>
	static void Merchant(string tab, string email = "m@x")
	{
		if (Play.server == null) Play.Start("Splash", true);
		else { Scenes.Start("Splash"); Play.Wait(1); }
		Play.Login(email, "pw");
		if (Play.Scene() == "Choose")
		{
			Play.Type("T" + email[0]);
			Play.Click("Amber Rain");
			Play.Wait(4);
		}
		Play.Click("btMenu");
		Play.Click("btMerchant");
		Play.Wait(2);
		Assert.AreEqual("Merchant", Play.Scene());
		Play.Click(tab);
		Play.Wait(2);
	}

	/// <summary>Taps the first card showing the picture and takes the offer on it ("BUY - ...", "SELL - ...").</summary>
	static void Take(string picture, string offer)
	{
		Play.Tap(Play.Tappable(picture)[0]);
		Play.Click(Play.Screen().First(l => l.StartsWith(offer)));
		Play.Wait(2);
	}

	[Test]
	public void BuyCardForGold()
	{
		Merchant("btBuy");
		int gold = Game.player.gold, price = GameManager.MerchantPrice(1), stock = GameManager.MerchantInventory(1);
		Assert.AreEqual(2, Play.Tappable("woc001").Count);
		Take("woc001", "BUY - 500g");
		Assert.True(Play.Shows("The merchant grins"));
		Play.Click("btOK");
		Assert.AreEqual(gold - price, Game.player.gold);
		Assert.AreEqual((gold - price).ToString(), GameObject.Find("lblCoin").GetComponent<UILabel>().text);
		Assert.True(GameManager.GetPlayerLibrary().Contains(1));
		Assert.AreEqual(stock - 1, GameManager.MerchantInventory(1));
		Take("woc003", "BUY - 500g");
		Assert.True(Play.Shows("You don't have enough gold to buy this card."));
		Play.Click("btOK");
		Assert.False(GameManager.GetPlayerLibrary().Contains(3));
	}

	[Test]
	public void SellCard()
	{
		Merchant("btBuy");
		Take("woc001", "BUY - 500g");
		Play.Click("btOK");
		Play.Click("btSell");
		Play.Wait(2);
		int gold = Game.player.gold;
		Take("woc001", "SELL - 250g");
		Assert.True(Play.Shows("The merchant eagerly grabs the card"));
		Play.Click("btOK");
		Assert.AreEqual(gold + 250, Game.player.gold);
		Assert.False(GameManager.GetPlayerLibrary().Contains(1));
	}

	[Test]
	public void PackBoughtAndOpened()
	{
		Merchant("btPack");
		Prime31.StoreKitBinding.CompletePurchaseForTest("woc.one");
		Play.Wait(1);
		Play.Click("btOK");
		Assert.AreEqual(170, Game.player.crystals);
		int had = GameManager.GetPlayerLibrary().Count;
		Play.Tap("Card 1000");
		Play.Click("BUY - 100");
		Play.Wait(2);
		Assert.True(Play.Shows("Thank you for your purchase!"));
		Play.Click("btOK");
		Play.Wait(2);
		Assert.AreEqual(70, Game.player.crystals);
		// 15 cards: 10 common, 3 uncommon, 1 rare or epic, 1 hero.
		Assert.AreEqual(15, global::Merchant.openPackCards.Count);
		Assert.AreEqual(1, global::Merchant.openPackCards.Count(c => c <= 20));
		Assert.AreEqual(had + 15, GameManager.GetPlayerLibrary().Count);
		var shown = Object.FindObjectsOfType<CardObject>().Select(c => c.cardScript.cardNumber).OrderBy(n => n);
		Assert.AreEqual(string.Join(",", global::Merchant.openPackCards.OrderBy(n => n)), string.Join(",", shown));
		Assert.True(global::Merchant.openPackCards.All(GameManager.GetPlayerLibrary().Contains));
	}

	/// <summary>Offline the pack is bought in PlayerPrefs; short of gems the offer to buy some shows each time.</summary>
	[Test]
	public void PackBoughtOffline()
	{
		Play.NewPlayerOffline("Nishaven");
		Play.Click("OK");
		Play.Click("btMenu");
		Play.Click("btMerchant");
		Play.Wait(2);
		for (int i = 0; i < 2; i++)
		{
			Play.Tap("Card 1001");
			Play.Click("BUY - 100");
			Assert.True(Play.Shows("NOT ENOUGHT GEMS"));
			Play.Click("btGo");
			Play.Wait(1);
			if (i == 0) Play.Click("background");
		}
		// On this platform the store grants the gems chosen at once (StoreKitManager.OnChooseItem).
		Play.Click("woc.one");
		Play.Click("background");
		Play.Tap("Card 1001");
		Play.Click("BUY - 100");
		Play.Wait(1);
		Assert.AreEqual(70, Game.player.crystals);
		Assert.AreEqual(PurchasePack.Instance.get_cards("deck01").Split(',').Length, global::Merchant.openPackCards.Count);
		// More than a page of 21: the next page's arrow shows.
		Assert.True(GameObject.Find("btNext") != null, "no Next arrow");
		Assert.True(global::Merchant.openPackCards.All(GameManager.GetPlayerLibrary().Contains));
	}

	[Test]
	public void FrameSet()
	{
		Merchant("btFrame");
		Play.Tap("card(Clone)#2");
		Play.Click("BUY - 500g");
		Play.Wait(2);
		Assert.AreEqual(2, Game.player.frame);
		Play.Tap("card(Clone)#3");
		Assert.True(Play.Shows("BUY - 500g"), "the frame screen takes no input after a frame was bought");
	}

	/// <summary>One player offers a card, another bids for it; once the offer expires Bid matches the two.</summary>
	[Test]
	public void AuctionOrderMatched()
	{
		Merchant("btAuction");
		int card = GameManager.GetPlayerLibrary()[0];
		Order(card, "Sell Order", "0.01");
		Assert.True(Bid.Instance.listSeller.Any(o => o.Card == card.ToString()));
		Merchant("btAuction", "b@x");
		int gold = Game.player.gold, owned = GameManager.GetLibraryCount(card);
		Order(card, "Order", "1");
		Assert.AreEqual(2, Bid.Instance.listBuyer.Count + Bid.Instance.listSeller.Count);
		Play.Wait(65);
		GameManager.LoginRefresh();
		Play.Wait(2);
		Assert.AreEqual(gold - 10, Game.player.gold);
		Assert.AreEqual(owned + 1, GameManager.GetLibraryCount(card));
		Play.Wait(1);
		Assert.True(Bid.Instance.listBuyer.Concat(Bid.Instance.listSeller).All(o => o.isDone));
	}

	static void Order(int card, string side, string hours)
	{
		Play.Tap("Card " + card);
		Play.Click(side);
		Play.Type("1");
		Play.Type("10");
		Play.Type(hours);
		Play.Click("Submit");
		Play.Wait(2);
		Assert.True(Play.Shows("Your Command has been submit."));
		Play.Click("OK");
		Play.Wait(2);
	}
}
