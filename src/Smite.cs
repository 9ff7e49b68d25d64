/*
 * Deals 3 damage to one target from GetTargets_AllEnemies after showing the smite effect. The AI
 * chooses through BestTargetForDamage with that same amount.
 */
using UnityEngine;
using System.Collections.Generic;

public class Smite : SpecificCard {

    public Smite()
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

    public override List<WarriorCard> GetTargets()
    {

        return GetTargets_AllEnemies();
    }

    public override void OnCast()
    {
        
        MoveCameraToEnemy();

        MoveCastCardToGraveyard();


        WarriorCard c = targets[0];

        DoEffect("sfx/SmitePriest", c, 6f);
		c.Damage (3, 4f);

        MoveCastCardToGraveyard();
    }


    public override WarriorCard AI_PickBestTarget()
    {
        return BestTargetForDamage(GetTargets(), 3);
    }
    
}
