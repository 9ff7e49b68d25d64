/*
 * Targets one enemy item, plays the fireball effect on it and deals 99 damage, with input blocked
 * for 4 seconds.
 */
using UnityEngine;
using System.Collections.Generic;

public class Fireball : SpecificCard {

    public Fireball()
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


        return GetTargets_AllEnemyItems();
    }

    public override void OnCast()
    {
        BlockInput(4f);

        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        MoveCastCardToGraveyard();

        WarriorCard c = targets[0];
        DoEffect("sfx/FireBall", c, 3f);
		c.Damage (99, 3f);
    }
}
