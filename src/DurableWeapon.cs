/*
 * A weapon item with attack 1 and durability 4. Its AI score comes from the shared hero-item
 * scoring, and CanOpponentDefend always returns false for it.
 */
using UnityEngine;

public class DurableWeapon : SpecificCard {


    public DurableWeapon()
    {
    }

    public override void Init()
    {
        parent.castCost = 4;
        parent.cardType = CardTypeEnum.Weapon;
        parent.attack = 1;
        parent.durability = 4;

		parent.isItemCard = true;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }

	public override bool CanOpponentDefend (WarriorCard obj)
	{
		return false;
	}
}
