/*
 * Item costing 3, allowed only when the caster has no item numbered 128. It sets each friendly
 * ally's max health to 1 in exchange for +2 attack. OnCast and OnSummoned damage allies down to 1
 * health. OnKilled and ChangeControl restore base health and heal to full. GetAttackValueChange
 * gives the bonus until the shard dies.
 */
using UnityEngine;

public class ShardOfPowerItem : SpecificCard
{
    /// <summary>
    /// Set once the shard is killed, so GetAttackValueChange returns 0 while UpdateAttack
    /// recalculates each ally.
    /// </summary>
    bool dying;

    public ShardOfPowerItem()
    {
    }
    public override void Init()
    {
        parent.castCost = 3;
        parent.isItemCard = true;
    }
    public override bool CanCast()
    {
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            if (GameModel.GetItems(i).cardNumber == 128)
            {
                return false;
            }

        }

	    return true;
    }
    public override void OnCast()
    {
        dying = false;
        GameModel.AddItem(parent);
        DoEffect("sfx/ShardofPower", null, 2f);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard card = GameModel.GetAlly(i);
            card.UpdateAttack();
            
            // The damage is curHealth - 1, plus 1 extra for card number 43 or 2 extra for card
            // number 36. For example, card 36 at 5 health takes 6.
            int boost = 0;
            if (card.cardNumber == 43)
            {
                boost = 1;
            }
            if (card.cardNumber == 36)
            {
                boost = 2;
            }

            if (card.curHealth > 1)
            {
                card.Damage(card.curHealth - 1 + boost);
            }
            card.maxHealth = 1;
        }
    }

    public override void OnSummoned(WarriorCard card)
    {
        if (card.ownerSide == parent.ownerSide && card.curHealth > 0)
        {
            card.UpdateAttack();

            int boost = 0;
            if (card.cardNumber == 43)
            {
                boost = 1;
            }
            if (card.cardNumber == 36)
            {
                boost = 2;
            }

            if (card.curHealth > 1)
            {
                card.Damage(card.curHealth - 1 + boost);
            }
            card.maxHealth = 1;
        }

    }

    public override void OnKilled(WarriorCard killer)
    {
        dying = true;
        int tempSide = GameModel.CurSide();
        // The side is switched to the owner so the loop restores the owner's allies, then the
        // previous side is set again.
        GameModel.SetCurSide(parent.ownerSide);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard card = GameModel.GetAlly(i);
            card.UpdateAttack();
            // Heal runs only when base health is above 1, and it raises the ally by the gap to its
            // maximum.
            card.maxHealth = card.baseHealth;
            if (card.maxHealth > 1)
            {
                card.Heal(card.maxHealth - card.curHealth);
            }
        }
        GameModel.SetCurSide(tempSide);

    }

    public override void ChangeControl(WarriorCard card)
    {
        card.UpdateAttack();
        card.maxHealth = card.baseHealth;
        if (card.maxHealth > 1)
        {
            card.Heal(card.maxHealth - card.curHealth);
        }
    }

    public override int GetAttackValueChange(WarriorCard card)
    {
        if (card.cardType != CardTypeEnum.Ally)
        {
            return 0;
        }

        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if (card.curHealth == 0)
        {
            return 0;
        }

        if (dying)
        {
            return 0;
        }

        return 2;

    }

    public override float AI_ActionScore()
    {
        return 30;
    }
}
