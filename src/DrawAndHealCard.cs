/*
 * Costs 4 and can be cast only when the graveyard holds at least five Ally cards. It then draws
 * two cards for its owner, raises the hero's max health by 2 and heals 2.
 */
using UnityEngine;

public class DrawAndHealCard : SpecificCard
{
    public DrawAndHealCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 4;
    }
    public override bool CanCast()
    {
        int total = 0;
        for (int i = 0; i < GameModel.GraveyardCount(); i++)
        {
            if (GameModel.GetGraveyard(i).cardType == CardTypeEnum.Ally)
            {
                total++;
            }
        }

        if (total >= 5)
        {
            return true;
        }

        return false;
    }
    public override void OnCast()
    {
        MoveCastCardToGraveyard();

        GameModel.Draw(parent.ownerSide);
        GameModel.Draw(parent.ownerSide);

        GameModel.GetHero().maxHealth +=2;
        GameModel.GetHero().Heal(2);
    }
}
