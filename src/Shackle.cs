/*
 * Attaches to an enemy ally. Its CanAttack, CanDefend and CanUseAbility overrides all return
 * false. Detatch unlinks and destroys the card, and the AI picks its target through
 * BestTargetToDisable.
 */
using UnityEngine;
using System.Collections.Generic;

public class Shackle : SpecificCard {

    public Shackle()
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

    public override List<WarriorCard> GetTargets()
    {


        return GetTargets_EnemyAllies_ForAttachment();
    }

    public override void Detatch()
    {

        if (parent.gameObject)
            parent.gameObject.transform.parent = null;

        WarriorCard c = parent.attachedTo;
        c.attachedCards.Remove(parent);
        parent.DestroyCard();
    }

    public override void OnCast()
    {
        WarriorCard c = targets[0];
        c.AttachCard(parent);

        // attachedTo is what Detatch later uses to find the holder and remove the card from its
        // list.
        parent.attachedTo = targets[0];

    }

    public override bool CanAttack(WarriorCard check)
    {
        return false;
    }

    public override bool CanDefend()
    {
        return false;
    }

    public override bool CanUseAbility()
    {
        return false;
    }

    public override WarriorCard AI_PickBestTarget()
    {
        return BestTargetToDisable(GetTargets());
    }

}
