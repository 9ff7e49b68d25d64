/// <summary>
/// 4-cost attachment on any enemy, chosen through GetTargets_AllEnemies_ForAttachment, that deals 1
/// damage to its holder at each turn start. OnCast plays the poison effect. OnAnimationDone, its
/// callback, hides the card, attaches it and starts the Poison visual. Detatch stops that visual
/// and destroys the card.
/// </summary>
public class PoisonGasAttachment : SpecificCard
{
	public PoisonGasAttachment()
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
		DoEffect("sfx/PoisonGasMage", targets[0], 2f, new Gameplay.CallbackFunction(OnAnimationDone));
	}

	public void OnAnimationDone()
	{
		HideCard();
		WarriorCard card = targets[0];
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
		attachedTo.attachedCards.Remove(parent);
		attachedTo.StopEffect("Poison");
		parent.DestroyCard();
	}

	public override void OnTurnStart()
	{
		parent.attachedTo.Damage(1, 0.1f);
	}
}
