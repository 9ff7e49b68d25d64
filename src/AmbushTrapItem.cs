/*
 * Face-down 3-cost trap item that waits in its owner's item row. It springs only on the opponent's
 * turn, on a newly summoned enemy ally, dealing it 99 damage and then moving itself to the
 * graveyard.
 */
using UnityEngine;

public class AmbushTrapItem : SpecificCard
{
	public AmbushTrapItem()
	{
	}

	public override void Init()
	{
		parent.castCost = 3;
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

		// Only a living ally with no attachments triggers it. Removing the trap from the item row
		// means it fires once.
		if (card.ownerSide != parent.ownerSide && card.cardType == CardTypeEnum.Ally && card.curHealth > 0 && card.attachedCards.Count == 0)
		{
			card.Damage(99, 0f, GameModel.GetEnemyHero());
			GameModel.RemoveItem(parent);
			GameModel.AddGraveyard(parent);
		}
	}
}
