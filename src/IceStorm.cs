/*
 * Castable only while the enemy has allies. Plays an ice storm effect positioned by the current
 * side and deals 2 damage to every enemy ally.
 */
using UnityEngine;

public class IceStorm : SpecificCard {

    public IceStorm()
    {
    }

    public override void Init()
    {

        parent.castCost = 3;
    }

    public override void OnCast()
    {

        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        MoveCardOutOfTheWay();

        // Side 0 gets the effect placed over the enemy position. Any other side gets the
        // player-positioned variant.
        if (GameModel.CurSide() == 0)
            DoEffect("sfx/IceStormPriest-PositionEnemy", null, 7f);
        else
            DoEffect("sfx/IceStormPriest-PositionPlayer", null, 7f);

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            WarriorCard c = GameModel.GetEnemyAlly(i);
            c.Damage(2, 5f);
        }

        MoveCastCardToGraveyard();
    }

    public override bool CanCast()
    { 
        if (GameModel.EnemyAlliesCount() > 0)
            return true;
        return false;
    }
}
