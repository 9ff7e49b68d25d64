/// <summary>
/// 3-cost attachment that freezes one enemy ally: while it is attached, CanAttack, CanDefend and
/// CanUseAbility all return false. The link and the countdown are set in AnimationDone, the
/// callback of the freeze effect. Each OnTurnStart counts down, and at zero Detatch stops the Ice
/// visual and destroys the card.
/// </summary>
public class FreezeAttachment : SpecificCard
{
	/// <summary>
	/// Turn starts left before the freeze is removed. Starting from 3, the third OnTurnStart brings
	/// it to 0 and detaches the card.
	/// </summary>
	private int turnCountdown;

	public FreezeAttachment()
	{
	}

	public override void Init()
	{
		parent.castCost = 3;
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
		DoEffect("sfx/FreezeMage", targets[0], 2f, new Gameplay.CallbackFunction(AnimationDone));
	}

	public void AnimationDone()
	{
		WarriorCard card = targets[0];
		card.AttachCard(parent);
		card.StartEffect("Ice");
		parent.attachedTo = targets[0];
		turnCountdown = 3;
	}

	public override void Detatch()
	{
		if ((bool)parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}

		WarriorCard attachedTo = parent.attachedTo;
		attachedTo.attachedCards.Remove(parent);
		attachedTo.StopEffect("Ice");
		parent.DestroyCard();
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
