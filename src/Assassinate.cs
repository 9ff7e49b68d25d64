/*
 * Kills one enemy ally whose cast cost is at most 3. GetTargets builds the candidate list. CanCast
 * and the AI score both require that list to be non-empty, and OnCast deals 99 damage to the
 * chosen target.
 */
using UnityEngine;
using System.Collections.Generic;

public class Assassinate : SpecificCard {

    public Assassinate()
    {
    }

    public override void Init()
    {

        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        if (GetTargets().Count > 0)
            return true;

        return false;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

    public override List<WarriorCard> GetTargets()
    {
        List<WarriorCard> list = new List<WarriorCard>();
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            WarriorCard c = GameModel.GetEnemyAlly(i);
            // Allies costing 4 or more are never offered. For example, a targetable cost-3 ally is
            // listed, but a cost-4 ally is not.
            if (c.castCost <= 3)
            {
                if (c.CanBeTargeted())
                    list.Add(c);
            }
        }

        return list;
    }

    public override void OnCast()
    {
        MoveCastCardToGraveyard();

        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        BlockInput(2f);
        targets[0].Damage(99);

    }

    public override float AI_ActionScore()
    {
        if (!CanCast())
            return -100f;

        return 100f;
    }

    public override WarriorCard AI_PickBestTarget()
    {
        // The AI ranks candidates with the same 99 damage amount that OnCast deals.
        return BestTargetForDamage(GetTargets(),99);
    }


}
