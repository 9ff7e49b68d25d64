using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// Scene "Choose": a new player picks a hero and a name. Online the server creates the player
/// (GameManager.ChooseHero); offline the hero's starting cards become the library.
/// </summary>
public class ChooseScreen : MonoBehaviour {
	public GUISkin guiSkin;
	public GUISkin guiSkin960;

	private string playerName = string.Empty;
	private string message = "Choose your hero and your name";
	private bool inProgress;

	/// <summary>
	/// Entry 0 is blank so hero numbers 1 to MAX_HERO index directly; the table needs MAX_HERO + 1
	/// names.
	/// </summary>
	private string[] heroNames = {"", "Boris Skullcrusher", "Amber Rain", "Victor Heartstriker", "Gwenneth Truesight", "Nishaven", "Eladwen Frostmire", "Jericho Spellbane", "Zhanna Mist", "Lance Shadowstalker", "Serena Thoughtripper", "Ter Adun", "Logan Stonebreaker", "Banebow", "Baduruu", "Majiya", "Gravebone", "Darkclaw", "Moonstalker", "Elementalis", "Zaladar" };

	/// <summary>
	/// Offline only the heroes that have a starting deck (GameManager.SetEnemyDeck) can be chosen.
	/// </summary>
	private List<int> Heroes() {
		List<int> heroes = new List<int>();
		for (int hero = 1; hero <= Define.MAX_HERO; hero++) {
			if (GameManager.isOffline) {
				// The enemy deck serves as a probe for each hero, so after the loop it holds the
				// last hero's deck. This runs on every OnGUI call.
				GameManager.SetEnemyDeck(hero);
				if (GameManager.GetEnemyDeck().Count == 0) {
					continue;
				}
			}
			heroes.Add(hero);
		}
		return heroes;
	}

	void OnGUI() {
		int ratio = 1;
		// Wide screens double every size. At 1024 wide, x is 512 - 200 = 312.
		if (Screen.width >= 960) {
			GUI.skin = guiSkin960;
			ratio = 2;
		} else {
			GUI.skin = guiSkin;
		}

		int x = Screen.width/2 - 100*ratio;
		int y = 20 * ratio;

		GUI.Label(new Rect(x, y, 300 * ratio, 20 * ratio), message);
		y += 30 * ratio;
		GUI.Label(new Rect(x, y, 100 * ratio, 20 * ratio), "Name");
		y += 20 * ratio;
		playerName = GUI.TextField(new Rect(x, y, 195 * ratio, 20 * ratio), playerName, 32);
		y += 30 * ratio;

		// The hero buttons are hidden while a request is pending, so a hero can't be chosen twice.
		if (inProgress) {
			return;
		}
		foreach (int hero in Heroes()) {
			if (GUI.Button(new Rect(x, y, 200 * ratio, 20 * ratio), heroNames[hero])) {
				Choose(hero);
			}
			y += 22 * ratio;
		}
	}

	private void Choose(int hero) {
		// A name of only spaces is refused, but the name is saved untrimmed.
		if (playerName.Trim() == string.Empty) {
			message = "Please enter a name";
			return;
		}
		inProgress = true;
		PlayerPrefs.SetString("name", playerName);
		if (!GameManager.isOffline) {
			message = "Contacting server...";
			GameManager.ChooseHero(playerName, hero, () => {
				if (GameManager.GetPlayerLibrary().Count > 0) {
					GameManager.LoadScene("Loading");
				} else {
					// On failure the server's message is shown and choosing is allowed again.
					message = GameManager.serverResult;
					inProgress = false;
				}
			});
			return;
		}
		GameManager.SetEnemyDeck(hero);
		// The library is saved as card numbers joined with commas.
		PlayerPrefs.SetString("library", string.Join(",", GameManager.GetEnemyDeck()));
		GameManager.Instance.CreateAccountOffline();
	}
}
