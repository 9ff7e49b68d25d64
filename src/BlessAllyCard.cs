/*
 * Gives one friendly ally with card number 112 or 49 an attachment worth +3 max health, a 3-point
 * negative Damage call and +3 attack through GetAttackValueChange. An ally already carrying a card
 * numbered 120 is left out, and CanCast needs at least one eligible ally. Detaching undoes the
 * bonus on a living ally and gives every living ally of the owner 1 max health and 1 heal.
 */
using UnityEngine;
using System.Collections.Generic;

public class BlessAllyCard : SpecificCard
{
    public BlessAllyCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 5;
    }

    public override int NumberOfTargets()
    {
        return 1;
    }

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}
		
	public override List<WarriorCard> GetTargets()
	{
		List<WarriorCard> t = new List<WarriorCard>();
		for(int a=0;a<GameModel.AlliesCount();a++)
		{
			WarriorCard card = GameModel.GetAlly(a);
            if (card.cardNumber == 112 || card.cardNumber == 49)
            {
            bool max = false;
                for (int c = 0; c < card.attachedCards.Count; c++)
                {
                    if (card.attachedCards[c].cardNumber == 120)
                    {
                        max = true;
                    }
                }
                if (!max)
                {
                    t.Add(card);
                }
			}
		}
		
		return t;
	}
    public override void StartTargeting()
    {

        MoveCardOutOfTheWay();

        targets.Clear();
       
        MoveCameraToPlayer();
    }

	public override void OnCast()
	{

		targets[0].AttachCard(parent);
		parent.attachedTo = targets[0];
        parent.attachedTo.maxHealth += 3;
        parent.attachedTo.Damage(-3, 2f);
        parent.attachedTo.UpdateAttack();
       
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

        // A dead or graveyarded ally keeps its stats. A living one loses the 3 max health and is
        // damaged down to the new cap if it is above it: for example 9 health with a max of 10
        // becomes max 7 and takes 2.
        if (card.curHealth > 0 && !GameModel.GraveyardContains(card))
        {
            card.UpdateAttack();
            card.maxHealth -= 3;
            if (card.curHealth > card.maxHealth)
            {
                card.Damage(card.curHealth - card.maxHealth);
            }
        }

        // The current side is switched to the card's owner so GameModel's ally queries return the
        // owner's allies. The previous side is restored before the card is destroyed.
        int tempSide = GameModel.CurSide();
        GameModel.SetCurSide(parent.ownerSide);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard card2 = GameModel.GetAlly(i);
            if (card2.curHealth > 0)
            {
                card2.maxHealth += 1;
                card2.Heal(1);
            }
        }

        GameModel.SetCurSide(tempSide);

        parent.DestroyCard();
    }

    /// <summary>
    /// Only the card this is attached to gets +3; any other card gets 0.
    /// </summary>
    public override int GetAttackValueChange(WarriorCard card)
    {
        if (!card.attachedCards.Contains(parent))
        {
            return 0;
        }

        return 3;
    }
}
