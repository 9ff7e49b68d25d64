/// <summary>
/// Face-down 2-cost trap item that springs on the first newly summoned enemy ally arriving on the
/// opponent's turn. It exhausts that ally, leaves the item row, and attaches to it with the Webs
/// visual. At the next turn start it exhausts the ally again and detaches.
/// </summary>
public class WebTrapItem : SpecificCard
{
	public WebTrapItem()
	{
	}

	public override void Init()
	{
		parent.castCost = 2;
		parent.cardType = CardTypeEnum.Trap;
		parent.isPlayedFaceDown = true;
		parent.isItemCard = true;
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override void OnSummoned(WarriorCard card)
	{
		if (card.summonedAlready)
		{
			return;
		}

		if (GameModel.CurSide() == parent.ownerSide)
		{
			return;
		}

		// A null attachedTo means the trap has not sprung yet. Once attached, later summons cannot
		// trigger it again.
		if (parent.attachedTo == null && card.ownerSide != parent.ownerSide && card.cardType == CardTypeEnum.Ally && card.curHealth > 0 && card.attachedCards.Count == 0)
		{
			card.SetExhausted(true);
			GameModel.RemoveItem(parent);
			parent.attachedTo = card;
			card.AttachCard(parent);
			card.StartEffect("Webs");
		}
	}

	public override void OnTurnStart()
	{
		// A trap that has not sprung stays in the item row untouched.
		if (parent.attachedTo == null)
		{
			return;
		}
		parent.attachedTo.SetExhausted(true);
		Detatch();
	}

	public override void Detatch()
	{
		if ((bool)parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}
		parent.attachedTo.attachedCards.Remove(parent);
		parent.attachedTo.StopEffect("Webs");
		parent.attachedTo = null;
		parent.DestroyCard();
	}
}
