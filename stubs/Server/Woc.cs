// Stand-in for the game's server: the WOC calls (/index.php/<path>), answered as {"status":"success","data":...}
// with the field names of the client's entities (CardEntity, BossEntity, AwardEntity, UserEntity, EventEntity, NewsEnity).
using System.Text.Json;

internal partial class World
{
	static string Ok(object data)
	{
		return JsonSerializer.Serialize(new Dictionary<string, object> { { "status", "success" }, { "data", data } });
	}

	static string Seg(string[] p, int i) { return i < p.Length ? p[i] : ""; }

	static int Int(string s)
	{
		int n;
		if (!int.TryParse(s, out n)) throw new Refused("Not a number: " + s);
		return n;
	}

	public string Woc(string[] p)
	{
		switch (Seg(p, 0) + "/" + Seg(p, 1))
		{
			case "card/getall": return Ok(cards);
			case "tower_quest/get_all": return TowerQuests(User(Seg(p, 2)), Seg(p, 3));
			case "award/get": return Ok(awards.Where(x => x["id"].ToString() == Seg(p, 2)));
			case "user/get": return Ok(UserJson(User(Seg(p, 2))));
			case "user/update_email": return UpdateEmail(p);
			case "frame/get": return Ok(User(Seg(p, 2)).frames.Select(x => new Dictionary<string, string> { { "frame_id", x } }));
			case "user/update_frame": return UpdateFrame(Int(Seg(p, 2)), User(Seg(p, 3)));
			case "frame/add": return AddFrame(Int(Seg(p, 2)), User(Seg(p, 3)));
			case "user/update_award": return UpdateAward(Int(Seg(p, 2)), User(Seg(p, 3)));
			case "user/open_quest": return OpenQuest(Boss(Int(Seg(p, 2)), 0), User(Seg(p, 3)));
			case "event_status/add": return QuestDone(User(Seg(p, 2)), Boss(Int(Seg(p, 4)), Int(Seg(p, 3))));
			case "event_status/get": return Ok(new Dictionary<string, int> { { "completed", User(Seg(p, 2)).completed.Contains(Boss(Int(Seg(p, 4)), Int(Seg(p, 3))).id) ? 1 : 0 } });
			case "event/get": return Ok(events.Select(Event));
			case "news/getall": return Ok(news);
		}
		return null;
	}

	Quest Boss(int id, int eventId)
	{
		return bosses.Find(b => b.id == id && (eventId == 0 || b.event_id == eventId)) ?? throw new Refused("There is no boss " + id + ".");
	}

	static Dictionary<string, object> Event(Dictionary<string, object> e)
	{
		string now = Stamp(DateTime.Now);
		return new Dictionary<string, object>(e) { ["status"] = string.CompareOrdinal((string)e["time_start"], now) <= 0 && string.CompareOrdinal(now, (string)e["time_end"]) < 0 ? 1 : 0 };
	}

	/// <summary>The bosses of the event given (all when none), with "completed" for this player.</summary>
	string TowerQuests(Account u, string eventId)
	{
		return Ok(bosses.Where(b => eventId == "" || b.event_id.ToString() == eventId).Select(b => new Dictionary<string, object> {
			{ "id", b.id }, { "title", b.title }, { "text", b.text }, { "hero", b.hero }, { "deck", b.deck }, { "gold", b.gold }, { "exp", b.exp },
			{ "req_quest", b.req_quest }, { "req_level", b.req_level }, { "award_id", b.award_id }, { "cost", b.cost }, { "image", b.image },
			{ "event_id", b.event_id }, { "completed", u.completed.Contains(b.id) ? 1 : 0 }, { "x", b.x }, { "y", b.y }, { "z", 0 } }));
	}

	static Dictionary<string, object> UserJson(Account a)
	{
		return new Dictionary<string, object> { { "id", a.id }, { "email", a.login }, { "gold", a.gold }, { "crystals", a.crystals }, { "exp", a.exp },
			{ "level", a.level }, { "rating", a.rating }, { "library", Csv(a.library) }, { "deck", Csv(a.deck) }, { "name", a.name },
			{ "frame", a.frame }, { "playmat", 0 }, { "card_back", 0 }, { "frames", a.frames } };
	}

	/// <summary>/user/update_email/email/md5/id: the new name and password to log in with.</summary>
	string UpdateEmail(string[] p)
	{
		if (p.Length != 5 || p[2].Trim() == "") throw new Refused("Please enter an email address without '/'.");
		Account u = User(p[4]);
		string email = p[2].Trim();
		if (accounts.Any(x => x != u && x.login.Equals(email, StringComparison.OrdinalIgnoreCase))) throw new Refused("That email is in use already.");
		u.login = email;
		u.md = p[3];
		return Ok("ok");
	}

	/// <summary>Puts a frame on; one not owned yet is bought at the merchant's price of that number.</summary>
	string UpdateFrame(int frame, Account u)
	{
		if (!u.frames.Contains(frame.ToString()))
		{
			if (frame < 0 || frame > 200) throw new Refused("There is no frame " + frame + ".");
			if (u.gold < price[frame]) throw new Refused("You do not have enough gold for this frame.");
			u.gold -= price[frame];
			u.frames.Add(frame.ToString());
		}
		u.frame = frame;
		return Ok("ok");
	}

	string AddFrame(int frame, Account u)
	{
		if (!u.frames.Contains(frame.ToString())) u.frames.Add(frame.ToString());
		return Ok("ok");
	}

	/// <summary>Pays the award of a boss the player has beaten, once: gold, gems, and the chest's cards (its content, card ids).</summary>
	string UpdateAward(int awardId, Account u)
	{
		Quest b = bosses.Find(x => x.award_id == awardId) ?? throw new Refused("There is no award " + awardId + ".");
		Dictionary<string, object> award = awards.Find(x => (int)x["id"] == awardId);
		if (!u.won.Contains(b.id)) throw new Refused("Defeat the boss first.");
		if (!u.claimed.Add(awardId)) throw new Refused("You have claimed this award already.");
		u.gold += (int)award["gold"];
		u.crystals += (int)award["gem"];
		u.library.AddRange(Cards((string)award["content"]));
		return Ok(award);
	}

	/// <summary>Pays a boss's cost to fight it, once the boss before it is done.</summary>
	string OpenQuest(Quest b, Account u)
	{
		if (b.req_quest != 0 && !u.completed.Contains(b.req_quest)) throw new Refused("Defeat the boss before this one first.");
		Pay(u, b.cost);
		return Ok("ok");
	}

	string QuestDone(Account u, Quest b)
	{
		if (!u.won.Contains(b.id)) throw new Refused("This boss has not been defeated.");
		u.completed.Add(b.id);
		return Ok("ok");
	}
}
