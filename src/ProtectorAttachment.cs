/// <summary>
/// 2-cost attachment on one of the player's own allies that registers that ally through
/// GameModel.AddProtector. Detatch calls RemoveProtector with the same ally before unlinking and
/// destroying the card. The AI plays it only with at least 3 own allies and a strong enough best
/// target.
/// </summary>
public class ProtectorAttachment : SpecificCard
{
	public ProtectorAttachment()
	{
	}

	public override void Init()
	{
		parent.castCost = 2;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override System.Collections.Generic.List<WarriorCard> GetTargets()
	{
		return GetTargets_FriendlyAllies_ForAttachment();
	}

	/// <summary>
	/// The targets are friendly, so old targets are cleared and the camera moves to the player's
	/// side.
	/// </summary>
	public override void StartTargeting()
	{
		targets.Clear();
		MoveCardOutOfTheWay();
		MoveCameraToPlayer();
	}

	public override void OnCast()
	{
		HideCard();
		WarriorCard target = targets[0];
		target.AttachCard(parent);
		GameModel.AddProtector(target);
	}

	public override void Detatch()
	{
		if (parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}

		WarriorCard attachedTo = parent.attachedTo;
		GameModel.RemoveProtector(attachedTo);
		attachedTo.attachedCards.Remove(parent);
		parent.DestroyCard();
	}

	public override WarriorCard AI_PickBestTarget()
	{
		System.Collections.Generic.List<WarriorCard> list = GetTargets();
		WarriorCard result = null;
		// The score is curHealth*2+attack; for example, 5 health and 2 attack gives 12. Because
		// bestScore starts at 0, only candidates scoring above 0 can be chosen.
		int bestScore = 0;

		for (int i = 0; i < list.Count; i++)
		{
			int score = list[i].curHealth * 2 + list[i].attack;
			if (score > bestScore)
			{
				result = list[i];
				bestScore = score;
			}
		}

		return result;
	}

	public override float AI_ActionScore()
	{
		if (!CanCast())
		{
			return -100f;
		}

		if (GameModel.AlliesCount() < 3)
		{
			return -100f;
		}

		WarriorCard warriorCard = AI_PickBestTarget();
		// Requires at least 5 health and 2 attack. For example, 6 health and 1 attack fails even
		// though it scores 13.
		if (warriorCard.curHealth >= 5 && warriorCard.attack >= 2)
		{
			return 100f;
		}

		return -100f;
	}
}
