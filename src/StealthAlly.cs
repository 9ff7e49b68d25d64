/*
 * A 1/1 ally costing 2. CanOpponentDefend returns false for it, and it sets itself unattackable at
 * both the start and the end of each turn.
 */
using UnityEngine;

public class StealthAlly : SpecificCard {

    public StealthAlly()
    {
    }

    public override void Init()
    {

        parent.cardType = CardTypeEnum.Ally;
        parent.maxHealth = 1;
        parent.curHealth = 1;
        parent.attack = 1;
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return true;
    }

    public override bool CanOpponentDefend(WarriorCard obj)
    {
        return false;
    }

    public override void OnTurnStart()
    {
        parent.SetCanBeAttacked(false);
    }

    public override void OnTurnEnd()
    {
        parent.SetCanBeAttacked(false);
    }

}
