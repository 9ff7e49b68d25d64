/*
 * Item costing 3, limited by CanCastOnlyOneItem(136), that calls Damage(-2) on each friendly ally
 * at every turn start. It also has a free, single-target ability that can be used only while the
 * enemy has an item numbered 145.
 */
using UnityEngine;
using System.Collections.Generic;

public class RegenerationItem : SpecificCard
{
    public RegenerationItem()
    {
    }
    public override void Init()
    {
        parent.castCost = 3;
        parent.isItemCard = true;
    }
    public override void OnCast()
    {
        GameModel.AddItem(parent);
    }
    public override int AbilityCost()
    {
        return 0;
    }
    public override int NumberOfAbilityTargets()
    {
        return 1;
    }
    /// <summary>
    /// Lists the enemy items whose card number is 145; CanUseAbility requires at least one.
    /// </summary>
    public override List<WarriorCard> GetAbilityTargets()
    {
        List<WarriorCard> t = new List<WarriorCard>();

        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            WarriorCard card = GameModel.GetEnemyItem(i);
            if (card.cardNumber == 145)
            {
                t.Add(card);
            }
        }

        return t;
    }

    public override bool CanCast()
    {
        return CanCastOnlyOneItem(136);
    }

    public override bool CanUseAbility()
    {
        if (GetAbilityTargets().Count > 0)
        {
            return true;
        }

        return false;
    }

    public override void OnTurnStart()
    {
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            GameModel.GetAlly(i).Damage(-2, 0.2f);
        }
    }
}
