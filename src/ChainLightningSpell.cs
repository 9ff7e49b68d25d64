/// <summary>
/// 4-cost spell that asks for two different enemies through GetTargets_DifferentEnemies. OnCast
/// moves the card to the graveyard, plays lightning on each target and deals 3 damage to each. The
/// AI ranks targets with BestTargetForDamage for 3 damage.
/// </summary>
public class ChainLightningSpell : SpecificCard
{
	public ChainLightningSpell()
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
		return 2;
	}

	public override void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		MoveCastCardToGraveyard();
		for (int i = 0; i < targets.Count; i++)
		{
			DoEffect("sfx/Lightning", targets[i], 3.5f);
			targets[i].Damage(3, 1.5f);
		}
		// Emptied so a later cast does not reuse these targets.
		targets.Clear();
	}

	public override WarriorCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(), 3);
	}
}
