/*
 * Heals the caster's hero by 4 and detaches every attached card owned by another side. CanCast
 * allows it when the hero is damaged or carries such a card. The AI scores it higher when the
 * hero's health is below 15.
 */
using UnityEngine;
using System.Collections.Generic;

public class Purify : SpecificCard {

    public Purify()
    {
    }

    public override void Init()
    {
        parent.castCost = 3;
    }

    public override bool CanCast()
    {
        WarriorCard hero = GameModel.GetHero();
        if (hero.curHealth < hero.maxHealth)
            return true;

        for (int i = 0; i < hero.attachedCards.Count; i++)
        {
            if (hero.attachedCards[i].ownerSide != hero.ownerSide)
            {
                return true;
            }
        }

        return false;
    }

    public override int NumberOfTargets()
    {
        return 0;
    }

    public override void OnCast()
    {
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
        WarriorCard hero = GameModel.GetHero();
        hero.Damage(-4, 0f);
        for (int i = 0; i < hero.attachedCards.Count; i++)
        {
            WarriorCard c = hero.attachedCards[i];
            if (c.ownerSide != parent.ownerSide)
            {
                c.cardScript.Detatch();
                hero.attachedCards.Remove(c);
                // Stepping back keeps the loop on the card that moved into slot i after the
                // removal, so no foreign attachment is skipped.
                i--;
            }
        }

        MoveCastCardToGraveyard();
    }

    public override float AI_ActionScore()
    {
        if (!CanCast())
            return -100;

        // Below 15 health the AI rates it 100; otherwise a castable Purify scores 20.
        if (GameModel.GetHero().curHealth < 15)
            return 100f;

        return 20f;
    }
}
