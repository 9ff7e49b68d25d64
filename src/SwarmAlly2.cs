/*
 * A 1/1 Claw ally costing 1 that grows with other friendly allies numbered 124. Each living copy
 * gives the others +1 attack through GetAttackValueChange. OnSummoned adds health as copies
 * arrive. OnKilled takes 1 max health and 1 damage from the remaining copies.
 */
using UnityEngine;

public class SwarmAlly2 : SpecificCard
{
    /// <summary>
    /// Set on death so this card stops giving its bonus to the others; it is cleared when this card
    /// is summoned.
    /// </summary>
    bool killed;

    public SwarmAlly2()
    {
    }
    public override void Init()
    {
        parent.castCost = 1;
        parent.cardType = CardTypeEnum.Ally;
        parent.maxHealth = 1;
        parent.attack = 1;
        parent.attackType = AttackTypeEnum.Claw;
    }
    public override void OnSummoned(WarriorCard card)
    {
        if (card.ownerSide != parent.ownerSide)
        {
            return;
        }

        if (card.cardNumber != 124)
        {
            return;
        }

        // When this card itself arrives, it counts the other 124 allies, so two others raise its
        // health from 1 to 3. When another copy arrives, it gains 1 max health and a 1 heal.
        if (card == parent)
        {
            killed = false;
            if (parent.curHealth > 0 && !GameModel.GraveyardContains(parent))
            {
                int total = 0;
                for (int i = 0; i < GameModel.AlliesCount(); i++)
                {
                    WarriorCard card2 = GameModel.GetAlly(i);
                    if (card2.cardNumber == 124 && card2 != parent)
                    {
                        total++;
                    }
                }

                parent.UpdateAttack();
                parent.SetHealth(parent.curHealth + total);

                parent.maxHealth += total;
            }
        }
        else
        {
            parent.UpdateAttack();
            parent.maxHealth += 1;
            parent.Heal(1);
        }
        card.UpdateAttack();
    }

    public override void OnKilled(WarriorCard killer)
    {
        killed = true;
        // The side is switched to the owner so the loop reaches the owner's copies, then it is
        // restored.
        int tempSide = GameModel.CurSide();
        GameModel.SetCurSide(parent.ownerSide);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard card = GameModel.GetAlly(i);
            if (card.cardNumber == 124 && card != parent)
            {
                card.UpdateAttack();
                card.maxHealth -= 1;
                card.Damage(1);
            }
        }
        GameModel.SetCurSide(tempSide);
    }

    public override int GetAttackValueChange(WarriorCard card)
    {
        if (card.ownerSide != parent.ownerSide)
        {
            return 0;
        }

        if (card.cardNumber != 124)
        {
            return 0;
        }

        if (card == parent)
        {
            return 0;
        }

        if (killed)
        {
            return 0;
        }

        return 1;
    }
}
