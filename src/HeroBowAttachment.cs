/// <summary>
/// 5-cost card that attaches to the hero from GameModel.GetHero without choosing a target; Init
/// also sets the card's attackType to Bow. CanCast blocks a second copy by matching cardNumber
/// among the hero's attached cards. Detatch clears the link and destroys the card.
/// </summary>
public class HeroBowAttachment : SpecificCard
{
	public HeroBowAttachment()
	{
	}

	public override void Init()
	{
		parent.castCost = 5;
		parent.attackType = AttackTypeEnum.Bow;
	}

	public override int NumberOfTargets()
	{
		return 0;
	}

	public override bool CanCast()
	{
		WarriorCard hero = GameModel.GetHero();
		for (int i = 0; i < hero.attachedCards.Count; i++)
		{
			if (hero.attachedCards[i].cardNumber == parent.cardNumber)
			{
				return false;
			}
		}
		return true;
	}

	public override void OnCast()
	{
		WarriorCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);

		DoEffect("sfx/PriestBuff", parent.attachedTo, 3f);
	}

	public override void Detatch()
	{
		if ((bool)parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}

		WarriorCard attachedTo = parent.attachedTo;
		attachedTo.attachedCards.Remove(parent);
		parent.DestroyCard();
	}
}
