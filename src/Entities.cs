using UnityEngine;
using System;
using System.Collections.Generic;

public class DataRow {
	public DataRow() { }
	/// <summary>
	/// MemberwiseClone is shallow: reference fields such as strings and lists are shared with the
	/// copy.
	/// </summary>
	public DataRow Clone() { return this.MemberwiseClone() as DataRow; }
}

public class QuestEntity : DataRow {
	public int id;
	public string title;
	public string text;
	public int hero;
	public string deck;
	public int gold;
	public int exp;
	public int req_quest;
    public int req_level;
    public Vector2 pos;

	public QuestEntity() { }

	/// <summary>
	/// Strips spaces from the deck field itself, so this call changes the entity. A null deck
	/// throws here.
	/// </summary>
	public string GetDeck() {
		deck = deck.Replace(" ", string.Empty);

		// Matches hero only as a whole comma-separated entry. For hero 5 and deck "15, 7", the
		// deck becomes "15,7", there is no match, and the result is "5,15,7".
		if (deck.StartsWith(hero + ",") || deck.EndsWith("," + hero) || deck.Contains("," + hero + ",")) {
			return deck;
		}

		// Hero will be always the first of deck list.
		return string.Format("{0},{1}", hero, deck);
	}
}

public class EventEntity : DataRow {
    public int id;
    public string type;
    public string title;
    public string time_start;
    public string time_end;
    public int status;

    public EventEntity() { }

}

public class NewsEnity
{
    public int id;
    public string title;
    public string date;
    public string content;
    public string url;
    public NewsEnity() { }

}

public class BossEntity : QuestEntity {
    public int award_id;
    public int cost;
    public string image;
    public int event_id;
    public int completed;
	public int x;
	public int y;
	public int z;
    public BossEntity() { }

}

public class CardEntity : DataRow {
	public int id;
	public string rarity;
	public string name;
	public string family_name;
	public int cost;
	public int health;
	public int atk;
	public int durability;
	public string ability;
	public string card_type;
	public int attack_type;

	public CardEntity() { }
}

public class AwardEntity {
	public int id;
	public int gold;
	public int gem;
	public int chest;
	public string type;
	public string content;
	public string image;

	public AwardEntity() { }
}

#region User

[Serializable]
public class UserEntity {
	public int id = 1;
	public string email = "beta";
	public string password = "PASSWORD_HASH_PLACEHOLDER";
	public int gold = 520;
	public int crystals = 90;
	public int exp = 0;
	public int level = 1;
	public int rating = 0;
	public string library = "beta";
	public string deck = "beta";
	public string name = string.Empty;
    public int frame;
    public int playmat;
    public int card_back;
    public List<string> frames;

	public UserEntity() 
	{
        // A new user starts with a single frame entry "0".
        frames = new List<string>(new string[] { "0" });
	}

	public string GetInfo() {
		return name + "\nExperience: " + exp + "/" + GameManager.ExpForNextLevel(level) +
		"\nLevel: " + level + "\nRating: " + rating +
		"\nGold: " + gold + "\nShadow Crystals: " + crystals;
	}

	/// <summary>
	/// Expects at least 12 entries and reads indices 5 to 11. An unparsable number keeps the old
	/// field value, but the raw string is still written to PlayerPrefs.
	/// </summary>
	public void StoreData(string[] lines) {
		int ok;
		if (int.TryParse(lines[5], out ok)) {
			gold = ok;
		}
		PlayerPrefs.SetString("money", lines[5]);
		if (int.TryParse(lines[6], out ok)) {
			crystals = ok;
		}
		PlayerPrefs.SetString("crystals", lines[6]);
		if (int.TryParse(lines[7], out ok)) {
			exp = ok;
		}
		PlayerPrefs.SetString("exp", lines[7]);
		if (int.TryParse(lines[8], out ok)) {
			level = ok;
		}
		PlayerPrefs.SetString("level", lines[8]);
		if (int.TryParse(lines[9], out ok)) {
			rating = ok;
		}
		PlayerPrefs.SetString("rating", lines[9]);
		name = lines[10];
		PlayerPrefs.SetString("name", lines[10]);
		// int.Parse throws on a bad id after every other field and pref has already been written.
		id = int.Parse(lines[11]);
	}

	/// <summary>
	/// Reads back the keys StoreData wrote; missing or unparsable numbers keep current values. id
	/// is not restored, and a missing name key gives an empty string.
	/// </summary>
	public void LoadOffline() {
		int ok;
		if (int.TryParse(PlayerPrefs.GetString("money"), out ok)) {
			gold = ok;
		}
		if (int.TryParse(PlayerPrefs.GetString("crystals"), out ok)) {
			crystals = ok;
		}
		if (int.TryParse(PlayerPrefs.GetString("exp"), out ok)) {
			exp = ok;
		}
		if (int.TryParse(PlayerPrefs.GetString("level"), out ok)) {
			level = ok;
		}
		if (int.TryParse(PlayerPrefs.GetString("rating"), out ok)) {
			rating = ok;
		}
		name = PlayerPrefs.GetString("name");
	}
}
#endregion User

#region MultiPlayer

public class MPGameInfo : DataRow {
    public int id;
    public string state;
    public string player1;
    public string rating1;
    public string player2;
    public string rating2;
    public string hero1;
    public string hero2;
    public string victor;
    public string created;
    public string needPw;
    public string type;
	public MPGameInfo() { }
}

public class MPlayInfo {
    public bool IsObserving;
    public string State = string.Empty;
    public string Name1 = string.Empty;
    public string Deck1 = string.Empty;
    public string Name2 = string.Empty;
    public string Deck2 = string.Empty;
    public string Turn = string.Empty;
    public int TurnIndex;
    public string History = string.Empty;
    public string Victor = string.Empty;
    public List<string> ChatText = new List<string>();
    public int ChatLines;

    /// <summary>
    /// IsObserving, Deck1 and Deck2 are left as they are.
    /// </summary>
    public void Clear() {
        History = string.Empty;
        State = string.Empty;
        Name1 = string.Empty;
        Name2 = string.Empty;
        Victor = string.Empty;
        Turn = string.Empty;
        TurnIndex = 0;
        ChatText.Clear();
        ChatLines = 0;
    }
}
#endregion MultiPlayer
