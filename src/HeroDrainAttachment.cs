/// <summary>
/// 2-cost hero attachment. At each turn start it draws one card for the current side and deals 1
/// damage to the hero from GameModel.GetHero. Casting takes no target, and CanCast blocks a second
/// copy on the hero by cardNumber. Detatch unlinks the card and destroys it.
/// </summary>
public class HeroDrainAttachment : SpecificCard
{
	public HeroDrainAttachment()
	{
	}

	public override void Init()
	{
		parent.castCost = 2;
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
		if (parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}

		WarriorCard attachedTo = parent.attachedTo;
		attachedTo.attachedCards.Remove(parent);
		parent.DestroyCard();
	}

	public override void OnTurnStart()
	{
		GameModel.Draw(GameModel.CurSide());
		GameModel.GetHero().Damage(1, 0.1f);
	}
}
