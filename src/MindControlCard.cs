/*
 * Costs 5 and attaches to one enemy ally, then plays an effect. When the effect's AnimationDone
 * callback runs, that ally attacks the enemy hero and is given lethal damage.
 */
using UnityEngine;
using System.Collections.Generic;


public class MindControlCard : SpecificCard
{
    public MindControlCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 5;
    }
    public override bool CanCast()
    {
        if (GetTargets().Count > 0)
        {
            return true;
        }

        return false;
    }
    public override int NumberOfTargets()
    {
        return 1;
    }
    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_EnemyAllies_ForAttachment();
    }
    public override void OnCast()
    {
        // isPlayer is true only when side 0 is casting, and it is passed to DoEffect together with
        // AnimationDone as the callback.
        bool isPlayer = true;
        if (GameModel.CurSide() != 0)
        {
            isPlayer = false;
        }
        
        parent.attachedTo = targets[0];
        parent.attachedTo.AttachCard(parent);

        DoEffect("sfx/MindControl", targets[0], 2f, AnimationDone, isPlayer);
    }

    public void AnimationDone()
    {
        GameModel.Attack(parent.attachedTo, GameModel.GetEnemyHero());

        // Input is blocked for 6 seconds, or for 10 when the enemy hero has a weapon, and the same
        // value delays the ally's lethal damage.
        float time = 6f;
        if(GameModel.GetWeapon(GameModel.GetEnemyHero())!=null)
        {
			time = 10f;
        }
        BlockInput(time);

        parent.attachedTo.Damage(99, time);
    }

    public override void Detatch()
    {

        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }

        WarriorCard card = parent.attachedTo;
        card.attachedCards.Remove(parent);

        
        parent.DestroyCard();
    }

    /// <summary>
    /// Scores 100 only when the best target costs at least 3 and has at least 3 health.
    /// </summary>
    public override float AI_ActionScore()
    {
        if (!CanCast())
        {
            return -100;
        }

        WarriorCard bestTarget = AI_PickBestTarget();

        if (bestTarget.castCost >= 3 && bestTarget.curHealth >= 3)
        {
            return 100;
        }

        return -100;
    }

    /// <summary>
    /// Picks the target with the highest health plus attack plus cost. For example, a 3/4 ally with
    /// cost 5 totals 12.
    /// </summary>
    public override WarriorCard AI_PickBestTarget()
    {
        List<WarriorCard> targs = GetTargets();
        WarriorCard best = targs[0];

        int totalMax = 0;
        for (int i = 0; i < targs.Count; i++)
        {
            int total = targs[i].curHealth + targs[i].attack + targs[i].castCost;
            if (total > totalMax)
            {
                best = targs[i];
                totalMax = total;
            }
        }

        return best;
    }
}
