/*
 * 2-cost attachment that goes on one of the caster's own bow weapons rather than on a warrior.
 * GetTargets scans the item row for Weapon cards with AttackTypeEnum.Bow and skips any bow that
 * already carries a card with cardNumber 81. While attached, the card adds 1 through
 * GetAttackValueChange, and OnCast and Detatch call UpdateAttack to apply and remove that bonus.
 */
using System.Collections.Generic;
using UnityEngine;

public class BowEnhancementAttachment : SpecificCard
{
	public BowEnhancementAttachment()
	{
	}

	public override void Init()
	{
		parent.castCost = 2;
		parent.attackType = AttackTypeEnum.Bow;
	}

	public override bool CanCast()
	{
		return (GetTargets().Count > 0);
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	/// <summary>
	/// The targets are the player's own items, so stale targets are cleared and the camera moves to
	/// the player's side.
	/// </summary>
	public override void StartTargeting()
	{
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}

	public override System.Collections.Generic.List<WarriorCard> GetTargets()
	{
		List<WarriorCard> list = new List<WarriorCard>();
		for (int i = 0; i < GameModel.ItemsCount(); i++)
		{
			WarriorCard card = GameModel.GetItems(i);
			if (card.cardType == CardTypeEnum.Weapon && card.attackType == AttackTypeEnum.Bow)
			{
				// flag stays true only when no card attached to this bow has cardNumber 81.
				bool flag = true;
				for (int j = 0; j < card.attachedCards.Count; j++)
				{
					if (card.attachedCards[j].cardNumber == 81)
					{
						flag = false;
					}
				}

				if (flag)
				{
					list.Add(card);
				}
			}
		}
		return list;
	}

	public override void OnCast()
	{
		WarriorCard card = targets[0];
		parent.attachedTo = card;
		card.AttachCard(parent);
		card.UpdateAttack();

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
		// Called after removal, so the +1 from GetAttackValueChange is no longer counted.
		attachedTo.UpdateAttack();
	}

	public override int GetAttackValueChange(WarriorCard card)
	{
		if (!card.attachedCards.Contains(parent))
		{
			return 0;
		}
		return 1;
	}

	public override float AI_ActionScore()
	{
		if (CanCast())
		{
			return 120f;
		}

		return -200f;
	}
}
