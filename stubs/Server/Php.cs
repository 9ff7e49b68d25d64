// Stand-in for the game's server: the SEServer calls (<name>.php?edata=), one handler each, answered in the
// positional lines GameManager, WorldMap, Bid, Orderer, Message and Award read.
using System.Globalization;

internal partial class World
{
	public string Php(string name, Dictionary<string, string> f)
	{
		if (f == null) throw new ArgumentException("edata");
		switch (name)
		{
			case "link_account": return LinkAccount(f);
			case "login": return Login(f);
			case "create": return Create(f);
			case "world": return WorldQuests(f);
			case "endgame": return EndGame(f);
			case "update_deck": return UpdateDeck(f);
			case "buycard": return BuyCard(f);
			case "sellcard": return SellCard(f);
			case "iap": return Iap(f);
			case "lobby": return Lobby(f);
			case "friend": return Friend(f);
			case "load": return Load(f);
			case "update_ai_deck": return AiDeck(f);
			case "message": return Message(f);
			case "award": return Award(f);
			case "auction": return Auction(f);
		}
		return null;
	}

	void Seen(Dictionary<string, string> f)
	{
		double v, l;
		if (double.TryParse(F(f, "v"), NumberStyles.Float, CultureInfo.InvariantCulture, out v) &&
			(!double.TryParse(latest, NumberStyles.Float, CultureInfo.InvariantCulture, out l) || v > l)) latest = F(f, "v");
	}

	/// <summary>The lines GameManager._Login and UserEntity.StoreData read; stock and prices indexed by card number.</summary>
	string LoginReply(Account a)
	{
		return Lines("OK", Csv(a.library), Csv(a.deck), Csv(stock), Csv(price), a.gold, a.crystals, a.exp, a.level, a.rating, a.name, a.id, latest);
	}

	/// <summary>Logs in with name and password, or registers a new name; the device is then this player's.</summary>
	string LinkAccount(Dictionary<string, string> f)
	{
		string login = F(f, "login").Trim(), device = F(f, "device_id");
		if (login == "" || device == "") throw new Refused("Please enter your name and password.");
		Seen(f);
		Account a = accounts.Find(x => x.login.Equals(login, StringComparison.OrdinalIgnoreCase));
		if (a == null)
			accounts.Add(a = new Account { id = accounts.Count + 1, login = login, md = F(f, "md"), name = ByName(login) == null ? login : "" });
		else if (a.md != F(f, "md"))
			throw new Refused("Wrong password for " + login + ".");
		devices[device] = a;
		return LoginReply(a);
	}

	string Login(Dictionary<string, string> f)
	{
		Account a = Me(f);
		Seen(f);
		return LoginReply(a);
	}

	string Create(Dictionary<string, string> f)
	{
		Account a = Me(f), other = ByName(F(f, "name"));
		string name = F(f, "name").Trim();
		int hero = I(f, "hero");
		if (a.library.Count > 0) throw new Refused("Your player has been created already.");
		if (name == "") throw new Refused("Please enter a name");
		if (other != null && other != a) throw new Refused("The name " + name + " is taken.");
		if (hero < 1 || hero > 20) throw new Refused("There is no hero " + hero + ".");
		a.name = name;
		a.library = Starter(hero);
		a.deck = new List<int>(a.library);
		return Lines("OK", Csv(a.library));
	}

	/// <summary>The quests open to the player (level and quest reached, not yet won): count, then 7 lines each.</summary>
	string WorldQuests(Dictionary<string, string> f)
	{
		Account a = Me(f);
		List<Quest> open = quests.Where(q => !a.won.Contains(q.id) && (q.req_quest == 0 || a.won.Contains(q.req_quest)) && a.level >= q.req_level).ToList();
		List<object> l = new List<object> { "OK", open.Count };
		foreach (Quest q in open)
			l.AddRange(new object[] { q.id, q.title.Replace("\n", " "), q.text.Replace("\n", " "), q.hero, q.deck, q.gold, q.exp });
		return Lines(l.ToArray());
	}

	/// <summary>res 1 win, 0 loss, 2 draw. A quest or boss won pays its bounty; a lobby game is settled once for both.</summary>
	string EndGame(Dictionary<string, string> f)
	{
		Account a = Me(f);
		int mid = I(f, "mid"), qid = I(f, "qid"), res = "012".IndexOf(F(f, "res"));
		if (res < 0 || F(f, "res").Length != 1) throw new Refused("Unknown result.");
		if (F(f, "data").Trim() != Md5("ShadowEra" + a.exp + F(f, "res") + mid + qid)) throw new Refused("The result could not be verified.");
		string note = new[] { "Defeat.", "Victory!", "Draw." }[res];
		if (mid != 0)
			note = Settle(a, mid, res);
		else
		{
			Quest q = quests.Concat(bosses).FirstOrDefault(x => x.id == qid);
			if (q == null)
				note += " No bounty for this match.";
			else if (res == 1)
			{
				a.gold += q.gold;
				Gain(a, q.exp);
				a.won.Add(q.id);
				note += " Bounty: " + q.gold + " gold, " + q.exp + " experience.";
			}
		}
		return Lines("OK", note, a.gold, a.exp, a.level, a.rating, a.crystals);
	}

	/// <summary>Settles a lobby game once (rated games move both ratings, Elo K 32); each player is paid on their own
	/// report, so no one's experience changes before they report (it is part of the check): winner 20 gold and 40
	/// experience, loser 10, a draw 20 each.</summary>
	string Settle(Account a, int mid, int res)
	{
		Match m = Game(mid);
		if (a != m.p1 && a != m.p2) throw new Refused("You are not playing in that game.");
		if (m.state == "waiting")
		{
			games.Remove(m);
			return "No opponent joined the game.";
		}
		if (m.state == "playing")
			Finish(m, res == 2 ? null : res == 1 ? a : Other(m, a));
		bool draw = m.victor == "DRAW", won = !draw && m.victor == a.name;
		if (m.paid.Add(a.id))
		{
			if (won) a.gold += 20;
			Gain(a, draw ? 20 : won ? 40 : 10);
		}
		return draw ? "The game ended in a draw." : won ? "You won the game!" : "You lost the game.";
	}

	static Account Other(Match m, Account a) { return a == m.p1 ? m.p2 : m.p1; }

	static void Finish(Match m, Account winner)
	{
		m.state = "finished";
		m.victor = winner == null ? "DRAW" : winner.name;
		if (m.type != "1") return;
		double e = 1 / (1 + Math.Pow(10, (m.p2.rating - m.p1.rating) / 400.0)), s = winner == null ? 0.5 : winner == m.p1 ? 1 : 0;
		int d = (int)Math.Round(32 * (s - e));
		m.p1.rating += d;
		m.p2.rating -= d;
	}

	/// <summary>Saves the deck (cards owned only); it is also kept as the saved deck of its hero (load.php).</summary>
	string UpdateDeck(Dictionary<string, string> f)
	{
		Account a = Me(f);
		string csv = F(f, "deck").Trim();
		if (F(f, "data").Trim() != Md5("shadowera" + a.exp + csv)) throw new Refused("The deck could not be verified.");
		List<int> deck = Cards(csv);
		if (!Owns(a, deck)) throw new Refused("Your deck holds cards you do not own.");
		a.deck = deck;
		int hero = deck.FirstOrDefault(c => c >= 1 && c <= 20);
		if (hero > 0)
		{
			List<int> d = new List<int>(deck);
			d.Remove(hero);
			d.Insert(0, hero);
			a.saved[hero] = Csv(d);
		}
		return "OK\n";
	}

	string BuyCard(Dictionary<string, string> f)
	{
		Account a = Me(f);
		int c = I(f, "card");
		if (c < 1 || c > 200 || price[c] == 0) throw new Refused("The merchant does not sell that card.");
		if (stock[c] <= 0) throw new Refused("The merchant has no more of that card.");
		if (a.gold < price[c]) throw new Refused("You do not have enough gold to buy this card.");
		a.gold -= price[c];
		stock[c]--;
		a.library.Add(c);
		return Lines("OK", a.gold);
	}

	string SellCard(Dictionary<string, string> f)
	{
		Account a = Me(f);
		int c = I(f, "card");
		if (c < 1 || c > 200 || !a.library.Contains(c)) throw new Refused("You do not own that card.");
		if (Count(a.library, c) <= Count(a.deck, c)) throw new Refused("That card is in your deck: take it out before selling it.");
		a.library.Remove(c);
		a.gold += price[c] / 2;
		stock[c]++;
		return Lines("OK", a.gold);
	}

	static readonly Dictionary<string, int> gemProducts = new Dictionary<string, int> { { "woc.one", 80 }, { "woc.two", 180 }, { "woc.five", 400 }, { "woc.ten", 1000 }, { "woc.twenty", 2500 } };

	// The booster's groups, as the game's offline booster (PurchasePack) holds them, and how many cards each gives:
	// 10 common, 3 uncommon, 1 rare or epic, 1 hero.
	static readonly int[][] boosterGroups = {
		new[] { 22, 23, 26, 30, 41, 42, 43, 44, 45, 47, 48, 61, 63, 64, 65, 66, 67, 69, 70, 71, 72, 73, 74, 75, 76, 79, 80, 81, 82, 83, 86, 87, 88, 89,
			90, 91, 92, 94, 95, 96, 97, 99, 100, 111, 112, 113, 114, 115, 116, 119, 122, 123, 124, 125, 127, 128, 129, 130, 131, 132, 133, 134, 135, 142, 151, 154, 155 },
		new[] { 21, 29, 31, 32, 46, 49, 50, 62, 68, 77, 78, 84, 85, 93, 98, 117, 121, 126, 141 },
		new[] { 40, 40, 157, 157, 157 },
		new[] { 1, 2, 3, 4, 5, 6, 7, 8, 11, 12, 13, 15, 16, 17, 18, 19, 20 } };
	static readonly int[] boosterCounts = { 10, 3, 1, 1 };

	/// <summary>product=: a pack for 100 Shadow Crystals (booster: 15 cards drawn from its groups; deckNN, NN 1-10: a quest's deck),
	/// answered with its cards. receipt=: a store receipt naming a gem product (after its last ':'), honoured once.</summary>
	string Iap(Dictionary<string, string> f)
	{
		Account a = Me(f);
		string product = F(f, "product").Trim(), receipt = F(f, "receipt").Trim();
		if (product == "" && receipt == "") throw new Refused("Nothing to buy.");
		if (product == "")
		{
			int gems;
			if (receipts.Contains(receipt) || !gemProducts.TryGetValue(receipt.Substring(receipt.LastIndexOf(':') + 1), out gems))
				throw new Refused("The store receipt is not valid.");
			receipts.Add(receipt);
			a.crystals += gems;
			return Lines("OK", gems, a.crystals);
		}
		List<int> pack;
		int cost = 100, n;
		if (product.EndsWith(".booster"))
		{
			pack = boosterGroups.SelectMany((g, i) => g.OrderBy(c => rnd.Next()).Take(boosterCounts[i])).ToList();
		}
		else if (product.Contains(".deck") && int.TryParse(product.Substring(product.LastIndexOf(".deck") + 5), out n) && n >= 1 && n <= 10)
			pack = Deck(quests[(n - 1) % quests.Count]);
		else
			throw new Refused("There is no product " + product + ".");
		if (a.crystals < cost) throw new Refused("This pack costs " + cost + " Shadow Crystals.");
		a.crystals -= cost;
		a.library.AddRange(pack);
		return Lines("OK", Csv(pack), a.crystals);
	}

	Match Game(int id)
	{
		return games.Find(g => g.id == id) ?? throw new Refused("That game does not exist any more.");
	}

	static void NeedDeck(Account a)
	{
		if (a.deck.Count < 30) throw new Refused("You must have at least 30 cards in your deck to play.");
	}

	Match NewGame(Account a, string type, string pw)
	{
		NeedDeck(a);
		Match m = new Match { id = ++gameIds, type = type, pw = pw, p1 = a, deck1 = Csv(a.deck) };
		games.Add(m);
		return m;
	}

	static void Join(Match m, Account a)
	{
		NeedDeck(a);
		m.p2 = a;
		m.deck2 = Csv(a.deck);
		m.state = "playing";
	}

	/// <summary>Who is to move: the first player when the game id is even (GameModel initializing), then each "ET" passes the turn.</summary>
	static string Turn(Match m)
	{
		if (m.p2 == null) return "";
		bool first = m.id % 2 == 0;
		for (int i = 0; i + 1 < m.history.Length; i += 2)
			if (m.history.Substring(i, 2) == "ET") first = !first;
		return first ? m.p1.name : m.p2.name;
	}

	static string Hero(string deck) { return Cards(deck).FirstOrDefault(c => c >= 1 && c <= 20).ToString(); }

	static string Age(DateTime t)
	{
		TimeSpan s = DateTime.Now - t;
		return s.TotalHours < 1 ? (int)s.TotalMinutes + "m" : s.TotalDays < 1 ? (int)s.TotalHours + "h" : (int)s.TotalDays + "d";
	}

	string Lobby(Dictionary<string, string> f)
	{
		Account a = Me(f);
		string act = F(f, "a");
		if (act == "list" || act == "search")
			return LobbyList(a, F(f, "type"), act == "search" ? F(f, "search").Trim() : "");
		Match m;
		if (act == "quick")
		{
			m = games.Find(g => g.state == "waiting" && g.type == "1" && g.pw == "" && g.p1 != a);
			if (m != null) Join(m, a);
			else m = games.Find(g => g.state == "waiting" && g.type == "1" && g.p1 == a) ?? NewGame(a, "1", "");
			return Lines("OK", m.id);
		}
		if (act == "create")
			return Lines("OK", NewGame(a, "0", F(f, "p")).id);
		m = Game(I(f, "game_id"));
		bool player = a == m.p1 || a == m.p2;
		switch (act)
		{
			case "join":
				if (player) return Lines("OK", "joined");
				if (m.state != "waiting") return Lines("OK", "observing");
				if (m.pw != "" && m.pw != F(f, "p")) throw new Refused("Wrong password.");
				Join(m, a);
				return Lines("OK", "joined");
			case "ping":
				List<object> l = new List<object> { "OK", m.state, m.p1.name, m.deck1, m.p2 == null ? "" : m.p2.name, m.deck2, Turn(m), m.history, m.victor };
				List<string> chat = m.chat.Skip(Math.Max(0, I(f, "chatlines"))).ToList();
				l.Add(chat.Count);
				l.AddRange(chat);
				return Lines(l.ToArray());
			case "cmd":
				string h = F(f, "cmd").Trim();
				if (!player || m.state == "waiting") throw new Refused("You are not playing in that game.");
				if (F(f, "data").Trim() != Md5("shadowera" + m.id + h)) throw new Refused("The move could not be verified.");
				if (h.StartsWith(m.history)) m.history = h;
				else if (!m.history.StartsWith(h)) throw new Refused("Your game is out of step with the server.");
				return "OK\n";
			case "chat":
				m.chat.Add(F(f, "chattext").Replace("\n", " "));
				return "OK\n";
			case "leave":
				if (m.state == "waiting" && a == m.p1) games.Remove(m);
				else if (m.state == "playing" && player) Finish(m, Other(m, a));
				return "OK\n";
		}
		throw new Refused("Unknown lobby action " + act + ".");
	}

	/// <summary>The games (type 1 rated, 0 unrated; search: a player's name), 12 lines each, then the asker's
	/// `league#rank` as the very last line: the spaces filling the reply to whole cipher blocks go after "OK".</summary>
	string LobbyList(Account a, string type, string search)
	{
		List<Match> list = games.Where(g => (type == "" || g.type == type) && (search == "" ||
			g.p1.name.Contains(search, StringComparison.OrdinalIgnoreCase) || (g.p2 != null && g.p2.name.Contains(search, StringComparison.OrdinalIgnoreCase)))).ToList();
		list = list.Skip(Math.Max(0, list.Count - 50)).ToList();
		List<object> l = new List<object> { "OK", list.Count };
		foreach (Match g in list)
			l.AddRange(new object[] { g.id, g.state, g.p1.name, g.p1.rating, g.p2 == null ? "" : g.p2.name, g.p2 == null ? "" : g.p2.rating + "",
				g.victor, Age(g.created), g.pw == "" ? "0" : "1", g.type, Hero(g.deck1), Hero(g.deck2) });
		string league = a.rating < 1100 ? "Bronze League" : a.rating < 1300 ? "Silver League" : a.rating < 1500 ? "Gold League" : "Diamond League";
		l.Add(league + "#" + (1 + accounts.Count(x => x.rating > a.rating)));
		string text = string.Join("\n", l);
		return text.Insert(2, new string(' ', (16 - System.Text.Encoding.UTF8.GetByteCount(text) % 16) % 16));
	}

	/// <summary>a=add / accept / deny / remove / cancel, the other player by friend_name (or player_id).</summary>
	string Friend(Dictionary<string, string> f)
	{
		Account a = Me(f), o = ByName(F(f, "friend_name")) ?? accounts.Find(x => x.id == I(f, "player_id"));
		if (o == null || o == a) throw new Refused("There is no player " + F(f, "friend_name") + ".");
		switch (F(f, "a"))
		{
			case "add":
				if (a.friends.Contains(o.id)) throw new Refused(o.name + " is your friend already.");
				if (o.asked.Remove(a.id)) Befriend(a, o);
				else a.asked.Add(o.id);
				return "OK\n";
			case "accept":
				if (!o.asked.Remove(a.id)) throw new Refused(o.name + " has not asked to be your friend.");
				Befriend(a, o);
				return "OK\n";
			case "deny":
				if (!o.asked.Remove(a.id)) throw new Refused(o.name + " has not asked to be your friend.");
				return "OK\n";
			case "remove":
				if (!a.friends.Remove(o.id)) throw new Refused(o.name + " is not your friend.");
				o.friends.Remove(a.id);
				return "OK\n";
			case "cancel":
				if (!a.asked.Remove(o.id)) throw new Refused("You have not asked " + o.name + " to be your friend.");
				return "OK\n";
		}
		throw new Refused("Unknown friend action.");
	}

	static void Befriend(Account a, Account o)
	{
		a.friends.Add(o.id);
		o.friends.Add(a.id);
	}

	/// <summary>The saved decks, one a hero, each "hero,card,...".</summary>
	string Load(Dictionary<string, string> f)
	{
		Account a = Me(f);
		List<object> l = new List<object> { "OK", a.saved.Count };
		l.AddRange(a.saved.OrderBy(kv => kv.Key).Select(kv => kv.Value));
		return Lines(l.ToArray());
	}

	string AiDeck(Dictionary<string, string> f)
	{
		Account a = Me(f);
		if (F(f, "action") == "Insert_AI_Deck")
		{
			a.aiDeck = Csv(Cards(F(f, "deck")));
			return "OK\n";
		}
		if (F(f, "action") == "Get_AI_Deck") return Lines("OK", a.aiDeck);
		throw new Refused("Unknown action.");
	}

	static string Clean(string s) { return s.Replace("###", "#").Replace(";;;", ";"); }

	/// <summary>GetMessages: "###from;;;subject;;;content;;;date;;;id;;;" a message, or NULL; SendMessage costs 10 gold.</summary>
	string Message(Dictionary<string, string> f)
	{
		Account a = Me(f);
		switch (F(f, "action"))
		{
			case "GetMessages":
				List<Mail> box = mail.Where(m => m.to == a).ToList();
				return box.Count == 0 ? "NULL" : string.Concat(box.Select(m => "###" + string.Join(";;;", m.from, m.subject, m.content, m.date.ToString("yyyy-MM-dd HH:mm"), m.id) + ";;;"));
			case "SendMessage":
				Account to = ByName(F(f, "owner"));
				if (to == null) throw new Refused("There is no player named " + F(f, "owner").Trim() + ".");
				if (a.gold < 10) throw new Refused("You need 10 gold to send a message.");
				a.gold -= 10;
				string subject = Clean(F(f, "subject").Trim());
				mail.Add(new Mail { id = ++mailIds, to = to, from = a.name, subject = subject == "" ? "No subject" : subject, content = Clean(F(f, "content")), date = DateTime.Now });
				return Lines("OK", a.gold);
			case "Delete":
				Mail del = mail.Find(m => m.id == I(f, "id") && m.to == a) ?? throw new Refused("That message does not exist.");
				mail.Remove(del);
				return "OK\n";
		}
		throw new Refused("Unknown action.");
	}

	/// <summary>Award: the daily award, 10 gold a level, once a day. GetCurrentAward: "gold;;;crystals;;;".</summary>
	string Award(Dictionary<string, string> f)
	{
		Account a = Me(f);
		if (F(f, "action") == "GetCurrentAward") return a.gold + ";;;" + a.crystals + ";;;";
		if (F(f, "action") != "Award") throw new Refused("Unknown action.");
		if (a.awarded.Date == DateTime.Today) throw new Refused("You have collected today's award already.");
		a.awarded = DateTime.Now;
		a.gold += 10 * a.level;
		return Lines("OK", 10 * a.level, a.gold);
	}

	Order OpenOrder(int id)
	{
		return orders.Find(o => o.id == id && !o.done && o.qty > 0) ?? throw new Refused("That order is closed.");
	}

	/// <summary>GetDate (plain text), GetOrderCommand ("###" before each open order, fields on ";;;" as Bid reads
	/// them), Order, Edit, ExecTransaction (cards and gold change hands) and SetExpire.</summary>
	string Auction(Dictionary<string, string> f)
	{
		Account a = Me(f);
		DateTime now = DateTime.Now;
		decimal hours;
		int qty = I(f, "qty"), price = I(f, "price");
		switch (F(f, "action"))
		{
			case "GetDate":
				return Stamp(now);
			case "GetOrderCommand":
				List<Order> open = orders.Where(o => !o.done && o.qty > 0).ToList();
				return open.Count == 0 ? "NULL" : string.Concat(open.Select(o => "###" + string.Join(";;;", o.isBuy ? 1 : 0, o.card, o.who.name,
					o.qty, o.price, Stamp(o.created), Stamp(o.end), o.id, o.who.id, o.expire) + ";;;"));
			case "Order":
			case "Edit":
				Order order = F(f, "action") == "Edit" ? OpenOrder(I(f, "id")) : new Order { card = I(f, "card"), isBuy = F(f, "isBuy") == "1", who = a, created = now };
				if (order.who != a) throw new Refused("That order is not yours.");
				if (qty <= 0 || price <= 0 || !decimal.TryParse(F(f, "expire"), NumberStyles.Number, CultureInfo.InvariantCulture, out hours) || hours <= 0)
					throw new Refused("Quantity, price and expire time must be above 0.");
				int held = orders.Where(o => o != order && o.who == a && !o.done && !o.isBuy && o.card == order.card).Sum(o => o.qty);
				if (order.isBuy && a.gold < qty * price) throw new Refused("You do not have enough gold for this order.");
				if (!order.isBuy && Count(a.library, order.card) - held < qty) throw new Refused("You do not have that many of this card.");
				order.qty = qty;
				order.price = price;
				order.expire = F(f, "expire").Trim();
				order.end = now.AddHours((double)hours);
				if (order.id == 0)
				{
					order.id = ++orderIds;
					orders.Add(order);
				}
				return "OK\n";
			case "ExecTransaction":
				Order sell = OpenOrder(I(f, "idSell")), buy = OpenOrder(I(f, "idBuy"));
				if (sell.isBuy || !buy.isBuy || sell.card != buy.card || buy.price < sell.price) throw new Refused("These orders do not match.");
				qty = Math.Min(qty, Math.Min(sell.qty, buy.qty));
				price = buy.price;
				if (qty <= 0) throw new Refused("Nothing to trade.");
				if (buy.who.gold < qty * price) throw new Refused("The buyer does not have enough gold.");
				if (Count(sell.who.library, sell.card) < qty) throw new Refused("The seller does not have those cards any more.");
				for (int i = 0; i < qty; i++)
				{
					sell.who.library.Remove(sell.card);
					if (Count(sell.who.deck, sell.card) > Count(sell.who.library, sell.card)) sell.who.deck.Remove(sell.card);
					buy.who.library.Add(sell.card);
				}
				buy.who.gold -= qty * price;
				sell.who.gold += qty * price;
				sell.done = (sell.qty -= qty) == 0;
				buy.done = (buy.qty -= qty) == 0;
				return "OK\n";
			case "SetExpire":
				Order e = OpenOrder(I(f, "id"));
				if (e.who != a && e.end > now) throw new Refused("That order has not expired yet.");
				e.done = true;
				return "OK\n";
		}
		throw new Refused("Unknown action.");
	}
}
