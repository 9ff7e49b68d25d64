// Stand-in for the game's server: its state, in memory (players, merchant, quests, tower bosses and awards, events,
// news, lobby games, auction orders, mail), started from the game's own card and quest data.
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

/// <summary>A refusal: its message is the answer the client shows.</summary>
internal class Refused : Exception { public Refused(string m) : base(m) { } }

internal class Account
{
	public int id, gold = 520, crystals = 90, exp, level = 1, rating = 1000, frame;
	public string login, md, name = "", aiDeck = "";
	public List<int> library = new List<int>(), deck = new List<int>();
	public List<string> frames = new List<string> { "0" };
	public HashSet<int> won = new HashSet<int>(), completed = new HashSet<int>(), claimed = new HashSet<int>();
	public HashSet<int> friends = new HashSet<int>(), asked = new HashSet<int>();
	public Dictionary<int, string> saved = new Dictionary<int, string>();
	public DateTime awarded;
}

internal class Quest
{
	public int id, hero, gold, exp, req_quest, req_level, award_id, cost, event_id, x, y;
	public string title, text, deck, image;
}

internal class Match
{
	public int id;
	public string type, pw, state = "waiting", history = "", victor = "", deck1 = "", deck2 = "";
	public Account p1, p2;
	public DateTime created = DateTime.Now;
	public List<string> chat = new List<string>();
	public HashSet<int> paid = new HashSet<int>();
}

internal class Order
{
	public int id, card, qty, price;
	public bool isBuy, done;
	public Account who;
	public DateTime created, end;
	public string expire;
}

internal class Mail
{
	public int id;
	public Account to;
	public string from, subject, content;
	public DateTime date;
}

internal partial class World
{
	public string latest = "0";
	List<Account> accounts = new List<Account>();
	Dictionary<string, Account> devices = new Dictionary<string, Account>();
	List<Dictionary<string, object>> cards = new List<Dictionary<string, object>>();
	int[] price = new int[201], stock = new int[201];
	List<Quest> quests = new List<Quest>(), bosses = new List<Quest>();
	List<Dictionary<string, object>> awards = new List<Dictionary<string, object>>(), events = new List<Dictionary<string, object>>(), news = new List<Dictionary<string, object>>();
	List<Match> games = new List<Match>();
	List<Order> orders = new List<Order>();
	List<Mail> mail = new List<Mail>();
	HashSet<string> receipts = new HashSet<string>();
	int gameIds, orderIds, mailIds;
	Random rnd = new Random();

	public World(string dir)
	{
		string[] rows = File.ReadAllText(Path.Combine(dir, "Text/card.csv")).Replace("\r", "").Trim('\n').Split('\n');
		string[] head = rows[0].Split(',');
		foreach (string row in rows.Skip(1))
		{
			string[] v = row.Split(',');
			Dictionary<string, object> card = new Dictionary<string, object>();
			for (int i = 0; i < head.Length && i < v.Length; i++)
				card[head[i]] = int.TryParse(v[i], out int n) ? n : v[i];
			int id = (int)card["id"], cost = (int)card["cost"];
			cards.Add(card);
			if (id < 1 || id > 200) continue;
			price[id] = id <= 20 || cost >= 999 ? 500 : 25 * (cost + 1);
			stock[id] = 3;
		}
		using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(Path.Combine(dir, "Json/quest_master.json"))))
			foreach (JsonElement q in doc.RootElement.EnumerateArray())
				quests.Add(JsonSerializer.Deserialize<Quest>(q.GetRawText(), new JsonSerializerOptions { IncludeFields = true }));
		DateTime now = DateTime.Now;
		events.Add(new Dictionary<string, object> { { "id", 1 }, { "type", "tower" }, { "title", "Tower of Shadows" },
			{ "time_start", Stamp(now) }, { "time_end", Stamp(now.AddDays(30)) }, { "status", 1 } });
		for (int i = 0; i < quests.Count; i++)
		{
			Quest q = quests[i];
			Quest b = new Quest { id = 100 + q.id, title = q.title, text = q.text, hero = q.hero, deck = q.deck, gold = q.gold, exp = q.exp,
				req_quest = i == 0 ? 0 : 100 + quests[i - 1].id, req_level = q.req_level, award_id = 100 + q.id, cost = q.gold,
				image = "boss" + q.hero, event_id = 1, x = -450 + 130 * i, y = i % 2 == 0 ? -60 : 60 };
			bosses.Add(b);
			awards.Add(new Dictionary<string, object> { { "id", b.award_id }, { "gold", 2 * q.gold }, { "gem", 1 + i / 2 }, { "chest", 1 },
				{ "type", "boss" }, { "content", RandomCard().ToString() }, { "image", "chest" } });
		}
		foreach (Dictionary<string, object> e in events)
			news.Add(new Dictionary<string, object> { { "id", e["id"] }, { "title", e["title"] }, { "date", e["time_start"] }, { "url", "" },
				{ "content", e["title"] + " is open until " + e["time_end"] + ": defeat its " + bosses.Count(b => b.event_id == (int)e["id"]) + " bosses for gold, gems and chests." } });
	}

	public static string F(Dictionary<string, string> f, string key)
	{
		string v;
		return f != null && f.TryGetValue(key, out v) ? v : "";
	}

	public static int I(Dictionary<string, string> f, string key)
	{
		int v;
		return int.TryParse(F(f, key).Trim(), out v) ? v : 0;
	}

	public static string Lines(params object[] v) { return string.Join("\n", v) + "\n"; }
	public static string Csv(IEnumerable<int> v) { return string.Join(",", v); }
	public static string Stamp(DateTime d) { return d.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture); }

	public static List<int> Cards(string csv)
	{
		List<int> l = new List<int>();
		foreach (string s in csv.Split(','))
			if (int.TryParse(s.Trim(), out int n)) l.Add(n);
		return l;
	}

	/// <summary>As GameManager.Md5Sum: of the lower-cased text, in lower-case hex.</summary>
	public static string Md5(string s) { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(s.ToLower()))).ToLower(); }

	Account Me(Dictionary<string, string> f)
	{
		Account a;
		if (!devices.TryGetValue(F(f, "device_id"), out a)) throw new Refused("Please log in first.");
		return a;
	}

	Account ByName(string name)
	{
		name = name.Trim();
		return name == "" ? null : accounts.Find(x => x.name.Equals(name, StringComparison.OrdinalIgnoreCase));
	}

	Account User(string id)
	{
		return accounts.Find(x => x.id.ToString() == id) ?? throw new Refused("There is no player " + id + ".");
	}

	static int Count(List<int> l, int card) { return l.Count(c => c == card); }

	static bool Owns(Account a, List<int> cards)
	{
		return cards.Distinct().All(c => Count(cards, c) <= Count(a.library, c));
	}

	static int ExpFor(int level)
	{
		int s = level - 1;
		return (50 * s * s + 200 * s + 100) / 100 * 100;
	}

	/// <summary>Adds experience; each level reached gives 25 Shadow Crystals.</summary>
	static void Gain(Account a, int exp)
	{
		a.exp += exp;
		while (a.exp >= ExpFor(a.level))
		{
			a.level++;
			a.crystals += 25;
		}
	}

	/// <summary>Pays a cost in gold; gold missing is bought with gems at 20 gold a gem (MessageAttackConfirm).</summary>
	static void Pay(Account a, int cost)
	{
		if (a.gold >= cost)
		{
			a.gold -= cost;
			return;
		}
		int gems = (cost - a.gold) / 20 + 1;
		if (a.crystals < gems) throw new Refused("You do not have enough gold or gems.");
		a.crystals -= gems;
		a.gold += gems * 20 - cost;
	}

	/// <summary>The quest deck with its hero first (QuestEntity.GetDeck).</summary>
	static List<int> Deck(Quest q)
	{
		List<int> d = Cards(q.deck).Where(c => c > 20).ToList();
		d.Insert(0, q.hero);
		return d;
	}

	/// <summary>A new player's library: a quest deck of the hero's class (two heroes a class), else the hero and three
	/// of each shared card the quest decks of its half (heroes 1-10 or 11-20) use.</summary>
	List<int> Starter(int hero)
	{
		Quest q = quests.Find(x => (x.hero + 1) / 2 == (hero + 1) / 2);
		if (q != null)
		{
			List<int> d = Deck(q);
			d[0] = hero;
			return d;
		}
		int a = hero <= 10 ? 21 : 41, b = hero <= 10 ? 131 : 141;
		List<int> pool = quests.SelectMany(x => Cards(x.deck)).Where(c => (c >= a && c < a + 20) || (c >= b && c < b + 10) || (c >= 151 && c <= 160)).Distinct().OrderBy(c => c).ToList();
		List<int> lib = new List<int> { hero };
		for (int i = 0; i < 3; i++) lib.AddRange(pool);
		return lib;
	}

	int RandomCard()
	{
		List<int> ids = cards.Select(c => (int)c["id"]).Where(id => id > 20 && id <= 200).ToList();
		return ids[rnd.Next(ids.Count)];
	}
}
