/*
 * Heals one damaged friendly character by 4 and, when the heal effect finishes, strips that
 * target's attached cards. GetTargets lists the hero and any allies below max health. OnCast
 * starts the effect with OnEffectDone as its callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class HealingTouch : SpecificCard {

    public HealingTouch()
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

        List<WarriorCard> list = new List<WarriorCard>();

		WarriorCard c = GameModel.GetHero ();
		// Only characters below max health are listed, so an empty list means no one needs
		// healing.
		if (c.curHealth < c.maxHealth) {
			list.Add (c);
		}

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            c = GameModel.GetAlly(i);
            if (c.curHealth < c.maxHealth) {
				list.Add(c);
			}
        }

        return list;
    }

    public override void StartTargeting()
    {
		Debug.Log ("Healing touch StartTargeting");
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        
        BlockInput(4f);

        MoveCastCardToGraveyard();
        MoveCameraToPlayer();

        WarriorCard c = targets[0];
        DoEffect("HealEffect", c, 5f, OnEffectDone, false);
		c.Damage (-4, 3f);
        
    }

    /// <summary>
    /// Runs from the effect callback, so targets[0] must still hold the healed card at that point.
    /// </summary>
    public void OnEffectDone()
    {
        targets [0].RemoveAttachCards ();
    }
    
}
