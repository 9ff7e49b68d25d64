/// <summary>
/// 2-cost attachment on one enemy ally that deals 2 damage to its holder at each turn start. OnCast
/// plays the poison effect. OnAnimationDone, its callback, hides the card, links it to the target
/// and starts the Poison visual.
/// </summary>
public class VenomAttachment : SpecificCard
{
	public VenomAttachment()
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
		DoEffect("sfx/PoisonGasMage", targets[0], 2f, new Gameplay.CallbackFunction(OnAnimationDone));
	}

	public void OnAnimationDone()
	{
		HideCard();
		WarriorCard card = targets[0];
		parent.attachedTo = card;
		card.AttachCard(parent);
		card.StartEffect("Poison");
	}

	public override void Detatch()
	{
		if ((bool)parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}

		WarriorCard attachedTo = parent.attachedTo;
		// Cleared before the rest of the teardown, so OnTurnStart sees null and skips the damage
		// once the card is detached.
		parent.attachedTo = null;
		attachedTo.attachedCards.Remove(parent);
		attachedTo.StopEffect("Poison");
		parent.DestroyCard();
	}

	public override void OnTurnStart()
	{
		if (parent.attachedTo != null)
		{
			parent.attachedTo.Damage(2, 0.1f);
		}
	}
}
