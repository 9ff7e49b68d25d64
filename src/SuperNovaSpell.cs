/*
 * 5-cost spell that deals 5 damage to both heroes and to every ally on both sides, then moves to
 * the graveyard. The AI score weighs enemy losses against its own.
 */
using UnityEngine;

public class SuperNovaSpell : SpecificCard
{
	public SuperNovaSpell()
	{
	}

	public override void Init()
	{
		parent.castCost = 5;
	}

	public override void OnCast()
	{
		MoveCardOutOfTheWay();
		DoEffect("sfx/SuperNovaMage", null, 12f);
		GameModel.GetHero().Damage(5, 10f);
		GameModel.GetEnemyHero().Damage(5, 10f);

		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			GameModel.GetAlly(i).Damage(5, 10f);
		}

		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			GameModel.GetEnemyAlly(i).Damage(5, 10f);
		}

		MoveCastCardToGraveyard();
	}

	public override float AI_ActionScore()
	{
		int score = 0;
		WarriorCard ally;
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			ally = GameModel.GetEnemyAlly(i);
			// Each enemy ally adds max(4, curHealth)*castCost; for example, 2 health and cost 3
			// gives 12. Own allies subtract the same amount, plus another 100 for any ally that
			// can attack.
			score += Mathf.Max(4, ally.curHealth) * ally.castCost;
		}

		for (int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ally = GameModel.GetAlly(i);
			score -= Mathf.Max(4, ally.curHealth) * ally.castCost;
			if (ally.CanAttack())
			{
				score -= 100;
			}
		}

		// Both heroes take 5 damage, so a hero at 5 health or less adds 100 if it is the enemy's
		// and subtracts 200 if it is one's own.
		ally = GameModel.GetEnemyHero();
		if (ally.curHealth <= 5)
		{
			score += 100;
		}

		ally = GameModel.GetHero();
		if (ally.curHealth <= 5)
		{
			score -= 200;
		}

		// Divided by this card's cost of 5; for example, a total of 60 scores 12.
		float result = (float)score / parent.castCost;

		return result;
	}
}
