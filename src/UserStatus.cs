using UnityEngine;

/// <summary>
/// Profile panel, found by name or created from its prefab on demand, as the help and option popups.
/// </summary>
public class UserStatus : MonoBehaviour
{
	private static UserStatus instance;

	public static UserStatus Instance
	{
		get
		{
			if (instance == null)
			{
				var go = GameObject.Find("UserStatus");
				if (go == null)
				{
					go = Instantiate(Resources.Load("Popup/UserStatus")) as GameObject;
					UIRoot r = FindObjectOfType(typeof(UIRoot)) as UIRoot;
					if (r != null)
						go.transform.parent = r.transform;
				}
				go.name = "UserStatus";
				instance = go.GetComponent<UserStatus>();
			}
			return instance;
		}
	}

	[SerializeField]
	private UITexture avatar;
	[SerializeField]
	private UILabel lblName;
	[SerializeField]
	private UILabel lblExp;
	[SerializeField]
	private UILabel lblLevel;
	[SerializeField]
	private UILabel lblScore;
	[SerializeField]
	private UILabel lblGold;
	[SerializeField]
	private UILabel lblCrystal;
	[SerializeField]
	private GUIButton btClose;


	void Awake()
	{
		instance = this;
	}

	void OnEnable()
	{
		btClose.onClick = () => {
			this.Hide();
		};
	}

	public void Show()
	{
		UserEntity user = GameManager.Instance.player;
		lblName.text = user.name;
		lblExp.text = "Experience: " + user.exp + "/" + GameManager.ExpForNextLevel(user.level);
		lblLevel.text = "Level: " + user.level;
		lblScore.text = "Rating: " + user.rating;
		lblGold.text = "Gold: " + user.gold + " Crystals: " + user.crystals;
		// Deck entries up to 20 are hero cards. Find returns 0 when none matches, and
		// the check below then leaves the avatar unchanged.
		int targetCard = GameManager.GetPlayerDeck().Find( o => (o<=20));
		if (targetCard > 0)
		{
			avatar.mainTexture = Resources.Load<Texture>(string.Format("GUI/hero{0}", targetCard));
		}
	}

	public void Hide()
	{
		Destroy(this.gameObject);
	}
}
