/*
 * Attaches to one enemy ally and makes it attack the other allies of the current side. GetTargets
 * offers targetable enemy allies not already carrying a card with this card number. OnCast links
 * the card both ways, and each OnTurnStart queues an attack from the holder. After two turn
 * starts, Detatch unlinks and destroys the card.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForcedDuel : SpecificCard {

    public ForcedDuel()
    {
    }

    public override void Init()
    {

        parent.castCost = 4;
    }

	public override int NumberOfTargets ()
	{
		return 1;
	}

    public override List<WarriorCard> GetTargets()
    {

        List<WarriorCard> c = new List<WarriorCard>();
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            WarriorCard c1 = GameModel.GetEnemyAlly(i);
            // Prevents stacking a second copy on the same ally by matching cardNumber against
            // existing attachments.
            bool alreadyHasIt = false;
            
            for (int t = 0; t < c1.attachedCards.Count; t++)
            {
                if (c1.attachedCards[t].cardNumber == parent.cardNumber)
                    alreadyHasIt = true;
            }

            if (!alreadyHasIt)
            {
                if (c1.CanBeTargeted())
                    c.Add(c1);
            }
        }

        return c;
    }

    public override bool CanCast()
    {
        if (GetTargets().Count > 0)
            return true;

        return false;
    }

    public override void OnCast()
    {

        parent.attachedTo = targets[0];

        parent.attachedTo.AttachCard(parent);
    }

    public override void Detatch()
    {

        if (parent.gameObject)
            parent.gameObject.transform.parent = null;

        parent.attachedTo.attachedCards.Remove(parent);
        parent.DestroyCard();
    }

    /// <summary>
    /// Counts turn starts since attaching, whether or not an attack was queued. Reaching 2 ends the
    /// effect.
    /// </summary>
    int turnCount = 0;
    public override void OnTurnStart()
    {

        List<WarriorCard> c = new List<WarriorCard>();

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            if (GameModel.GetAlly(i) != parent.attachedTo)
                c.Add(GameModel.GetAlly(i));
        }

        // When there is no other ally to hit, or the holder cannot attack, the turn still counts
        // toward removal.
        if (c.Count == 0 || !parent.attachedTo.CanAttack())
        {
            turnCount++;
            if (turnCount == 2)
            {

                Detatch();
            }
            return;
        }
                                        
        
        int t = 0;
        if (GameManager.mid != 0)
        {
            // Picks the victim by a modulo on GameManager.mid, or on GameManager.qid when mid is
            // 0. For example, mid 7 with 3 candidates picks index 1.
            t = GameManager.mid % c.Count;
        } else
        {
            t = GameManager.qid % c.Count;
        }
        GameModel.QueueAttack(parent.attachedTo, c[t]);
        
        turnCount++;
        if (turnCount == 2)
        {
            Detatch();
            
        }
    }
    
    public override float AI_ActionScore()
    {
        // Scores 100 only when the enemy has at least two allies, otherwise 0.
        if (GameModel.EnemyAlliesCount() > 1)
            return 100f;
        return 0f;
    }

    public override WarriorCard AI_PickBestTarget()
    {

        List<WarriorCard> c = GetTargets();

        WarriorCard w = null;
        // h starts at 0, so only a sum above 0 can win and null is returned if every sum is 0.
        // Otherwise the highest attack plus health wins, with the first one kept on ties.
        int h = 0;
        for (int i = 0; i < c.Count; i++)
        {
            int f1 = c[i].attack + c[i].curHealth;
            if (f1 > h)
            {
                h = f1;
                w = c[i];
            }
        }
        return w;
    }
}
