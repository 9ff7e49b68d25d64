/*
 * A two-target spell. The player first picks an unexhausted ally of their own, then an enemy ally.
 * The first pick is exhausted and the second takes 999 damage. GetTargets switches lists by how
 * many targets are already chosen.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExhaustAndDestroy : SpecificCard {

    public ExhaustAndDestroy()
    {
    }

    public override void Init()
    {
		
        parent.castCost = 3;
    }

    public override int NumberOfTargets()
    {

        return 2;
    }


    public override bool CanCast()
    {
		// Casting needs both an enemy ally to destroy and at least one own ally that is not
		// exhausted.
		if (GameModel.EnemyAlliesCount () == 0)
			return false;
		
		for (int i = 0; i < GameModel.AlliesCount (); i++) {
			if (!GameModel.GetAlly (i).isExhausted)
				return true;
		}
		
		return false;
    }


    public override void StartTargeting()
    {
        targets.Clear();
        MoveCardOutOfTheWay();
        MoveCameraToPlayer();
    }

    public override List<WarriorCard> GetTargets()
    {
		// With no pick yet, unexhausted own allies are offered. After one pick, the camera turns
		// to the enemy side and enemy allies are offered.
		if (targets.Count == 0) {
			List<WarriorCard> list = new List<WarriorCard> ();
		
			for (int i = 0; i < GameModel.AlliesCount (); i++) {
				if (!GameModel.GetAlly (i).isExhausted)
					list.Add (GameModel.GetAlly (i));
			}
		
		
			return list;
		} else {
			MoveCameraToEnemy ();
			return GetTargets_EnemyAllies ();
		}
        
    }

    public override void OnCast()
    {

		//First target is the owned ally to exhaust
		//Second target is enemy ally to kill
		//If only one target, refund 
		if (targets.Count == 1) {

			GameModel.AddHand(parent);
			targets.Clear ();

			// After the card returns to hand, each of the first castCost resources (here 3) gets
			// SetCard(0, current side).
			for (int i = 0; i < parent.castCost; i++) {
				GameModel.GetResource (i).SetCard (0, GameModel.CurSide ());
			}
			return;
		}


		targets[0].SetExhausted (true);
		targets [1].Damage (999, 0.1f);
		MoveCastCardToGraveyard ();
    }
}
