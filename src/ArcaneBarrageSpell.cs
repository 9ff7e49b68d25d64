/// <summary>
/// 4-cost spell that asks for four different enemies through GetTargets_DifferentEnemies and can be
/// cast when at least one candidate exists. OnCast moves the card to the graveyard, then plays the
/// effect and deals 2 damage to each chosen target. The AI ranks targets with BestTargetForDamage
/// for 2 damage.
/// </summary>
public class ArcaneBarrageSpell : SpecificCard
{
	public ArcaneBarrageSpell()
	{
	}

	public override void Init()
	{
		parent.castCost = 4;
	}

	public override bool CanCast()
	{
		if (GetTargets().Count > 0)
		{
			return true;
		}
		return false;
	}

	public override System.Collections.Generic.List<WarriorCard> GetTargets()
	{
		return GetTargets_DifferentEnemies();
	}

	public override int NumberOfTargets()
	{
		return 4;
	}

	public override void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		MoveCastCardToGraveyard();
		int i;
		for (i = 0; i < targets.Count; i++)
		{
			DoEffect("sfx/ArcaneMage", targets[i], 6f);
			targets[i].Damage(2, 4f);
		}
		// Emptied after the loop so a later cast starts with no leftover targets.
		targets.Clear();
	}

	public override WarriorCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(), 2);
	}
}
