/// <summary>
/// Card logic for a 2-cost attachment placed on one enemy ally. OnCast links parent and target both
/// ways and calls UpdateAttack. While the link holds, GetAttackValueChange returns -999 for that
/// warrior; Detatch breaks the link and recomputes attack again. The AI picks the highest-attack
/// candidate and scores the play at three times that attack.
/// </summary>
public class AllyCurseAttachment : SpecificCard
{
	public AllyCurseAttachment()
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
		return GetTargets_EnemyAllies_ForAttachment();
	}

	public override void OnCast()
	{
		HideCard();

		WarriorCard target = targets[0];
		parent.attachedTo = target;
		target.AttachCard(parent);
		target.UpdateAttack();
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
		// Runs after removal, so GetAttackValueChange no longer finds parent in attachedCards and
		// the -999 stops applying.
		attachedTo.UpdateAttack();
	}

	public override int GetAttackValueChange(WarriorCard card)
	{
		if (!card.attachedCards.Contains(parent))
		{
			return 0;
		}

		return -999;
	}

	public override WarriorCard AI_PickBestTarget()
	{
		System.Collections.Generic.List<WarriorCard> list = GetTargets();
		WarriorCard result = null;
		int bestAttack = -1;

		for (int i = 0; i < list.Count; i++)
		{
			int attack = list[i].attack;
			if (attack > bestAttack)
			{
				result = list[i];
				bestAttack = attack;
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

		return AI_PickBestTarget().attack * 3;
	}
}
