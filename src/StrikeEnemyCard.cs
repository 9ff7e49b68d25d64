using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Costs 4 and deals 3 damage to one target from GetTargets_AllEnemies, then blocks input for 3
/// seconds. The AI picks its target through BestTargetForDamage with 3.
/// </summary>
public class StrikeEnemyCard : SpecificCard
{
    public StrikeEnemyCard()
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
    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_AllEnemies();
    }
    public override void OnCast()
    {


        targets[0].Damage(3, 1f);
        MoveCastCardToGraveyard();

        BlockInput(3f);
    }

    public override WarriorCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetTargets(), 3);
    }

}
