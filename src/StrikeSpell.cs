/// <summary>
/// 3-cost spell that deals 3 damage to one enemy ally, then sends the card to the graveyard and
/// calls BlockInput(3f). The AI picks its target with BestTargetForDamage for 3 damage.
/// </summary>
public class StrikeSpell : SpecificCard
{
	public StrikeSpell()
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
		return GetTargets_EnemyAllies();
	}

	public override void OnCast()
	{
		targets[0].Damage(3, 1f);

		MoveCastCardToGraveyard();
		this.BlockInput(3f);
	}

	public override WarriorCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(), 3);
	}
}
