using UnityEngine;
using biscuit.Utils;

public class MessageBuyConfirm : MonoBehaviour {
	[SerializeField] UILabel lblTitle;
	[SerializeField] UILabel lblConten;
	[SerializeField] UILabel lblGo;
	[SerializeField] GUIButtonImage btGo;
	[SerializeField] UISprite icon;
	static MessageBuyConfirm instance;
	System.Action callBack;

	void Start () {
		btGo.onClick = GoNext;
	}

	/// <summary>
	/// cost is either plain text or "amount:sprite"; callBack runs on the button press. Reactivates
	/// an instance left inactive by Hide.
	/// </summary>
	public static void Show(string title, string content, string cost, System.Action callBack = null) {
		if(instance == null) {
			
			var o = Instantiate(Resources.Load("Popup/MessageBuyConfirm"), Vector3.zero, Quaternion.identity) as GameObject;
			if(o != null) {
				instance = o.GetComponent<MessageBuyConfirm>();
			}
		}
		instance.gameObject.SetActive(true);
		var root = RootManager.Instance;
		root.Add(instance.transform);
		root.OnOutSide = () => {
			Destroy(instance.gameObject);
			root.Hide();
		};
		instance.callBack = callBack;
		instance.SetData(title, content, cost);
	}

	public static void Hide() {
		instance.gameObject.SetActive(false);
	}

	public void SetData(string title, string content, string cost) {
		lblTitle.text = title;
		lblConten.text = content;
		// Text without a colon hides the icon. With "amount:sprite", amount must parse as an int
		// and turns red when above the player's crystals.
		string[] words = cost.Split(new string[]{":"}, System.StringSplitOptions.RemoveEmptyEntries);
		if(words.Length <= 1) {
			lblGo.text = cost;
			icon.gameObject.SetActive(false);
		}
		else {
			lblGo.text = words[0];
			icon.spriteName = words[1];
			if(GameManager.Instance.player.crystals < int.Parse(words[0]))
				lblGo.color = Color.red;
		}
	}

	void GoNext() {
		if(callBack != null)
			callBack();
	}
}
