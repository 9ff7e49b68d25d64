using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Attachment for one friendly ally, cost 2, that adds 5 max health and a negative 5 Damage call on
/// cast. On detach it unlinks and destroys itself and removes the 5 max health. If the ally is
/// alive, it then deals 5 damage, or 6 for card number 43 and 7 for card number 36.
/// </summary>
public class FortifyAllyAttachment : SpecificCard
{
    public FortifyAllyAttachment()
    {
    }
    public override void Init()
    {
        parent.castCost = 2;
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
        return GetTargets_FriendlyAllies_ForAttachment();
    }
    public override void StartTargeting()
    {
        targets.Clear();

        MoveCardOutOfTheWay();

        MoveCameraToPlayer();
    }
    public override void OnCast()
    {

        WarriorCard card = targets[0];
        parent.attachedTo = targets[0];
        card.AttachCard(parent);
        card.maxHealth += 5;
        card.Damage(-5, 2f);

        DoEffect("sfx/PriestBuff", targets[0], 3f);
    }

    public override void Detatch()
    {

        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }

        WarriorCard card = parent.attachedTo;
        card.attachedCards.Remove(parent);


        // The ally was captured in card above, so the stat rollback below still runs after this
        // card is destroyed.
        parent.DestroyCard();

        card.maxHealth -= 5;
        int damage = 5;
        if (card.cardNumber == 43)
        {
            damage = 6;
        }
        if (card.cardNumber == 36)
        {
            damage = 7;
        }
        if (card.curHealth > 0)
        {
            card.Damage(damage);
        }
    }
}
