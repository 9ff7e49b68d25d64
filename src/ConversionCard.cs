/*
 * Sacrifices one friendly ally to heal the hero by that ally's current health, for a cost of 2.
 * Casting requires at least one ally and a hero below max health.
 */
using UnityEngine;
using System.Collections.Generic;

public class ConversionCard : SpecificCard
{
    public ConversionCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 2;
    }
    public override bool CanCast()
    {
        if (GameModel.AlliesCount() > 0 && GameModel.GetHero().curHealth < GameModel.GetHero().maxHealth)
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
        return GetTargets_FriendlyAllies();
    }
    public override void StartTargeting()
    {
        MoveCardOutOfTheWay();
        targets.Clear();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        // Health is read before the Damage(99) call, so the heal uses the ally's health as it was
        // before the hit.
        int tempHP = targets[0].curHealth;
		DoEffect("sfx/Conversion", targets[0], 4f);
        targets[0].Damage(99, 2f);


        GameModel.GetHero().Damage(-tempHP, 3f);

        MoveCastCardToGraveyard();
    }
    public override float AI_ActionScore()
    {
        //if your hero is low health, use it regardless of the minion's hp
        if (GameModel.GetHero().curHealth < 20)
        {
            return 100;
        }

        return -100;
    }

    /// <summary>
    /// Each ally's health is capped at the hero's missing health, and the largest capped value
    /// wins. For example, with 6 health missing, allies at 4 and 9 count as 4 and 6, so the 9 is
    /// chosen. targs[0] is the default, and the earlier ally wins a tie.
    /// </summary>
    public override WarriorCard AI_PickBestTarget()
    {
        int hpToHeal = GameModel.GetHero().maxHealth - GameModel.GetHero().curHealth;

        List<WarriorCard> targs = GetTargets();
        WarriorCard t = targs[0];
        int val = 0;

        for (int i = 0; i < targs.Count; i++)
        {
            int h = targs[i].curHealth;

            //if minion has too much hp, reduce it to the amount neccesary to heal your hero back to full hp
            if (h > hpToHeal)
            {
                h -= h - hpToHeal;

            }
            if (h > val)
            {
                t = targs[i];
                val = h;
            }
        }

        return t;

    }
}
