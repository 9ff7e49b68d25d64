/*
 * Fills a scroll-list row for one multiplayer game: two hero avatars, a player name and rating for
 * each side that has a hero, and an upper-cased status line.
 */
using UnityEngine;
using System;

public class ItemMatch : UIDragScrollView {

	[SerializeField]
	private UITexture avatar1;
	[SerializeField]
	private UITexture avatar2;
	[SerializeField]
	private UILabel lblName1;
	[SerializeField]
	private UILabel lblName2;
	[SerializeField]
	private UILabel lblRate1;
	[SerializeField]
	private UILabel lblRate2;
	[SerializeField]
	private UILabel lblStatus;
	[SerializeField]
	public  GUIButtonImage btViewGame;
	void OnEnable () {
		btViewGame.onClick = () => {
		};
		
	}
	
	public void SetData(MPGameInfo data) {
		Debug.Log("HERO " + data.hero1 + "---" + data.hero2);
		btViewGame.data = data;


		// Textures load even for an empty or "0" hero; names and ratings below are set only for
		// real heroes and otherwise stay empty.
		avatar1.mainTexture = Resources.Load<Texture>(string.Format("Chara/Hero/icon ({0})",data.hero1));
		// The hero value goes straight into the path, e.g. hero 3 loads Chara/Hero/icon (3).
		avatar2.mainTexture = Resources.Load<Texture>(string.Format("Chara/Hero/icon ({0})",data.hero2));

		// Cleared first so a reused row never keeps the previous game's names or ratings.
		lblName1.text = lblRate1.text = lblName2.text = lblRate2.text = string.Empty;
		if(data.hero1 != string.Empty && data.hero1 != "0") {
			lblName1.text = data.player1.ToUpper();
			lblRate1.text = string.Format("RATING: {0}",data.rating1);
		}
		if(data.hero2 != string.Empty && data.hero2 != "0") {
			lblName2.text = data.player2.ToUpper();
			lblRate2.text = string.Format("RATING: {0}",data.rating2);
		}
		// A waiting game that needs a password shows as waiting(pw); e.g. state waiting with
		// needPw 1 gives WAITING(PW), CREATED followed by the upper-cased created value.
		lblStatus.text = string.Format ("{0}, CREATED {1}", (data.needPw == "1" && data.state == "waiting")?"waiting(pw)":data.state, data.created).ToUpper();

		Utils.ShowChildren (transform, true);
	}
}
