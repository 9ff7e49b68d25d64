/// <summary>
/// 3-cost item that joins its owner's item row and turns on SetCanViewEnemyHand. CanCast refuses
/// while a card with the same cardNumber is already in the item row.
/// </summary>
public class EnemyHandViewItem : SpecificCard
{
	public EnemyHandViewItem()
	{
	}

	public override void Init()
	{
		parent.castCost = 3;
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
		GameModel.SetCanViewEnemyHand(true);
	}

	public override void OnKilled(WarriorCard killer)
	{
		// The current side is set to the owner around the call, so the flag is cleared for the
		// owner even when the card dies on the opponent's turn; the previous side is then
		// restored.
		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(parent.ownerSide);
		GameModel.SetCanViewEnemyHand(false);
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
