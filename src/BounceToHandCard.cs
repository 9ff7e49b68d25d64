/*
 * Returns one ally on the board to a hand and restores its original owner, for a cost of 2.
 * Friendly allies are targets while the caster's hand count is at most the maximum. Targetable
 * enemy allies are targets while the enemy hand is below the maximum. OnCast removes the ally,
 * resets it and adds it to a hand, then sends this card to the graveyard. The AI scores it 50 only
 * when enemy allies exist and the best target costs more than 2.
 */
using UnityEngine;
using System.Collections.Generic;

public class BounceToHandCard : SpecificCard
{
    public BounceToHandCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 2;
    }
    public override int NumberOfTargets()
    {
        return 1;
    }
    public override bool CanCast()
    {
        if (GetTargets().Count > 0)
        {
            return true;
        }

        return false;
    }
    public override List<WarriorCard> GetTargets()
    {
        List<WarriorCard> t = new List<WarriorCard>();
        
        if (GameModel.HandCount() <= GameModel.MaxHandSize())
        {
            for (int i = 0; i < GameModel.AlliesCount(); i++)
            {
                t.Add(GameModel.GetAlly(i));
            }
        }

        if (GameModel.EnemyHandCount() < GameModel.MaxHandSize())
        {
            for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
            {
                if (GameModel.GetEnemyAlly(i).CanBeTargeted())
                {
                    t.Add(GameModel.GetEnemyAlly(i));
                }
            }
        }

        return t;
    }
    public override void StartTargeting()
    {

        targets.Clear();

        MoveCardOutOfTheWay();
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

    }

    public override void OnCast()
    {
        BlockInput(1f);
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);

        GameModel.RemoveAlly(targets[0]);
        targets[0].ResetCard();
        targets[0].ownerSide = targets[0].originalOwner;
        GameModel.AddHand(targets[0]);
        MoveCastCardToGraveyard();
        BlockInput(1f);
    }

    public override float AI_ActionScore()
    {
        if (!CanCast())
        {
            return -100;
        }

        if (GameModel.EnemyAlliesCount() == 0)
        {
            return -100;
        }

        WarriorCard card = AI_PickBestTarget();

        if (card.castCost <= 2)
        {
            return -100;
        }

        return 50;
    }

    /// <summary>
    /// An enemy target scores attack plus current health only if it can attack. A friendly target
    /// scores that only if it cannot attack. All others score 0, the highest score wins, and the
    /// earlier entry wins a tie. For example, an enemy 4/3 that can attack scores 7.
    /// </summary>
    public override WarriorCard AI_PickBestTarget()
    {
        List<WarriorCard> targs = GetTargets();

        WarriorCard t = null;
        int val = -999;

        for (int i = 0; i < targs.Count; i++)
        {
            int v = 0;
            if (targs[i].ownerSide != parent.ownerSide)
            {
                if (targs[i].isCanAttack)
                {
                    v = targs[i].attack + targs[i].curHealth;
                }
            }
            else
            {
                if (!targs[i].isCanAttack)
                {
                    v = targs[i].attack + targs[i].curHealth;
                }
            }

            if (v > val)
            {
                val = v;
                t = targs[i];
            }
        }

        return t;
    }
}
