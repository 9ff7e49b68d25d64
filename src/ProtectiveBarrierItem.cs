/*
 * Item costing 4, limited by CanCastOnlyOneItem(131), that makes the owner's allies unattackable.
 * OnCast sets the countdown to 2. Each OnTurnStart lowers it and reapplies protection while it is
 * nonzero. At 0 it restores attackability and sends the card to the graveyard. Allies the owner
 * summons meanwhile are protected too.
 */
using UnityEngine;

public class ProtectiveBarrierItem : SpecificCard
{
    int turnCountdown;

    public ProtectiveBarrierItem()
    {
    }
    public override void Init()
    {
        parent.castCost = 4;
    }
    public override bool CanCast()
    {
        return CanCastOnlyOneItem(131);        
    }
    public override void OnKilled(WarriorCard killer)
    {

        // The side is switched to the owner so the loop reaches the owner's allies whichever side
        // is current, then it is restored.
        int tempSide = GameModel.CurSide();
        GameModel.SetCurSide(parent.ownerSide);
        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            GameModel.GetAlly(i).SetCanBeAttacked(true);
        }
        GameModel.SetCurSide(tempSide);

    }
    public override void OnTurnStart()
    {
        turnCountdown--;
        if (turnCountdown == 0)
        {
            OnKilled(null);
            MoveCastCardToGraveyard();
        }
        else
        {
            for (int i = 0; i < GameModel.AlliesCount(); i++)
            {
                GameModel.GetAlly(i).SetCanBeAttacked(false);
            }
        }
    }

    public override void OnSummoned(WarriorCard card)
    {
        if (card.ownerSide == parent.ownerSide)
        {
            card.SetCanBeAttacked(false);
        }
    }

    public override void OnCast()
    {
        CameraControl.MoveCamera(CameraControl.CameraPosition.All);
        GameModel.AddItem(parent);

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            GameModel.GetAlly(i).SetCanBeAttacked(false);
        }

        turnCountdown = 2;

        BlockInput(1f);
    }
    /// <summary>
    /// The AI considers it (score 0) only when the enemy has allies and more of them than the
    /// caster.
    /// </summary>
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

        if (GameModel.AlliesCount() >= GameModel.EnemyAlliesCount())
        {
            return -100;
        }

        return 0;


    }
}
