using UnityEngine;

/// <summary>
/// Profile panel; Instance is set in Awake, so it stays null until a UserStatus object has been
/// created.
/// </summary>
public class UserStatus : MonoBehaviour
{
	public static UserStatus Instance;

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
		Instance = this;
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
		// Deck entries below 20 are treated as hero cards. Find returns 0 when none matches, and
		// the check below then leaves the avatar unchanged.
		int targetCard = GameManager.GetPlayerDeck().Find( o => (o<20));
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
