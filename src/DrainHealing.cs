/*
 * Deals 2 damage to the enemy hero and heals the caster's hero by 3, using a negative Damage
 * amount for the heal.
 */
using UnityEngine;

public class DrainHealing : SpecificCard {

    public DrainHealing()
    {
    }

    public override void Init()
    {

        parent.castCost = 4;
    }

    public override bool CanCast()
    {

        return true;
    }

    public override void OnCast()
    {
        BlockInput(0.1f);
        MoveCastCardToGraveyard();

        WarriorCard hero = GameModel.GetEnemyHero();

        WarriorCard h1 = GameModel.GetHero();

        hero.Damage(2, 0.1f);
        h1.Damage(-3, 0.1f);
    }
}
