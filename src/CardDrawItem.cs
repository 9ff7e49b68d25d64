/// <summary>
/// 2-cost item, limited to one in play by CanCastOnlyOneItem(76). Its ability costs 2 and draws one
/// card for the current side.
/// </summary>
public class CardDrawItem : SpecificCard
{
	public CardDrawItem()
	{
	}

	public override void Init()
	{
		parent.castCost = 2;
		parent.isItemCard = true;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem(76);
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override int AbilityCost()
	{
		return 2;
	}

	public override bool CanUseAbility()
	{
		// Refused when the deck is empty or the hand is already at MaxHandSize, so the draw has a
		// card to take and room to put it.
		if (GameModel.DeckCount() == 0)
		{
			return false;
		}
		if (GameModel.HandCount() < GameModel.MaxHandSize())
		{
			return true;
		}
		return false;
	}

	public override void OnUseAbility(WarriorCard obj)
	{
		GameModel.Draw(GameModel.CurSide());
	}
}
