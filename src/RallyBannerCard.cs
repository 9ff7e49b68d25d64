/// <summary>
/// 3-cost item, one in play at a time via CanCastOnlyOneItem(63), that adds 1 attack to each of its
/// owner's allies through GetAttackValueChange. The bonus is read whenever attack is recomputed, so
/// UpdateAttack is called at every change: on cast for current allies, on summon for new own
/// allies, on control change, and on death.
/// </summary>
public class RallyBannerCard : SpecificCard
{
	/// <summary>
	/// Set in OnKilled so GetAttackValueChange returns 0 while allies are recalculated; reset to
	/// false on each cast.
	/// </summary>
	private bool killed;

	public RallyBannerCard()
	{
	}

	public override void Init()
	{
		parent.castCost = 3;
		parent.isItemCard = true;
	}

	public override void OnCast()
	{
		killed = false;
		GameModel.AddItem(parent);

		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			WarriorCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
		}
	}

	public override void OnSummoned(WarriorCard card)
	{
		if (card.ownerSide == parent.ownerSide && card.cardType == CardTypeEnum.Ally)
		{
			card.UpdateAttack();
		}
	}

	public override void OnKilled(WarriorCard killer)
	{
		killed = true;
		// The current side is set to the owner so AlliesCount and GetAlly walk the owner's allies
		// even when the banner dies on the opponent's turn; the side is then restored.
		int currentSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);

		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			WarriorCard card = GameModel.GetAlly(i);
			card.UpdateAttack();
		}

		GameModel.SetCurSide(currentSide);
	}

	public override void ChangeControl(WarriorCard card)
	{
		card.UpdateAttack();
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem(63);
	}

	public override int GetAttackValueChange(WarriorCard card)
	{
		if (card.ownerSide != parent.ownerSide)
		{
			return 0;
		}

		if (card.cardType != CardTypeEnum.Ally)
		{
			return 0;
		}

		if (killed)
		{
			return 0;
		}

		return 1;
	}

	public override float AI_ActionScore()
	{
		if (CanCast())
		{
			return 100f;
		}

		return -100f;
	}
}
