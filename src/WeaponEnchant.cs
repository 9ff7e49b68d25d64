/*
 * An enchantment that attaches to one of the side's weapon items. GetTargets lists weapons without
 * an attached card numbered 104, and CanCast needs at least one. OnCast links the card both ways,
 * and Detatch unlinks and destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class WeaponEnchant : SpecificCard {

    public WeaponEnchant()
    {
    }

    public override void Init()
    {
        parent.castCost = 2;
    }

    public override bool CanCast()
    {
        return GetTargets().Count > 0;
    }

    public override int NumberOfTargets()
    {
        
        return 1;
    }

    public override List<WarriorCard> GetTargets()
    {
        List<WarriorCard> c = new List<WarriorCard>();
        for (int i = 0; i < GameModel.ItemsCount(); i++)
        {
            WarriorCard c1 = GameModel.GetItems(i);

			if (c1.cardType == CardTypeEnum.Weapon) {
				// o stays true unless one of the weapon's attached cards has number 104.
				bool o = true;
				for (int j = 0; j < c1.attachedCards.Count; j++) {
					if (c1.attachedCards [j].cardNumber == 104)
						o = false;
				}
				if (o)
				{
					c.Add (c1);
				}
			}
        }
        return c;
    }

    public override void StartTargeting()
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {

        parent.attachedTo = targets[0];
        targets[0].AttachCard(parent);

    }

    public override void Detatch()
    {
        
        if (parent.gameObject)
            parent.gameObject.transform.parent = null;
        WarriorCard c = parent.attachedTo;
        c.attachedCards.Remove(parent);
        parent.DestroyCard();
    }

    public override float AI_ActionScore()
    {
        
            // The AI rates this at 120 when any weapon qualifies and -200 otherwise.
            if (CanCast())
                return 120;

        return -200;
    }

}
