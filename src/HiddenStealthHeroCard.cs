/*
 * Hero with 28 maximum health. Its ability, for a cost of 3, makes it untargetable until its next
 * turn start. usedAbility blocks reuse and makes CanBeTargeted false for the parent only, and
 * OnTurnStart clears it. Hidden switches the card front to a transparent shader and fades it, then
 * restores the saved shader when shown again.
 */
using UnityEngine;

public class HiddenStealthHeroCard : SpecificCard {


	bool usedAbility;

	public override void Init(){
		this.parent.cardType = CardTypeEnum.Hero;
		this.parent.maxHealth = 28;
	}

	public override int AbilityCost()
	{
		return 3;
	}
	
	public override bool CanUseAbility(){
		if(usedAbility){
			return false;
		}
		return true;
	}

	public override bool CanBeTargeted(WarriorCard check){
		if(check != this.parent){
			return true;
		}
		if(usedAbility){
			return false;
		}
		return true;
	}
	
	public override void OnUseAbility (WarriorCard obj)
	{
		usedAbility = true;
	}

	public override void OnTurnStart(){
		if(usedAbility){
			usedAbility = false;
		}
	}

	Shader current;
	/// <summary>
	/// Hidden(true) has to come before Hidden(false), because current holds the shader saved by the
	/// hiding call.
	/// </summary>
	public void Hidden(bool isHidden){
		if(!parent.gameObject){
			return;
		}
		Transform t = parent.gameObject.transform.Find("Card Front");
		if(isHidden){
			current = t.transform.GetComponent<Renderer>().material.shader;
			t.transform.GetComponent<Renderer>().material.shader = Shader.Find("Transparent/Diffuse");
			sTween.fadeTo(t.gameObject, 0.5f, 0.5f, 0.7f);
		} else {
			t.transform.GetComponent<Renderer>().material.shader = current;
			sTween.fadeTo(t.gameObject, 0.5f, 0.5f, 1f);
		}
	}

	public override float AI_ActionScore ()
	{
		// The AI uses the ability only when it is available and the enemy has at least two allies.
		if(CanUseAbility() && GameModel.EnemyAlliesCount() >= 2){
			return 100f;
		}
		return -100f;
	}
}
