/*
 * An ally costing 2 with 3 max health and 2 attack. While alive, it gives +1 attack to each other
 * ally numbered 112 on its own side.
 */
using UnityEngine;

public class SwarmAlly : SpecificCard {
	
	private bool killed = false;
	
	public SwarmAlly()
	{
	}
	
	public override void Init()
	{

        parent.castCost = 2;
        parent.maxHealth = 3;
        parent.attack = 2;

        parent.cardType = CardTypeEnum.Ally;
        parent.attackType = AttackTypeEnum.Claw;
    }
	
	public override void OnSummoned(WarriorCard card)
	{

		
		if (card.ownerSide != parent.ownerSide)
			return;
		
		if (card.cardNumber != 112)
			return;

		// A summon of this card itself clears killed, so the bonus resumes when it returns to
		// play.
		if (card == parent)
			killed = false;

		
		card.UpdateAttack();
		parent.UpdateAttack();
	}


	public override void OnKilled (WarriorCard killer)
	{
		
		// killed is set before the loop, so each recomputed ally numbered 112 loses the +1.
		killed = true;
		
		for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
		{
			WarriorCard c = GameModel.GetAlly(parent.ownerSide, i);
			
			if (c.cardNumber != 112)
				continue;
			
			c.UpdateAttack();
		}
		
	}

	public override int GetAttackValueChange(WarriorCard card)
	{

		if (killed)
			return 0;
		if (card == parent)
			return 0;
		if (card.cardNumber != 112)
			return 0;
		if (card.ownerSide != parent.ownerSide)
			return 0;

		return 1;
	}

}
