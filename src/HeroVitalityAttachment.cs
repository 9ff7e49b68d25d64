/// <summary>
/// 4-cost hero attachment that adds 10 to the hero's current and maximum health when cast and takes
/// both back on Detatch. CanCast blocks a second copy by cardNumber.
/// </summary>
public class HeroVitalityAttachment : SpecificCard
{
	public HeroVitalityAttachment()
	{
	}

	public override void Init()
	{
		parent.castCost = 4;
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
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		WarriorCard you = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
		you.AttachCard(parent);
		you.SetHealth(you.curHealth + 10);
		you.maxHealth = you.maxHealth + 10;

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
		// Removal never drops health below 1. For example, 15 health becomes 5, while 7 or exactly
		// 10 becomes 1.
		if (attachedTo.curHealth > 10)
		{
			attachedTo.SetHealth(attachedTo.curHealth - 10);
		}
		else
		{
			attachedTo.SetHealth(1);
		}
		attachedTo.maxHealth = attachedTo.maxHealth - 10;
	}
}
