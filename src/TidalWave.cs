/*
 * Deals 99 damage to every ally on both sides under a wave effect. It can be cast only while at
 * least one ally is on the board.
 */
using UnityEngine;

public class TidalWave : SpecificCard {

    public TidalWave()
    {
    }

    public override void Init()
    {

        parent.castCost = 5;
    }

    public override void OnCast()
    {
        MoveCardOutOfTheWay();
        DoEffect("sfx/TidalWavePriest", null, 8f);

        for (int i = 0; i < GameModel.AlliesCount (); i++) {
			GameModel.GetAlly (i).Damage (99, 5.5f);
		}

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            GameModel.GetEnemyAlly(i).Damage(99, 5.5f);
        }

        MoveCastCardToGraveyard();
    }

    public override bool CanCast()
    {
        // Either side having an ally is enough, so the caster may clear only their own board.
        if (GameModel.AlliesCount() > 0 || GameModel.EnemyAlliesCount() > 0)
        {
            return true;
        }
        return false;
    }
}
