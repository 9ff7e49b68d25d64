/*
 * Costs 5 and sacrifices one friendly ally to destroy every enemy ally and deal 5 damage to the
 * casting hero, so it needs an ally on each side. The effect chosen depends on whether side 0 is
 * casting. The hits use increasing Damage delays of 5, 6 and 7.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnergyDischargeCard : SpecificCard
{
    public EnergyDischargeCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 5;
    }
    public override bool CanCast()
    {
        if (GetTargets().Count > 0 && GameModel.EnemyAlliesCount() > 0)
        {
            return true;
        }
        return false;
    }
    public override int NumberOfTargets()
    {
        return 1;
    }
    public override List<WarriorCard> GetTargets()
    {
        return GetTargets_FriendlyAllies();
    }
    public override void StartTargeting()
    {
        MoveCardOutOfTheWay();
		MoveCameraToPlayer();
    }

    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        
        if (GameModel.CurSide() == 0)
        {
			DoEffect("sfx/EnergyDischarge-PlayerHero", null, 8f);
        }
        else
        {
			DoEffect("sfx/EnergyDischarge-EnemyHero", null, 8f);
        }

        targets[0].Damage(99, 5f);

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            GameModel.GetEnemyAlly(i).Damage(99, 6f);
        }

        GameModel.GetHero().Damage(5, 7f);

        MoveCastCardToGraveyard();
    }

    /// <summary>
    /// Chooses the friendly ally with the lowest attack plus current health, because that ally is
    /// the one sacrificed. The earlier ally wins a tie.
    /// </summary>
    public override WarriorCard AI_PickBestTarget()
    {
        //get target with least health and attack
        WarriorCard t = null;
        int val = 999;

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard card = GameModel.GetAlly(i);
            int testVal = card.attack + card.curHealth;
            if (testVal < val)
            {
                t = card;
                val = testVal;
            }

        }

        return t;
    }
    /// <summary>
    /// The score is the enemy allies' total health divided by 5, minus 25, so it turns positive
    /// only above 125 total health. For example, 30 health gives -19. A hero at 5 health or less
    /// gives -1000.
    /// </summary>
    public override float AI_ActionScore()
    {
        //if your hero is low health, don't use it
        if (GameModel.GetHero().curHealth <= 5)
        {
            return -1000;
        }

        float total = 0;
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            total += GameModel.GetEnemyAlly(i).curHealth;
        }
        total = total / 5;
        total = total - 25;

        return total;
    }
}
