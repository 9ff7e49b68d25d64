/// <summary>
/// 2-cost attachment on one enemy ally that deals 2 damage to its holder at each turn start. OnCast
/// only plays the flame effect. AnimationDone, passed to it as the callback, attaches the card and
/// starts the Flames visual, which Detatch later stops before destroying the card.
/// </summary>
public class BurningAttachment : SpecificCard
{
	public BurningAttachment()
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
		parent.attachedTo.Damage(2, 0.1f);
	}
}
