/*
 * Attaches this card to one friendly ally for a cost of 2. On removal it unlinks from that ally
 * and destroys itself. Targeting clears earlier picks, moves the card aside and turns the camera
 * to the player before OnCast reads targets[0].
 */
using UnityEngine;
using System.Collections.Generic;


public class AllyAttachmentCard : SpecificCard
{
    public AllyAttachmentCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 2;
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

        WarriorCard card = targets[0];
        parent.attachedTo = targets[0];
        card.AttachCard(parent);
    }

    public override void Detatch()
    {

        if (parent.gameObject)
        {
            parent.gameObject.transform.parent = null;
        }

        // attachedTo is set in OnCast, so Detatch relies on the card having been cast.
        WarriorCard card = parent.attachedTo;
        card.attachedCards.Remove(parent);


        parent.DestroyCard();
    }
}
