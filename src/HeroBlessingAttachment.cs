/// <summary>
/// 4-cost card that attaches itself to the hero from GameModel.GetHero without choosing a target,
/// since NumberOfTargets is 0. CanCast refuses while the hero already holds a card with the same
/// cardNumber, so a second copy cannot be cast while one is attached. Detatch unlinks the card and
/// destroys it.
/// </summary>
public class HeroBlessingAttachment : SpecificCard
{
	public HeroBlessingAttachment()
	{
	}

	public override void Init()
	{
		parent.castCost = 4;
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

		DoEffect("sfx/PriestBuff", hero, 3f);
	}

	public override void Detatch()
	{
		if (parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}

		WarriorCard attachedTo = parent.attachedTo;
		attachedTo.attachedCards.Remove(parent);
		parent.DestroyCard();
	}
}
