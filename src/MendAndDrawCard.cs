/*
 * Costs 2 and needs at least one friendly ally. It heals each friendly ally by 2, then draws one
 * card for the current side.
 */
using UnityEngine;

public class MendAndDrawCard : SpecificCard
{
    public MendAndDrawCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 2;
    }
    public override void OnCast()
    {
        MoveCastCardToGraveyard();

        for (int i = 0; i < GameModel.AlliesCount(); i++)
        {
            WarriorCard a = GameModel.GetAlly(i);
            a.Heal(2);
        }

        GameModel.Draw(GameModel.CurSide());
    }
    public override bool CanCast()
    {
        if (GameModel.AlliesCount() > 0)
        {
            return true;
        }

        return false;
    }
}
