/*
 * A weapon item with attack 1 and durability 999, scored for the AI by the shared hero-item
 * routine.
 */
using UnityEngine;

public class EternalWeapon : SpecificCard {

    public EternalWeapon()
    {
    }

    public override void Init()
    {

        parent.castCost = 3;
        parent.cardType = CardTypeEnum.Weapon;
        parent.attack = 1;
        parent.durability = 999;
		parent.isItemCard = true;
    }

    public override float AI_ActionScore()
    {
        return AI_ActionScoreHeroItem();
    }

}
