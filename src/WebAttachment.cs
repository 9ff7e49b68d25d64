/// <summary>
/// 2-cost attachment on one enemy ally that stops it from attacking, defending and using abilities
/// while attached. It attaches at once in OnCast and starts the Webs visual. After a countdown of
/// two turn starts, Detatch stops the visual and destroys the card.
/// </summary>
public class WebAttachment : SpecificCard
{
	/// <summary>
	/// Turn starts left before removal. Starting from 2, the second OnTurnStart brings it to 0 and
	/// detaches the card.
	/// </summary>
	private int turnCountdown;

	public WebAttachment()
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

	public override void Detatch()
	{
		if ((bool)parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}

		WarriorCard attachedTo = parent.attachedTo;
		attachedTo.attachedCards.Remove(parent);
		attachedTo.StopEffect("Webs");
		parent.DestroyCard();
	}

	public override void OnCast()
	{
		WarriorCard card = targets[0];
		card.AttachCard(parent);
		card.StartEffect("Webs");
		parent.attachedTo = targets[0];
		turnCountdown = 2;
	}

	public override bool CanAttack(WarriorCard check)
	{
		return false;
	}

	public override bool CanDefend()
	{
		return false;
	}

	public override bool CanUseAbility()
	{
		return false;
	}

	public override void OnTurnStart()
	{
		turnCountdown--;
		if (turnCountdown == 0)
		{
			Detatch();
		}
	}

	public override WarriorCard AI_PickBestTarget()
	{
		return BestTargetToDisable(GetTargets());
	}
}
