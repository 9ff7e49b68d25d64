using UnityEngine;
using System.Collections.Generic;
using biscuit.Utils;

public class MessageAttackConfirm : MonoBehaviour {
	[SerializeField] UILabel lblGold;
	[SerializeField] UILabel lblGem;
	[SerializeField] UILabel lblChest;
	[SerializeField] UILabel lblCost;
	[SerializeField] GUIButtonImage btAttack;
	
	static MessageAttackConfirm instance;
	BossEntity dataBoss;

	void Start () {
		// Enough gold opens the quest at once; otherwise the gem price is passed as "amount:gem"
		// so MessageBuyConfirm shows the gem icon.
		btAttack.onClick = () => {
			if(dataBoss.cost <= GameManager.Instance.player.gold)
				OpenQuest();
			else
				MessageBuyConfirm.Show("NOT ENOUGHT GOLDS"
				                       ,"Buy missing golds?"
				                       ,string.Format("{0}:gem", CalCulateGemMissing())
				                       ,BuyGem);
		};
	}

	/// <summary>
	/// Runs when the gem offer is accepted; too few crystals sends the player to the store instead
	/// of the quest.
	/// </summary>
	void BuyGem() {
		if(CalCulateGemMissing () > GameManager.Instance.player.crystals)
			MessageBuyConfirm.Show("NOT ENOUGHT GEMS"
			                       ,"Buy missing gems?"
			                       ,"Go to shop"
			                       ,()=>{
				StoreKitManager.Show();
			});
		else
			OpenQuest();
	}

	void OpenQuest() {
		HttpHandle.User.OpenQuest(dataBoss.id, ok => {
			GameManager.DoQuest(dataBoss.id, dataBoss.GetDeck(), dataBoss);
		});
	}

	/// <summary>
	/// Gems to cover the gold shortfall at 20 gold per gem, plus one: cost 150 with 100 gold gives
	/// 50 / 20 + 1 = 3, and a shortfall of 40 also gives 3.
	/// </summary>
	int CalCulateGemMissing() {
		return ((dataBoss.cost - GameManager.Instance.player.gold) / 20) + 1;
	}
	/// <summary>
	/// Reuses one instance; tapping outside destroys it and hides the root, so the next call
	/// instantiates again.
	/// </summary>
	public static void Show(BossEntity data) {
		if(instance == null) {
			
			var o = Instantiate(Resources.Load("Popup/MessageAttackConfirm"), Vector3.zero, Quaternion.identity) as GameObject;
			if(o != null) {
				instance = o.GetComponent<MessageAttackConfirm>();
			}
		}
		var root = RootManager.Instance;
		root.Add(instance.transform);
		root.OnOutSide = () => {
			Destroy(instance.gameObject);
			root.Hide();
		};
		instance.SetData(data);
	}

	public void SetData(BossEntity data) {
		dataBoss = data;
		// Completed bosses show zero rewards and no cost, and no award request is made.
		if(data.completed == 1) {
			lblCost.text = string.Empty;
			lblGold.text = "0";
			lblGem.text = "0";
			lblChest.text = string.Empty;
		}
		else {
			// Labels fill only when the reply arrives, using just the first award, which is also
			// kept in GameManager.gotAward; an empty list leaves them unchanged.
			HttpHandle.TowerQuest.GetAward(data.award_id, (List<AwardEntity> lstAward) => {
				if(lstAward.Count > 0) {
					GameManager.gotAward = lstAward[0];
					
					lblCost.text = data.cost.ToString();
					lblGold.text = GameManager.gotAward.gold.ToString();
					lblGem.text = GameManager.gotAward.gem.ToString();
					lblChest.text = GameManager.gotAward.chest.ToString();
				}
			});
		}
	}
}
