/*
 * Builds and drives an event-tower popup: on wake it asks the server for the running event and its
 * bosses, then lets the player open a board of boss items or "burn" the map away to reveal them.
 * CheckEvent fills lstData and GameManager.curBossAvailable; LoadBosses waits for lstData before
 * spawning items under the table, and Collapse removes them again. A single static instance, set
 * in Awake or found by Show, lets other code open or close the popup. The burn effect animates the
 * map shader's "_SliceAmount" and hides every GUIButtonImage texture while it runs.
 */
using TUNGSTEN.TOON;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class EventManager : MonoBehaviour {
	[SerializeField] private UIScrollView scrollView;
	[SerializeField] private Table table;
	[SerializeField] private ItemBoss itemBoss;
	[SerializeField] private GUIButton btOpen;
	[SerializeField] private GUIButton btEnter;
	[SerializeField] private MeshRenderer map;
	/// <summary>
	/// Total shader distance a burn covers; divided by the burn time to get a per-second rate.
	/// </summary>
	private float slideDistance = 1.2f;
	private static EventManager _instance;

	void Awake(){
		_instance = this;

		CheckEvent ();
	}

	void Start () {
		// The open button toggles isShowing, spawning the boss items when it turns on and
		// destroying them when it turns off.
		btOpen.onClick = delegate() { 
			isShowing = !isShowing;
			if(isShowing) {
				StartCoroutine (LoadBosses ());
			}
			else {
				StartCoroutine (Collapse ());
			}	
		};
		btEnter.onClick = delegate() { 
			Burn ();
		};
	}

	private void CheckEvent() {
		// The running event (status 1) comes from the server; its bosses are loaded once it is known.
		if (GameManager.event_id == 0) {
			// Picks the first event with status 1 and calls CheckEvent again, so the second pass
			// takes the branch below and loads that event's bosses.
			HttpHandle.Event.LoadAll<List<EventEntity>> (delegate(List<EventEntity> events) {
				EventEntity running = events.Find (e => e.status == 1);
				if (running != null) {
					GameManager.event_id = running.id;
					CheckEvent ();
				}
			});
		}
		// The else branch hides the enter button whenever the id is still zero at this point; the
		// boss callback shows it again once bosses arrive.
		if (GameManager.event_id > 0) {
			HttpHandle.TowerQuest.LoadAll<List<BossEntity>> (delegate(List<BossEntity> data) {
				if (data != null && data.Count > 0) {
					CheckEventStatus (data);
					btEnter.gameObject.SetActive (true);
				}
			}, null);
		} else {
			btEnter.gameObject.SetActive (false);
		}
	}

	private List<BossEntity> lstData;
	/// <summary>
	/// Keeps the bosses sorted by ascending id and counts the ones with completed == 1 into
	/// curBossAvailable, which LoadBosses uses to decide how many items are unlocked.
	/// </summary>
	private void CheckEventStatus(List<BossEntity> data) {
		lstData = data;
		lstData.Sort (delegate(BossEntity x, BossEntity y) {
			return x.id.CompareTo(y.id);
		});
		GameManager.curBossAvailable = 0;
		for (int i = 0; i < lstData.Count; i++) {
			if (lstData [i].completed == 1) {
				GameManager.curBossAvailable++;
			}
		}
	}

	private bool isShowing;
	private bool isBurnning;
	private float timeBurn;
	// Update is called once per frame
	void Update () {

	}

	private void Burn() {
		if (map != null) {
			// Each press flips the direction, so one press burns the map away and the next
			// restores it.
			isBurnning = !isBurnning;
			timeBurn = 3.0f;
			StartCoroutine (_Burn ());
		}
	}

	IEnumerator _Burn() {
		if (isBurnning) {
			HideAll (false); 
		}
		float slideAmount = map.material.GetFloat("_SliceAmount");
		// With the defaults a = 1.2 / 3 = 0.4; timeBurn drops at 2 per second, so the loop lasts
		// about 1.5 s and moves the slice by about 2.2 × 0.4 × 1.5 ≈ 1.32.
		float a = slideDistance / timeBurn;
		while (timeBurn > 0) {
			timeBurn -= 2 * Time.deltaTime;
			if (isBurnning) {
				slideAmount -= 2.2f * Time.deltaTime * (a);
			} else {
				slideAmount += 2.2f * Time.deltaTime * (a);
			}
			map.material.SetFloat("_SliceAmount", slideAmount);
			yield return new WaitForEndOfFrame();
		}
		// After burning away, the enter button is hidden and the boss items are spawned; after
		// restoring, the button textures are turned back on.
		if (isBurnning) {
			btEnter.gameObject.SetActive (false);
			yield return StartCoroutine (LoadBosses ());
		} else {
			HideAll (!isBurnning);
		}
	}

	/// <summary>
	/// Falls back to a scene object named "EventTower", then to the Resources prefab, and renames
	/// the result so the next Find locates it.
	/// </summary>
	public static void Show() {
		if (_instance == null) {
			GameObject obj = GameObject.Find("EventTower");
			if (obj == null) {
				obj = (GameObject)Instantiate(Resources.Load("Popup/EventTower"));
			}
			if (obj == null) {
				Debug.LogError("NewsManager object not found!");
			}
			obj.name = "EventTower";
			_instance = obj.GetComponent<EventManager>();
		}
		_instance.transform.localPosition = Vector3.zero;
		_instance.transform.localScale = Vector3.one;
		_instance.StartCoroutine(_instance.LoadBosses());
	}

	public static void Hide() {
		if (_instance != null) {
			_instance.StartCoroutine (_instance.Collapse());
		}
	}

	IEnumerator Collapse() {
		// Destroys children from the last index down, one per frame, so indices still to be
		// visited stay valid.
		for (int i = table.transform.childCount - 1; i >= 0; i--) {
			Destroy (table.transform.GetChild(i).gameObject);  
			yield return new WaitForEndOfFrame();
		}
	}

	/// <summary>
	/// lstData is set only when CheckEvent's request returns bosses, so this waits for that response.
	/// </summary>
	IEnumerator LoadBosses() {
		while (lstData == null)
			yield return null;
		for (int i = 0; i < lstData.Count; i++) {
			ItemBoss item = Instantiate (itemBoss);
			// Items at index up to curBossAvailable are unlocked: with 2 completed bosses, indices
			// 0, 1 and 2 get true.
			item.SetData (lstData [i], i <= GameManager.curBossAvailable);
			item.gameObject.SetActive (true);

			item.transform.parent = table.transform;
			item.transform.localPosition = new Vector3 (lstData [i].x, lstData [i].y, 0);
			item.transform.localScale = Vector3.one;
			item.btViewGame.onButtonClick = delegate(GameObject sender) {
				OnSelectedMatch (sender);
			};
			// The index is stored on the button alongside the click handler that opens the attack
			// confirmation.
			item.btViewGame.buttonID = i;
			yield return new WaitForEndOfFrame ();
		}
	}

	void OnSelectedMatch(GameObject sender) {
		GUIButtonImage btSelect = sender.GetComponent<GUIButtonImage>();
		// The boss comes from the data field of the clicked GUIButtonImage and is passed to
		// MessageAttackConfirm.
		BossEntity data = btSelect.data as BossEntity;
		MessageAttackConfirm.Show(data);
	}

	private void HideAll(bool val) {
		// Affects every GUIButtonImage in the scene, not just this popup's items, by enabling or
		// disabling its UITexture.
		GUIButtonImage[] arrays = (GUIButtonImage[]) FindObjectsOfType (typeof(GUIButtonImage));
		for (int i = 0; i < arrays.Length; i++) {
			arrays [i].gameObject.GetComponent<UITexture> ().enabled = val;
		}
	}
}
