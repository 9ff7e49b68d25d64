/*
 * A shield that attaches to a friendly character and turns off its CanHarmed flag. It removes
 * itself at the first OnTurnStart after casting, and Detatch restores CanHarmed(true) before
 * destroying the card.
 */
using UnityEngine;
using System.Collections.Generic;

public class HolyShield : SpecificCard {

    public HolyShield()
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

        return GetTargets_AllFriendly_ForAttachment();
    }
    
    public override void Detatch()
    {

        if (parent.gameObject)
            parent.gameObject.transform.parent = null;
        WarriorCard c = parent.attachedTo;
        c.attachedCards.Remove(parent);
        c.CanHarmed(true);
        parent.DestroyCard();
    }

    public override void OnCast()
    {

        WarriorCard c = targets[0];
        c.AttachCard(parent);
        c.CanHarmed(false);

        parent.attachedTo = targets[0];

        turnCountdown = 1;

        DoEffect("sfx/HolyShieldPriest", targets[0], 4f);

    }

    /// <summary>
    /// Set to 1 on cast, so the next turn start drops it to 0 and triggers Detatch. Before any cast
    /// it is 0, so a turn start takes it to -1 and no removal happens.
    /// </summary>
    int turnCountdown = 0;
    public override void OnTurnStart()
    {
        turnCountdown--;
        if (turnCountdown == 0)
        {
            Detatch();
        }
    }

}
