/*
 * For a cost of 3, moves itself to the graveyard and lowers both heroes' shadow energy by 2
 * through SetShadowEnergy.
 */
using UnityEngine;

public class DrainShadowEnergyCard : SpecificCard
{
    public DrainShadowEnergyCard()
    {
    }
    public override void Init()
    {
        parent.castCost = 3;
    }
    public override void OnCast()
    {
        MoveCastCardToGraveyard();

        GameModel.GetHero().SetShadowEnergy(GameModel.GetHero().shadowEnergy - 2);
        GameModel.GetEnemyHero().SetShadowEnergy(GameModel.GetEnemyHero().shadowEnergy - 2);
    }
}
