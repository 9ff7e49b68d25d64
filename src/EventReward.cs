/*
 * Runs the reward screen after a boss fight: it reports the quest, animates the chest in, and then
 * walks through the award one click at a time. A small state machine in Update moves from none
 * (waiting for a click to open the chest) to open (each click shows the next item) to complete (a
 * click returns to the World scene). OpenChest flattens GameManager.gotAward into a queue of gold,
 * gem and card entries; SpawnItem pops the head of that queue and either flies coin objects toward
 * the header counters or shows a flipping card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EventReward : MonoBehaviour {
	private enum ClaimState
	{
		none, open, claim, complete
	}
	private enum AwardType
	{
		gold, gem, card
	}
	/// <summary>
	/// One queued reward: type, amount, and for cards the card id.
	/// </summary>
	private class TempCard
	{
		public AwardType type;
		public int number;
		public int cardId;
	}
	[SerializeField] private Transform award;
	[SerializeField] private UISprite chest;
	private string[] arrSlice = new [] { "chest_o1", "chest_o2", "chest_o3"};

	private ClaimState claimed = ClaimState.none;

	private List<TempCard> lstItem = new List<TempCard>();

	private DragItem showingCard;
	// Use this for initialization
	void Start () {
		// Nothing is reported or animated when there is no selected boss or it was already
		// completed; Update then sends any click straight back to the World scene.
		if (GameManager.selectedBoss == null || GameManager.selectedBoss.completed == 1) {

			return;
		}
		HttpHandle.User.UpdateQuestStatus (GameManager.selectedBoss.event_id, GameManager.qid, delegate(string rst) {
			
		});
		// Slides the award to the origin; once there the header is shown and a halo effect is
		// placed in front of it.
		iTween.MoveTo (award.gameObject, iTween.Hash ("position", Vector3.zero,
			"time", 0.5f, "onComplete", new System.Action (delegate() {
				MenuManager.Instance.ShowHeader ();
				GameObject fx = (GameObject)GameObject.Instantiate (Resources.Load ("Prefabs/Halo2"), award.position + new Vector3(0, 0, 0.01f), Quaternion.identity);
				fx.transform.parent = award.parent;
				fx.transform.localPosition = new Vector3(0, 0, -100);
			})));
	}
	
	// Update is called once per frame
	void Update () {

		// Any click leaves the scene once all items are shown, or when there is no uncompleted
		// boss to reward.
		if (Input.GetMouseButtonUp(0)) {
			if (claimed == ClaimState.complete || GameManager.selectedBoss == null || GameManager.selectedBoss.completed == 1) {
				GameManager.LoadScene (Scene.World);
				return;
			}
		}
		switch (claimed) {
		case ClaimState.none:
			if (Input.GetMouseButtonUp(0) &&
				GameManager.selectedBoss != null && GameManager.gotAward != null)
			{
				StartCoroutine (OpenChest (GameManager.gotAward));
			}
			break;
		case ClaimState.open:
			if (Input.GetMouseButtonUp(0)) {
				// Each click pops and shows the next queued reward; a click with the queue empty
				// ends the sequence.
				if (lstItem.Count > 0)
					SpawnItem();
				else {
					claimed = ClaimState.complete;
				}
			}
			break;
		default:
			break;
		}
	}

	IEnumerator OpenChest(AwardEntity award) {
		// Steps through the three opening sprites at about 0.05 s each before the contents are
		// queued.
		for (int i = 0; i < arrSlice.Length; i++) {
			chest.spriteName = arrSlice [i];
			yield return new WaitForSeconds (0.05125f);
		}
		if (award.gold > 0)
			lstItem.Add (new TempCard(){
				type = AwardType.gold,
				number = award.gold});
		if (award.gem > 0)
			lstItem.Add (new TempCard(){
				type = AwardType.gem,
				number = award.gem});
		if (award.chest > 0) {
			string[] contents = award.content.Split (new char[]{ ',' });
			List<int> lists = new List<string> (contents).ConvertAll<int> (int.Parse);
			// Cards are added after any gold and gem entries added above.
			// Groups duplicate ids into one entry with a count: "3,5,3" gives card 3 with 2 and
			// card 5 with 1, in first-seen order.
			while (lists.Count > 0) {
				int cardNumber = lists [0];
				lstItem.Add (new TempCard {
					type = AwardType.card,
					cardId = cardNumber,
					number = lists.FindAll (delegate(int o) 
						{
							return o == cardNumber;
						}).Count
				});
				lists.RemoveAll(delegate (int o) 
					{
						return o == cardNumber;
					});
			}
		}
		if (lstItem.Count > 0) {
			SpawnItem();
		}
		// With nothing to give the state goes straight to complete, so the next click leaves the
		// scene.
		claimed = lstItem.Count > 0 ? ClaimState.open : ClaimState.complete;
	}

	private void SpawnItem() {
		// Takes the head of the queue and removes it after starting its display, so each click
		// advances one entry.
		TempCard chest = lstItem [0];
		if (chest.type == AwardType.gold) {
			StartCoroutine (SpawnGem (chest, MenuManager.Instance.UpdateCoin));
		} else if (chest.type == AwardType.gem) {
			StartCoroutine (SpawnGem (chest, MenuManager.Instance.UpdateDiamond));
		} else {
			SpawnCard (chest);
		}
		lstItem.RemoveAt (0);
	}

	IEnumerator SpawnGem(TempCard item, System.Action<int> onComplete) {
		// Gold flies toward the coin icon and gems toward the diamond icon, converted into the
		// award root's local space.
		Vector3 target = award.root.InverseTransformPoint (item.type == AwardType.gold ? 
			MenuManager.Instance.coinIcon.position : MenuManager.Instance.coinDiamond.position);
		// Eleven spread offsets; since count is 3 to 9, removing each used offset keeps every coin
		// at a distinct x.
		List<int> lstPos = new List<int>{-25, -20, -15, -10, -5, 0, 5, 10, 15, 20, 25};
		List<GameObject> lstObj = new List<GameObject>();
		// Integer Random.Range excludes the upper bound, so between 3 and 9 coins are spawned.
		int count = UnityEngine.Random.Range(3, 10);
		for (int i = 0; i < count; i++) {
			GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("Prefabs/" + item.type.ToString()), award.position + new Vector3(0, 0, 0.01f), Quaternion.identity);
			lstObj.Add(obj);
		}
		foreach (GameObject o in lstObj) {
			GameObject obj = o;
			obj.transform.parent = award.parent;
			obj.transform.localPosition = award.localPosition + new Vector3(10, 10, -120);
			obj.transform.localScale = new Vector3(8, 8, 8);
			obj.transform.localEulerAngles = new Vector3(-73, -122, -72);
			int val = UnityEngine.Random.Range(0, lstPos.Count);
			// Each coin first scatters to award.position plus x = offset × 5 (−125 to 125) and y =
			// 80 to 96, then flies to the counter.
			MoveTo(obj, award.position + new Vector3(lstPos[val] * 5, 80 + (UnityEngine.Random.Range(0, 5) * 4), -120), target);
			lstPos.RemoveAt(val);
		}
		// Matches the 0.35 s scatter plus 0.5 s flight in MoveTo, so the counter updates as the
		// coins arrive.
		yield return new WaitForSeconds(0.85f);
		onComplete.Invoke(item.number);
	}

	private void SpawnCard(TempCard item) {
		MenuManager.Instance.HideHeader ();
		// One DragItem is created on first use and reused for later cards.
		if (showingCard == null) {
			showingCard = DragItem.NewInstance;
		}
		showingCard.SetCard (item.cardId);
		showingCard.SetNumber (item.number);
		showingCard.CardId = item.cardId;
		showingCard.transform.parent = award.root;
		NGUITools.SetLayer(showingCard.gameObject, award.gameObject.layer);
		showingCard.transform.localPosition = award.localPosition + new Vector3(0, 0, -50);
		// Starts flipped and at zero scale, then turns face-up and grows to double size over 0.5
		// s.
		showingCard.transform.localScale = Vector3.zero;
		showingCard.transform.localEulerAngles = new Vector3(0, 180, 0);
		iTween.RotateTo(showingCard.gameObject, new Vector3(0, 0, 0), 0.5f);
		iTween.ScaleTo (showingCard.gameObject, new Vector3 (2, 2, 2), 0.5f);
	}

	/// <summary>
	/// Two linear local tweens: to the scatter point in 0.35 s, then to the target in 0.5 s, after
	/// which the object is destroyed.
	/// </summary>
	private void MoveTo(GameObject obj, Vector3 posStart, Vector3 target) {
		iTween.MoveTo(obj, iTween.Hash("position", posStart, "time", 0.35f, "easetype", iTween.EaseType.linear, 
			"islocal", true, "onComplete", new System.Action(delegate() {
				iTween.MoveTo(obj, iTween.Hash("position", target, "time", 0.5f, "easetype", iTween.EaseType.linear, "islocal", true, "onComplete", new System.Action(delegate() {
					Destroy (obj);
				})));
		})));
	}
}
