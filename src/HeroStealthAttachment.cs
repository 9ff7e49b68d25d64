/*
 * 1-cost hero attachment that makes the hero untargetable until the next turn start. At that point
 * OnTurnStart calls Detatch, which destroys the card and restores targeting with
 * SetCanBeTargeted(true). It takes no target and blocks a second copy by cardNumber.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroStealthAttachment : SpecificCard
{
	public HeroStealthAttachment()
	{
	}

	public override void Init()
	{
		parent.castCost = 1;
	}

	public override int NumberOfTargets()
	{
		return 0;
	}

	public override bool CanCast()
	{
		WarriorCard hero = GameModel.GetHero();
		for (int i = 0; i < hero.attachedCards.Count; i++)
		{
			if (hero.attachedCards[i].cardNumber == parent.cardNumber)
			{
				return false;
			}
		}

		return true;
	}

	public override void OnCast()
	{
		WarriorCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		hero.SetCanBeTargeted(false);

		DoEffect("sfx/PriestBuff", parent.attachedTo, 3f);
	}

	public override void Detatch()
	{
		if (parent.gameObject)
		{
			parent.gameObject.transform.parent = null;
		}

		WarriorCard attachedTo = parent.attachedTo;
		attachedTo.attachedCards.Remove(parent);
		parent.DestroyCard();
		// Uses the local reference taken before removal, so targeting is restored on the same hero
		// the card was attached to.
		attachedTo.SetCanBeTargeted(true);
	}

	public override void OnTurnStart()
	{
		Detatch();
	}

	public override float AI_ActionScore()
	{
		if (!CanCast())
		{
			return -100f;
		}

		// The AI values the card only when the opponent has at least one ally; otherwise it scores
		// -100, like an uncastable card.
		if (GameModel.EnemyAlliesCount() == 0)
		{
			return -100f;
		}

		return 50f;
	}
}
