/*
 * Costs 4 and attaches to one targetable enemy weapon or armor that carries no card numbered 139.
 * A weapon loses 1 attack through GetAttackValueChange and armor loses 1 defense. The target is
 * recorded in GameModel.CardsLosingAtk_or_Def. Detaching undoes the change and drops the record.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeakenEquipmentCard : SpecificCard
{
    public WeakenEquipmentCard()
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
        List<WarriorCard> targs = new List<WarriorCard>();
        for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
        {
            WarriorCard card = GameModel.GetEnemyItem(i);
            if (card.CanBeTargeted())
            {
                if (card.cardType == CardTypeEnum.Weapon || card.cardType == CardTypeEnum.Armor)
                {
                    bool max = true;
                    for (int a = 0; a < card.attachedCards.Count; a++)
                    {
                        if (card.attachedCards[a].cardNumber == 139)
                        {
                            max = false;
                        }
                    }
                    if (max)
                    {
                        targs.Add(card);
                    }
                }
            }
        }

        return targs;
    }
    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }
    public override void OnCast()
    {
        targets[0].AttachCard(parent);
        parent.attachedTo = targets[0];
        // attachedTo is set before UpdateAttack, so GetAttackValueChange already matches the
        // target and returns -1.
        if (targets[0].cardType == CardTypeEnum.Weapon)
        {
            targets[0].UpdateAttack();
        }
        else
        {
            targets[0].defense--;
        }

        // The Contains check keeps each card listed only once.
        if (!GameModel.CardsLosingAtk_or_Def.Contains(targets[0]))
        {
            GameModel.CardsLosingAtk_or_Def.Add(targets[0]);
        }
    }

    public override int GetAttackValueChange(WarriorCard card)
    {
        if (card != parent.attachedTo)
        {
            return 0;
        }

        if (card.cardType != CardTypeEnum.Weapon)
        {
            return 0;
        }

        return -1;
    }

    public override void Detatch()
    {

        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }

        // The card is kept so its stat is restored after this card is destroyed: armor regains 1
        // defense and a weapon's attack is recalculated.
        WarriorCard card = parent.attachedTo;
        card.attachedCards.Remove(parent);


        parent.DestroyCard();

        if (card.cardType == CardTypeEnum.Weapon)
        {
            card.UpdateAttack();
        }
        else if (card.cardType == CardTypeEnum.Armor)
        {
            card.defense++;
        }

        GameModel.CardsLosingAtk_or_Def.Remove(card);
    }
}
