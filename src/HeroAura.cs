/*
 * Attaches to the caster's hero without targeting. CanCast refuses when the hero already carries a
 * card with the same card number, so a second copy is not attached. Detatch unlinks the card and
 * destroys it.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroAura : SpecificCard {

    public HeroAura()
    {
    }

    public override void Init()
    {

         
        parent.castCost = 3;
    }

    public override int NumberOfTargets()
    {
        return 0;
    }

    public override bool CanCast()
    {

        WarriorCard hero = GameModel.GetHero();
        for (int i = 0; i < hero.attachedCards.Count; i++)
        {
            if (hero.attachedCards[i].cardNumber == parent.cardNumber)
                return false; 
        }
        return true;
    }

    public override void OnCast()
    {

        WarriorCard hero = GameModel.GetHero();
        // Both links are set, so Detatch can later find the hero through attachedTo and remove the
        // card from its list.
        parent.attachedTo = GameModel.GetHero();
        hero.AttachCard(parent);
        

        DoEffect("sfx/PriestBuff", parent.attachedTo, 3f);

    }

    public override void Detatch()
    {

        if (parent.gameObject)
            parent.gameObject.transform.parent = null;
        WarriorCard c = parent.attachedTo;
        c.attachedCards.Remove(parent);
        parent.DestroyCard();
    }
}
