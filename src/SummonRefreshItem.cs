/// <summary>
/// 4-cost item that clears the exhausted state of every card its owner summons while it is in play.
/// CanCast allows it only when no item with cardNumber 77 is in the item row. OnTurnStart destroys
/// it once its counter reaches 3.
/// </summary>
public class SummonRefreshItem : SpecificCard
{
	/// <summary>
	/// Counts turn starts from the field's default of 0; the card is destroyed on the third.
	/// </summary>
	private int turnCountdown;

	public SummonRefreshItem()
	{
	}

	public override void Init()
	{
		parent.castCost = 4;
		parent.isItemCard = true;
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override void OnSummoned(WarriorCard obj)
	{
		if (obj.ownerSide == parent.ownerSide)
		{
			obj.SetExhausted(false);
		}
	}

	public override float AI_ActionScore()
	{
		if (CanCast())
		{
			return 10f;
		}

		return -10f;
	}

	public override bool CanCast()
	{
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			if (GameModel.GetItems(i).cardNumber == 77)
			{
				return false;
			}
		}

		return true;
	}

	public override void OnTurnStart()
	{
		turnCountdown++;
		if (turnCountdown == 3)
		{
			parent.DestroyCard();
		}
	}
}
