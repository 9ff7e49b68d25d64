/// <summary>
/// 1-cost item that turns on SetCanViewTopCard while it is in the item row, and CanCast refuses a
/// second copy by cardNumber. OnKilled sets the current side to the owner to clear the flag, then
/// restores the side, so the owner loses the view even on the opponent's turn.
/// </summary>
public class TopCardViewItem : SpecificCard
{
	public TopCardViewItem()
	{
	}

	public override void Init()
	{
		parent.castCost = 1;
	}

	public override bool CanCast()
	{
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			if (GameModel.GetItems(i).cardNumber == parent.cardNumber)
			{
				return false;
			}
		}

		return true;
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
		GameModel.SetCanViewTopCard(true);
	}

	public override void OnKilled(WarriorCard killer)
	{
		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		GameModel.SetCanViewTopCard(false);
		GameModel.SetCurSide(curSide);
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
