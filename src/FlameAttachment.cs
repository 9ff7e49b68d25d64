/// <summary>
/// 4-cost attachment that can go on any enemy through GetTargets_AllEnemies_ForAttachment and deals
/// 1 damage to its holder at each turn start. OnCast only plays the flame effect. AnimationDone,
/// its callback, attaches the card and starts the Flames visual, which Detatch stops before
/// destroying the card.
/// </summary>
public class FlameAttachment : SpecificCard
{
	public FlameAttachment()
	{
	}

	public override void Init()
	{
		parent.castCost = 4;
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override System.Collections.Generic.List<WarriorCard> GetTargets()
	{
		return GetTargets_AllEnemies_ForAttachment();
	}

	public override void OnCast()
	{
		DoEffect("sfx/FlameMage", targets[0], 3f, new Gameplay.CallbackFunction(AnimationDone));
	}

	public void AnimationDone()
	{
		WarriorCard card = targets[0];
		card.AttachCard(parent);
		card.StartEffect("Flames");
	}

	public override void Detatch()
	{
		if ((bool)parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}

		WarriorCard attachedTo = parent.attachedTo;
		attachedTo.attachedCards.Remove(parent);
		attachedTo.StopEffect("Flames");
		parent.DestroyCard();
	}

	public override void OnTurnStart()
	{
		parent.attachedTo.Damage(1, 0.1f);
	}
}
