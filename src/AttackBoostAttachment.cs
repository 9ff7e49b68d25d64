/*
 * Attaches to a friendly ally and adds 2 to its attack while attached. OnCast links the card and
 * the target both ways and then recomputes attack. Detatch unlinks them, destroys the card and
 * recomputes attack again.
 */
using UnityEngine;
using System.Collections.Generic;

public class AttackBoostAttachment : SpecificCard {

    public AttackBoostAttachment()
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

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }

    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_FriendlyAllies_ForAttachment();
    }

    public override void OnCast()
    {

        WarriorCard c = targets[0];
        parent.attachedTo = targets[0];
        c.AttachCard(parent);
        c.UpdateAttack();

        DoEffect("sfx/PriestBuff", targets[0], 3f);

    }

    public override void Detatch()
    {

        if (parent.gameObject)
            parent.gameObject.transform.parent = null;
        WarriorCard c = parent.attachedTo;
        c.attachedCards.Remove(parent);
        parent.DestroyCard();

        // Attack is recomputed after the card has left attachedCards, so GetAttackValueChange now
        // returns 0 for this ally and the +2 drops away.
        c.UpdateAttack();
    }


    public override int GetAttackValueChange(WarriorCard card)
    {
         // The bonus depends only on membership in the card's attachedCards list, not on
         // attachedTo.
         if (!card.attachedCards.Contains(parent))
            return 0;
        return 2;
    }
    
}
