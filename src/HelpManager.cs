/*
 * Runs the help popup, a panel with three tabbed pages and two long text labels. Instance finds
 * the popup by name or instantiates its prefab under the UI root, then caches the component.
 * OnEnable wires the close and tab buttons. A tab click first deactivates all three pages and then
 * activates one, so only the chosen page shows. Show places the popup, fills the label texts and
 * sizes two label colliders to match. Hide destroys the popup, so the next Instance access builds
 * a fresh one.
 */
using UnityEngine;

public class HelpManager : MonoBehaviour
{
	/// <summary>
	/// Cached component. Once Hide destroys the object, this compares equal to null under Unity's
	/// overloaded equality, so Instance looks the popup up or creates it again.
	/// </summary>
	private static HelpManager instance;

	public static HelpManager Instance
	{
		get
		{
			if (instance == null)
			{
				// An object named HelpManager already in the scene is reused before any new copy
				// is made.
				var go = GameObject.Find("HelpManager");
				if (go == null)
				{
					Debug.Log("UserStatus: creating game object...");
					// A new copy is created from the Popup/HelpManager resource. Unity gives it a
					// name ending in (Clone), which the rename below removes.
					go = Instantiate(Resources.Load("Popup/HelpManager")) as GameObject;
					// When a UIRoot exists, the popup is parented under it. Assigning
					// transform.parent keeps the world position, which Show later replaces by
					// resetting the local position and scale. Without a UIRoot the popup stays at
					// the scene root.
					UIRoot r = FindObjectOfType(typeof(UIRoot)) as UIRoot;
					if (r != null)
						go.transform.parent = r.transform;
				}

				// If no object was obtained, null is returned and instance stays unset, so every
				// later access tries again.
				if (go == null)
				{
					Debug.LogError("HelpManager object not found!");
					return null;
				}
				// The rename lets the Find above match this object whenever instance has been
				// lost.
				go.name = "HelpManager";
				// This is still null if the object carries no HelpManager component.
				instance = go.GetComponent<HelpManager>();
			}
			return instance;
		}
	}

	[SerializeField]
	private GUIButton btClose;
	[SerializeField]
	private OptionControl btWelcome;
	[SerializeField]
	private OptionControl btCardInfo;
	[SerializeField]
	private OptionControl btGameRule;
	[SerializeField]
	private GUIButton btDeck;
	[SerializeField]
	private GUIButton btMerchant;
	[SerializeField]
	private GUIButton btFAQ;

	[SerializeField]
	private UILabel lblWelcome;
	[SerializeField]
	private UILabel lblCardInfo;
	[SerializeField]
	private UILabel lblGameRule;
	[SerializeField]
	private UILabel lblFAQ;
	[SerializeField]
	private UILabel lblDeck;
	[SerializeField]
	private UILabel lblMerchant;

	[SerializeField]
	private GameObject panelWelcome;
	[SerializeField]
	private GameObject panelGameRule;
	[SerializeField]
	private GameObject panelCardInfo;

	/// <summary>
	/// Assigning with = replaces any earlier handler, so enabling the popup repeatedly does not
	/// stack clicks.
	/// </summary>
	void OnEnable()
	{
		btClose.onClick = () => {
			this.Hide();
		};
		btWelcome.OnClick = (sender, e) => {
			HideAllPanel();
			panelWelcome.SetActive(true);
		};
		btCardInfo.OnClick = (sender, e) => {
			HideAllPanel();
			panelCardInfo.SetActive(true);
		};
		btGameRule.OnClick = (sender, e) => {
			HideAllPanel();
			panelGameRule.SetActive(true);
		};
	}

	/// <summary>
	/// The tab handlers call this before activating one page, so pages never overlap.
	/// </summary>
	private void HideAllPanel()
	{
		panelWelcome.SetActive(false);
		panelGameRule.SetActive(false);
		panelCardInfo.SetActive(false);
	}

	/// <summary>
	/// Position and scale are set relative to whatever parent the popup has when this runs, so it
	/// should already be parented.
	/// </summary>
	public void Show()
	{
		// Takes the layer of the topmost ancestor, or the popup's own layer when it has no parent.
		this.gameObject.SetLayer(this.transform.root.gameObject.layer);
		this.transform.localPosition = Vector3.zero;
		this.transform.localScale = Vector3.one;
		// All three texts are written here on every Show rather than being kept in the prefab
		// labels.
		lblWelcome.text = @"Welcome to Warrior of Chaos!

Please use the buttons below to navigate the help system.
Be sure to visit cardgame.example for more information!";
		lblCardInfo.text = @"Top left: Casting cost. Each turn you can choose to sacrifice a card to gain energy, that will allow you to play new cards.

Top right: Class restrictions. The icon identifies this card as only being available to Wulven Heroes.

Bottom left: Attack damage. You can choose the target of your attack, and you will do this much damage to them.

Bottom right: Health. Be warned that your target will also fight back! When the card's health drops to 0, the card is removed from play. If you lose your hero, then you have lost the game.
";
		// Inside these verbatim strings, each doubled quote prints as a single quote character.
		lblGameRule.text = @"GAME RULES
TURN PHASES OVERVIEW:Draw
Sacrifice
Action
-- Target
Finished
(GAME START)At the beginning of the game, each player draws 6 cards from the top of their deck into their hand. The player that goes first is chosen randomly, and that player will skip their Draw phase to balance the turn advantage.
DRAWAt the start of the draw phase, all exhausted cards are readied, and any ""each turn"" effect is triggered.

During the draw phase, you will draw a card from the top of your deck into your hand. If your hand already contains your maximum number of cards (initially the max is 7) then you will not draw. The hand maximum is always enforced.

If you do not have any cards in your deck when you are required to draw, then your Hero will take 1 damage. This can mean multiple damage from special cards like Bazaar or Bad Santa, if your hand size is less than the maximum.
SACRIFICEDuring the sacrifice phase, you select a card to convert into a resource. Select the card by clicking on it, then pressing the ""sacrifice"" button. Clicking on the card again will return it to your hand so you can choose a different card to sacrifice.

Sacrificing is optional, and you can press the ""done"" button in the bottom right if you do not wish to sacrifice a card this turn.

Sacrificed cards will enter play ready to use immediately.
ACTIONDuring the action phase, you cast cards and attack with your allies or your hero. Cards that can be cast or used will be highlighted. Click on a card to view the details. If the card is in your hand and you have enough available resources to cast it, the ""cast"" button will appear below the card.

Summoned Allies will enter play exhausted (colored purple) and will be readied on your next turn. If you select an ally that can attack, you can click the ""attack"" button to enter the target phase to begin your attack.

To finish your turn, click the ""done"" button in the bottom right.
TARGETUpon casting a spell where you need to select a target, or attacking with an ally or hero, you will enter the Target phase and the camera will move to your opponent. Available targets will be highlighted, and you can select your desired target by clicking on the card and pressing the ""target"" button, or cancel your action by pressing the ""cancel"" button in the bottom right when no card is selected.

Attacks that require multiple targets will allow you to choose more than one target if you wish, or press the DONE button to cast the spell without choosing more targets. It is not possible to cancel a spell once the first target has been selected.

After choosing your target(s), the effect will play out, and you will return to the Action phase.
FINISHEDWhen you are finished your turn, any ""end of turn"" effects are triggered.

The opponent will then start their turn with the Draw phase.
MORE ABOUT COMBATWhen attacking with an ally or hero (if you have a weapon item in play), normally you can choose to attack any enemy target, either their allies or the Hero directly, unless there are special effects in play that limit this ability. The two cards will be brought into focus while the attack is played out. The attacker will first deal their damage to the target, and if and only if the target is still alive, the target will ""defend"" and do its damage back to the attacker.
MORE ABOUT ABILITIESAbilities that cost resources to use will show a number in a circle next to the ability text, indicating the number of resources it costs to use that ability. An ability can only be used once per turn, then it is grayed out, and ready again on your next turn. Allies and Heroes can use an ability and attack in the same turn, however you cannot attack and then use the ally's ability, as he would be exhausted already.

Items such as ""Research"" enter play ready to use, however allies enter play exhausted so you can not use their abilities right away.

Abilities that do not have a resource cost to cast are considered always in effect and do not have to be activated.
Hero AbilitiesHERO CARDS HAVE SPECIal abilities that cost Shadow Energy to cast, as displayed on a purple energy background on the Hero card. Shadow Energy is generated automatically each turn, and can be stored up to 10 points until you wish to use it.
HERO WEAPONS AND ARMORWeapon and Armor cards are special items that can be used by Heroes. One of the icons in the top right of the item card must match the icon on the Hero card, as these items can only be used by certain classes they were designed for. Weapons will allow the Hero to attack and defend, while armor will absorb melee damage. Both weapons and armor have a durability rating, as shown on the anvil icon, which is used up for every attack or defend action. When the durability reaches 0, the weapon or armor is destroyed. Also, only one weapon and one armor card can be in play at a time, and any old items are automatically destroyed if a new one of the same type is played.
KEY TERMS""target"" - you can select any target for this effect
""n targets"" - you can select up to n targets, although they can be duplicated if you wish
""n different targets"" - you can select up to n targets, with no duplicates
""target opponent"" - you can only target the enemy hero or allies
""target ally"" - only allies can be targeted
""target hero"" - only heroes can be targeted
""each turn"" - the start of the card owner's draw phase, or if the card is attached to a target, the target card owner's draw phase
""attack"" - launch an attack against another ally or hero
""defend"" - return damage to your attacker
""protector"" - allies without protector cannot be targeted when at least one protector is in play
""ambush"" - target cannot defend an attack
""stealth"" - card cannot be attacked";
		// Force update colliders to the label sizes
		UpdateCollider(lblCardInfo);
		UpdateCollider(lblGameRule);
	}

	/// <summary>
	/// Copies the widget's current localSize into its BoxCollider size and leaves the collider
	/// centre unchanged. The widget must carry a BoxCollider, or GetComponent yields null and the
	/// assignment throws.
	/// </summary>
	private void UpdateCollider(UIWidget obj)
	{
		obj.GetComponent<BoxCollider>().size = obj.localSize;
	}

	/// <summary>
	/// Destroying the object lets Instance recreate the popup on next use. MenuManager must be
	/// available afterwards, because the header is hidden through it.
	/// </summary>
	public void Hide()
	{
		Destroy(this.gameObject);
		MenuManager.Instance.HideHeader();
	}
}
