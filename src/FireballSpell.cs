/// <summary>
/// 3-cost single-target spell that can hit any enemy through GetTargets_AllEnemies and deals 4
/// damage. The card goes to the graveyard before the effect plays. The AI picks its target with
/// BestTargetForDamage for 4 damage.
/// </summary>
public class FireballSpell : SpecificCard
{
	public FireballSpell()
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
		return GetTargets_AllEnemies();
	}

	public override void OnCast()
	{
		MoveCastCardToGraveyard();
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);

		// isEnemy is true only when side 1 is the current side; DoEffect receives it as its last
		// argument.
		bool isEnemy = false;
		if (GameModel.CurSide() == 1)
		{
			isEnemy = true;
		}

		DoEffect("sfx/FireBalls", targets[0], 7f, null, isEnemy);
		targets[0].Damage(4, 5f);
	}

	public override WarriorCard AI_PickBestTarget()
	{
		return BestTargetForDamage(GetTargets(), 4);
	}
}
